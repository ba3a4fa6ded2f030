using System;
using CloudStorage2;

namespace nsoftware.@async.CloudStorage {
using System.Runtime;

/// <summary>The event data object for the BackblazeB2.StartTransfer event.</summary>
///   <remarks>
/// The component fires StartTransfer at the start of a data transfer with the server.
/// </remarks>
public class BackblazeB2StartTransferEventArgs : EventArgs {
    #pragma warning disable 1591
    /// <summary>
    /// Kept in the same shape as the other event args.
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
