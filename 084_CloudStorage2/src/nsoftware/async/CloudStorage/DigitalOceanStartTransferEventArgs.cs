using System;

namespace nsoftware.@async.CloudStorage {
	/// <summary>The event data for the StartTransfer event.</summary>
  public class DigitalOceanStartTransferEventArgs : System.EventArgs {
    internal string Charset = null;

    /// <summary>
    /// Direction is a raw int with no range check here.
    /// </summary>
    internal int _Direction = 0;

    // - **StartTransfer** -
    //The fields will be populated with information about the file transfer.
    public int Direction {
      get{ return _Direction; }
    }
    //The event data constructor.
    public DigitalOceanStartTransferEventArgs() { }
  }
}
