/*
 * Reports a starting transfer's Direction, an int that outside code can read but not set.
 */
using System;
using CloudStorage2;

namespace nsoftware.async.CloudStorage{

using CloudStorage2;
public class HadoopDFSStartTransferEventArgs : System.EventArgs {
  internal String Charset = null;

  internal int _Direction = 0;
  public int Direction {get{return _Direction;}}

}
}
