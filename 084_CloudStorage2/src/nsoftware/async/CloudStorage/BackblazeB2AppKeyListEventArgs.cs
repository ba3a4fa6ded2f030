using System;
using CloudStorage2;

namespace nsoftware.@async.CloudStorage {
using System.Runtime;

/// <summary>The event data object for the BackblazeB2.AppKeyList event.</summary>
///   <remarks>
/// The AppKeyList event is fired once for each application key that is retrieved from the server.
/// </remarks>
public class BackblazeB2AppKeyListEventArgs : EventArgs {
    #pragma warning disable 1591
    /// <summary>
    /// Character set used by TextEncoding.X for string properties; null here by default.
    /// </summary>
    internal String Charset = null;
    /// <summary>
    /// All values are read-only to handlers; only internal code fills the backing fields.
    /// </summary>
    public String KeyId { get { return _KeyId; } }
    internal String _KeyId = null;
    public String KeyName { get { return _KeyName; } }
    internal String _KeyName = null;
    public String Capabilities { get { return _Capabilities; } }
    internal String _Capabilities = null;
    public String AllowedBucketId { get { return _AllowedBucketId; } }
    internal String _AllowedBucketId = null;
    public String AllowedPrefix { get { return _AllowedPrefix; } }
    internal String _AllowedPrefix = null;
    /// <summary>
    /// Set internally; stays 0 when never assigned, so 0 cannot be told apart from a missing value.
    /// </summary>
    public long ExpirationTime { get { return _ExpirationTime; } }
    internal long _ExpirationTime = 0;
    
    #pragma warning restore 1591
}


}
