#if PG_21
using System;
namespace nsoftware.CloudStorage{
  public class BoxHeaderEventArgs : EventArgs {
    internal string Charset = null;
    
	public string Field {
		get { return _Field; }
	}
	internal string _Field = null;


    
	public string Value {
		get { return _Value; }
	}
	internal string _Value = null;


    public BoxHeaderEventArgs() {}
  }
}
#endif
