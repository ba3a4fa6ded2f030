using System;
using CloudStorage2;

namespace nsoftware.@async.CloudStorage {
using System.Runtime;

/// <summary>The event data object for the BackblazeB2.Transfer event.</summary>
///   <remarks>
/// Fired during a transfer while there is data available.
/// </remarks>
public class BackblazeB2TransferEventArgs : EventArgs {
    #pragma warning disable 1591
    internal String Charset = null;
    public int Direction { get { return _Direction; } }
    internal int _Direction = 0;
    public long BytesTransferred { get { return _BytesTransferred; } }
    internal long _BytesTransferred = 0;
    public int PercentDone { get { return _PercentDone; } }
    internal int _PercentDone = 0;
    /// <summary>
    /// Raw transfer bytes; TextB returns the same array with no copy.
    /// </summary>
    internal byte[] _TextB = null;
    public byte[] TextB { get { return _TextB; } }
    /// <summary>
    /// Decoded from TextB with Charset on each read; binary data may not map cleanly to text.
    /// </summary>
    public String Text { get { return TextEncoding.DecodeText(TextB, Charset); } }
    
    #pragma warning restore 1591
}


}
