#if PG_21
using System;
namespace nsoftware.CloudStorage{
  public class BoxStartTransferEventArgs : EventArgs {
    internal string Charset = null;
    
	public int Direction {
		get { return _Direction; }
	}
	internal int _Direction = 0;


    public BoxStartTransferEventArgs() {}
  }
}
#endif
