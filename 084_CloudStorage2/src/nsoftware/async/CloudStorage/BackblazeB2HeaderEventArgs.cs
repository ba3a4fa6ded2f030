using System;
using CloudStorage2;

namespace nsoftware.@async.CloudStorage {
using System.Runtime;

/// <summary>The event data object for the BackblazeB2.Header event.</summary>
///   <remarks>
/// The component fires this event when a line (or lines, in the case of a multiline header) are received in the headers of a response.
/// </remarks>
public class BackblazeB2HeaderEventArgs : EventArgs {
    #pragma warning disable 1591
    /// <summary>
    /// Not used by this class's own properties.
    /// </summary>
    internal String Charset = null;
    /// <summary>
    /// Read-only; for a multiline header Value may hold several received lines.
    /// </summary>
    public String Field { get { return _Field; } }
    internal String _Field = null;
    public String Value { get { return _Value; } }
    internal String _Value = null;
    
    #pragma warning restore 1591
}


}
