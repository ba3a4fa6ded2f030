using System;
using CloudStorage2;

namespace nsoftware.@async.CloudStorage {
using System.Runtime;

/// <summary>The event data object for the BackblazeB2.EndTransfer event.</summary>
///   <remarks>
/// The component fires EndTransfer at the end of a data transfer with the server.
/// </remarks>
public class BackblazeB2EndTransferEventArgs : EventArgs {
    #pragma warning disable 1591
    /// <summary>
    /// Holds no event data itself; kept in the same shape as the other event args.
    /// </summary>
    internal String Charset = null;
    /// <summary>
    /// Read-only to handlers; 0 until set internally.
    /// </summary>
    public int Direction { get { return _Direction; } }
    internal int _Direction = 0;
    
    #pragma warning restore 1591
}


}
