using System;

namespace nsoftware.@async.CloudStorage {
	/// <summary>The event data for the Progress event.</summary>
  public class DigitalOceanProgressEventArgs : System.EventArgs {
    internal string Charset = null;

    /// <summary>
    /// Shared with the StartTransfer, Transfer and EndTransfer events as a raw int.
    /// </summary>
    internal int _Direction = 0;
    /// <summary>
    /// Both byte counts are long, so files past 2 GB are counted without overflow.
    /// </summary>
    internal long _BytesTransferred = 0;
    internal long _TotalBytes = 0;
    /// <summary>
    /// An int from 0 upward; for example 250 of 1000 bytes done gives 25.
    /// </summary>
    internal int _PercentDone = 0;

    // - **Progress** -
    //The following fields provide information about the progress of the current file transfer.
    public int Direction {
      get{ return _Direction; }
    }

    //The number of bytes transferred in the current transfer.
    public long BytesTransferred {
      get{ return _BytesTransferred; }
    }

    //The total number of bytes to be transferred. This is the size of the transferred file or stream.
    public long TotalBytes {
      get{ return _TotalBytes; }
    }

    //The percentage of the file transferred so far.
    public int PercentDone {
      get{ return _PercentDone; }
    }
    //The event data constructor.
    public DigitalOceanProgressEventArgs() { }
  }
}
