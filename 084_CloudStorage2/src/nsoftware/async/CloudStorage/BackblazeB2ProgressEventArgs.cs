using System;
using CloudStorage2;

namespace nsoftware.@async.CloudStorage {
using System.Runtime;

/// <summary>The event data object for the BackblazeB2.Progress event.</summary>
///   <remarks>
/// Fired during a data transfer to indicate the transfer's progress.
/// </remarks>
public class BackblazeB2ProgressEventArgs : EventArgs {
    #pragma warning disable 1591
    internal String Charset = null;
    /// <summary>
    /// All members are read-only and filled internally before the event fires.
    /// </summary>
    public int Direction { get { return _Direction; } }
    internal int _Direction = 0;
    public long BytesTransferred { get { return _BytesTransferred; } }
    internal long _BytesTransferred = 0;
    public long TotalBytes { get { return _TotalBytes; } }
    internal long _TotalBytes = 0;
    /// <summary>
    /// PercentDone is int while the byte counts are long; TotalBytes may stay 0 when no total is
    /// set.
    /// </summary>
    public int PercentDone { get { return _PercentDone; } }
    internal int _PercentDone = 0;
    
    #pragma warning restore 1591
}


}
