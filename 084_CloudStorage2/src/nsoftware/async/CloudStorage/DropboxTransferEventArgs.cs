namespace nsoftware.async.CloudStorage {
  using System;
  ///<summary>This event is fired as data is read or written in blocks.</summary>
 public class DropboxTransferEventArgs : EventArgs{
 
    /// <summary>
    /// Charset drives the decoding of TextB into Text on each access.
    /// </summary>
    internal String Charset = null;
    ///<summary>0-upload,1-download</summary>
    public int Direction { get {return _Direction;} }
    internal int _Direction = 0;

    ///<summary>The total number of bytes transfered so far.</summary>
    public long BytesTransferred { get {return _BytesTransferred;} }
    internal long _BytesTransferred = 0;

    ///<summary>Percentage of data so far transferred.</summary>
    public int PercentDone { get {return _PercentDone;} }
    /// <summary>
    /// PercentDone is an int, so progress is reported in whole percent only.
    /// </summary>
    internal int _PercentDone = 0;

    ///<summary>Text read or written.</summary>
    public byte[] TextB { get {return _TextB;} }
    /// <summary>
    /// Text decodes this array on every read, so each access builds a new string.
    /// </summary>
    internal byte[] _TextB = null;

    ///<summary>Text read or written.</summary>
    public string Text { get {return global::CloudStorage2.TextEncoding.Decode(TextB, Charset);} }
    
    #region Constructor(s)
    public DropboxTransferEventArgs () :
    base() {}
    #endregion
}

}
