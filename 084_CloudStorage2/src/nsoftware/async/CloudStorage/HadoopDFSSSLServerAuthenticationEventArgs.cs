/*
 * Passes a server certificate's encoded bytes, subject, issuer and status to a handler, which may
 * set Accept; the other values can only be set inside this assembly.
 */
using System;
using CloudStorage2;

namespace nsoftware.async.CloudStorage{

using CloudStorage2;
public class HadoopDFSSSLServerAuthenticationEventArgs : System.EventArgs {
  internal String Charset = null;

  internal byte[] _CertEncodedB = null;
  public byte[] CertEncodedB {get{return _CertEncodedB;}}

  /// <summary>
  /// Decoded from CertEncodedB with the current Charset on each read, never stored.
  /// </summary>
  public String CertEncoded {get{return CloudStorage2.TextEncoding.Decode(CertEncodedB,Charset);}}

  internal String _CertSubject = null;
  public String CertSubject {get{return _CertSubject;}}

  internal String _CertIssuer = null;
  public String CertIssuer {get{return _CertIssuer;}}

  internal String _Status = null;
  public String Status {get{return _Status;}}

  internal bool _Accept = false;
  public bool Accept {get{return _Accept;}
        set{_Accept = value;}}

}
}
