using System;

namespace nsoftware.@async.CloudStorage {
  using CloudStorage2;

  /// <summary>
  /// Signals to the application that a transfer has ended.
  /// </summary>
  /// <remarks><para>The <b>EndTransfer</b> event will fire when an upload or download has finished.</para>
  /// </remarks>
  public class LinodeEndTransferEventArgs : EventArgs {
   internal string Charset = null;

    /// <summary>
    /// Direction is an int code rather than an enum. This class gives no meaning to its values.
    /// </summary>
    internal int _Direction = 0;
    
    /// <summary>
    /// Indicates whether the transfer is an upload or download.
    /// </summary>
    public int Direction {
      get { return _Direction; }
    }
    
  }
}
