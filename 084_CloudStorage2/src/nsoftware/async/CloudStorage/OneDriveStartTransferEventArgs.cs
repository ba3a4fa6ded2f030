namespace nsoftware.async.CloudStorage {
  /// <summary>
  /// Raised when a transfer begins.
  /// </summary>
  public class OneDriveStartTransferEventArgs : System.EventArgs {
    public int Direction {
      get { return _Direction; }
    }

    internal string Charset = null;
    /// <summary>
    /// Charset is carried but unused by this class.
    /// </summary>
    internal int _Direction = 0;

    public OneDriveStartTransferEventArgs() {
    }
  }
}
