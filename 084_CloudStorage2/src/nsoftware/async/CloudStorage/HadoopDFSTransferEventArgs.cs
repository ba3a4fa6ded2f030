/*
 * Reports transfer progress as Direction, BytesTransferred, PercentDone and raw TextB bytes, all
 * read-only outside this assembly.
 */
using System;
using CloudStorage2;

namespace nsoftware.async.CloudStorage{

using CloudStorage2;
public class HadoopDFSTransferEventArgs : System.EventArgs {
  internal String Charset = null;

  internal int _Direction = 0;
  public int Direction {get{return _Direction;}}

  internal long _BytesTransferred = 0;
  public long BytesTransferred {get{return _BytesTransferred;}}

  internal int _PercentDone = 0;
  public int PercentDone {get{return _PercentDone;}}

  internal byte[] _TextB = null;
  public byte[] TextB {get{return _TextB;}}

  /// <summary>
  /// Decoded from TextB with Charset on every read rather than stored.
  /// </summary>
  public String Text {get{return CloudStorage2.TextEncoding.Decode(TextB,Charset);}}

}
}
