using System;

namespace nsoftware.@async.CloudStorage {
  using CloudStorage2;

  /// <summary>
  /// Fires during data transfer (uploads and downloads) to indicate transfer progress.
  /// </summary>
  /// <remarks>This event is fired for downloads and uploads as chunks of data are sent or received, and provides updated details about the progress of the transfer.</remarks>
  public class LinodeProgressEventArgs : EventArgs {
   internal string Charset = null;

    internal int _Direction = 0;
    
    /// <summary>
    /// Indicates whether the progress report is for an upload or a download.
    /// </summary>
    public int Direction {
      get { return _Direction; }
    }
    
    /// <summary>
    /// Both byte counts use long so that transfers larger than 2 GB do not overflow.
    /// </summary>
    internal long _BytesTransferred = 0L;
    
    /// <summary>
    /// The total amount of bytes transferred since the upload or download started.
    /// </summary>
    public long BytesTransferred {
      get { return _BytesTransferred; }
    }
    
    internal long _TotalBytes = 0L;
    
    /// <summary>
    /// The total number of bytes that will be transferred during this transfer.
    /// </summary>
    public long TotalBytes {
      get { return _TotalBytes; }
    }
    
    /// <summary>
    /// Per its summary, PercentDone lies from 0 to 100. It is kept as a field of its own and not
    /// computed here from BytesTransferred and TotalBytes.
    /// </summary>
    internal int _PercentDone = 0;
    
    /// <summary>
    /// Current progress of the data transfer, reported as a value from 0 to 100.
    /// </summary>
    public int PercentDone {
      get { return _PercentDone; }
    }
    
  }
}
