using System;
using CloudStorage2;

namespace nsoftware.@async.CloudStorage {
using System.Runtime;

/// <summary>The event data object for the BackblazeB2.PartList event.</summary>
///   <remarks>
/// The PartList event is fired once for each part currently waiting on the B2 server to be finished up.
/// </remarks>
public class BackblazeB2PartListEventArgs : EventArgs {
    #pragma warning disable 1591
    internal String Charset = null;
    /// <summary>
    /// All values are read-only and default to 0 or null until filled internally.
    /// </summary>
    public int PartNumber { get { return _PartNumber; } }
    internal int _PartNumber = 0;
    public String MultipartFileId { get { return _MultipartFileId; } }
    internal String _MultipartFileId = null;
    /// <summary>
    /// Size and CreatedTime are long, so large parts and timestamps do not overflow int.
    /// </summary>
    public long Size { get { return _Size; } }
    internal long _Size = 0;
    public long CreatedTime { get { return _CreatedTime; } }
    internal long _CreatedTime = 0;
    public String SHA1Hash { get { return _SHA1Hash; } }
    internal String _SHA1Hash = null;
    
    #pragma warning restore 1591
}


}
