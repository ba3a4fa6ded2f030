namespace nsoftware.async.CloudStorage {
  using System;
  ///<summary>This event is fired when the component starts to read or write a file.</summary>
 public class DropboxStartTransferEventArgs : EventArgs{
 
    internal String Charset = null;
    ///<summary>The direction of the transfer (0-upload, 1-download)</summary>
    public int Direction { get {return _Direction;} }
    /// <summary>
    /// Direction follows 0 for upload and 1 for download; the default 0 reads as upload if never
    /// set.
    /// </summary>
    internal int _Direction = 0;

    #region Constructor(s)
    public DropboxStartTransferEventArgs () :
    base() {}
    #endregion
}

}
