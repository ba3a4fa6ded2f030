using System;

namespace nsoftware.@async.CloudStorage {
	/// <summary>The event data for the SSLServerAuthentication event.</summary>
  public class DigitalOceanSSLServerAuthenticationEventArgs : System.EventArgs {
    internal string Charset = null;

    /// <summary>
    /// The raw certificate bytes; CertEncoded is only a decoded view of the same array.
    /// </summary>
    internal byte[] _CertEncodedB = null;
    internal string _CertSubject = null;
    internal string _CertIssuer = null;
    internal string _Status = null;
    internal bool _Accept = false;

    // - **SSLServer Authentication** -
    //The fields provide information about the server being connected to.
    public byte[] CertEncodedB { get{ return _CertEncodedB; } }
    /// <summary>
    /// Decoded again on every read using Charset, so reading it often costs a new string each time.
    /// </summary>
    public string CertEncoded { get{ return CloudStorage2.TextEncoding.DecodeText(CertEncodedB, Charset); } }

    //The subject of the server's certificate.
    public string CertSubject {
      get{ return _CertSubject; }
    }

    //The issuer of the server's certificate.
    public string CertIssuer {
      get{ return _CertIssuer; }
    }

    //The status of the server's certificate.
    public string Status {
      get{ return _Status; }
    }

    //Set this parameter to TRUE to continue the handshake or FALSE to disconnect.
    public bool Accept {
      get{ return _Accept; }
      set{ _Accept = value; }
    }
    //The event data constructor.
    public DigitalOceanSSLServerAuthenticationEventArgs() { }
  }
}
