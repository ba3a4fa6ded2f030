/*
 * Reports transferred data with its direction, running byte count and percentage, and exposes the
 * data both as raw bytes and as text.
 */
namespace nsoftware.async.CloudStorage {
  public class OneDriveTransferEventArgs : System.EventArgs {
    public int Direction {
      get { return _Direction; }
    }

    public long BytesTransferred {
      get { return _BytesTransferred; }
    }

    public int PercentDone {
      get { return _PercentDone; }
    }

    public byte[] TextB {
      get { return _TextB; }
    }

    /// <summary>
    /// Decodes TextB with the Charset field on every read, so each access builds a new string.
    /// </summary>
    public string Text {
      get { return CloudStorage2.TextEncoding.DecodeText(TextB, Charset); }
    }

    internal string Charset = null;
    internal int _Direction = 0;
    internal long _BytesTransferred = 0L;
    internal int _PercentDone = 0;
    internal byte[] _TextB = null;

    public OneDriveTransferEventArgs() {
    }
  }
}
