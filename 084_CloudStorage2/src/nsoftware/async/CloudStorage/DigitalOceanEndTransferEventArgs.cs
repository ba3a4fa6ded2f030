using System;

namespace nsoftware.@async.CloudStorage {
	/// <summary>The event data for the EndTransfer event.</summary>
  public class DigitalOceanEndTransferEventArgs : System.EventArgs {
    /// <summary>
    /// Charset is unused here because this event exposes no byte data.
    /// </summary>
    internal string Charset = null;

    /// <summary>
    /// Direction is a raw int; no value range is checked in this class.
    /// </summary>
    internal int _Direction = 0;

    // - **EndTransfer** -
    //The following fields provide information about the particular file transfer that has ended.
    public int Direction {
      get{ return _Direction; }
    }
    //The event data constructor.
    public DigitalOceanEndTransferEventArgs() { }
  }
}
