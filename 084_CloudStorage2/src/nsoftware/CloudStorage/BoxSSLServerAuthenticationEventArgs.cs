#if PG_21
using System;
namespace nsoftware.CloudStorage{
  public class BoxSSLServerAuthenticationEventArgs : EventArgs {
    internal string Charset = null;
    
	public byte[] CertEncodedB {
		get { return _CertEncodedB; }
	}
	internal byte[] _CertEncodedB = null;


	public string CertEncoded {
		get { return CloudStorage2.TextDecoder.DecodeText(CertEncodedB, Charset); }
	}
    
	public string CertSubject {
		get { return _CertSubject; }
	}
	internal string _CertSubject = null;


    
	public string CertIssuer {
		get { return _CertIssuer; }
	}
	internal string _CertIssuer = null;


    
	public string Status {
		get { return _Status; }
	}
	internal string _Status = null;


    
	public bool Accept {
		get { return _Accept; }
		set { _Accept = value; }
	}
	internal bool _Accept = false;


    public BoxSSLServerAuthenticationEventArgs() {}
  }
}
#endif
