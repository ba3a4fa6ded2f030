#if PG_21
using System;
namespace nsoftware.CloudStorage{
  public class BoxTransferEventArgs : EventArgs {
    internal string Charset = null;
    
	public int Direction {
		get { return _Direction; }
	}
	internal int _Direction = 0;


    
	public long BytesTransferred {
		get { return _BytesTransferred; }
	}
	internal long _BytesTransferred = 0;


    
	public int PercentDone {
		get { return _PercentDone; }
	}
	internal int _PercentDone = 0;


    
	public byte[] TextB {
		get { return _TextB; }
	}
	internal byte[] _TextB = null;


	public string Text {
		get { return CloudStorage2.TextDecoder.DecodeText(TextB, Charset); }
	}
    public BoxTransferEventArgs() {}
  }
}
#endif
