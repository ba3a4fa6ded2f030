/*
 * Reports transfer progress: the direction, bytes transferred so far, total bytes and a
 * percentage. Each is read-only over an internal field that defaults to zero.
 */
namespace nsoftware.async.CloudStorage {
  public class OneDriveProgressEventArgs : System.EventArgs {
    public int Direction {
      get { return _Direction; }
    }

    public long BytesTransferred {
      get { return _BytesTransferred; }
    }

    public long TotalBytes {
      get { return _TotalBytes; }
    }

    public int PercentDone {
      get { return _PercentDone; }
    }

    internal string Charset = null;
    internal int _Direction = 0;
    internal long _BytesTransferred = 0L;
    internal long _TotalBytes = 0L;
    internal int _PercentDone = 0;

    public OneDriveProgressEventArgs() {
    }
  }
}
