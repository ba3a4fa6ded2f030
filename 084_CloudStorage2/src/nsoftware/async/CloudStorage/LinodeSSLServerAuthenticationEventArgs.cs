using System;

namespace nsoftware.@async.CloudStorage {
  using CloudStorage2;

  /// <summary>
  ///   Certificate information and acceptance indicator for the server.
  /// </summary>
  public class LinodeSSLServerAuthenticationEventArgs : EventArgs {
    /// <summary>
    /// This Charset is the one CertEncoded uses to decode the certificate bytes.
    /// </summary>
    internal string Charset = null;

    /// <summary>
    /// The raw array is handed out as is, so a handler that changes it changes the stored bytes.
    /// </summary>
    internal byte[] _CertEncodedB = null;
    
    /// <summary>
    /// The encoded certificate (binary).
    /// </summary>
    public byte[] CertEncodedB {
      get { return _CertEncodedB; }
    }
    
    /// <summary>
    /// The encoded certificate (string), decoded from <b>CertEncodedB</b> using the event's charset.
    /// </summary>
    public string CertEncoded {
      // The text is decoded anew on every read, using the current Charset.
      get { return TextEncoding.DecodeText(CertEncodedB, Charset); }
    }

    internal string _CertSubject = null;
    
    /// <summary>
    /// The subject of the certificate.
    /// </summary>
    public string CertSubject {
      get { return _CertSubject; }
    }
    
    internal string _CertIssuer = null;
    
    /// <summary>
    /// The issuer (CA) of the certificate.
    /// </summary>
    /// <remarks>The issuer of the certificate who signed and issued it.</remarks>
    public string CertIssuer {
      get { return _CertIssuer; }
    }
    
    internal string _Status = null;
    
    /// <summary>
    /// The status of the certificate.
    /// </summary>
    public string Status {
      get { return _Status; }
    }
    
    /// <summary>
    /// Accept defaults to false, so a handler must set it to true for the certificate to count as
    /// accepted.
    /// </summary>
    internal bool _Accept = false;
    
    /// <summary>
    /// Whether the certificate is accepted or not.
    /// </summary>
    /// <remarks>Defaults to false.</remarks>
    public bool Accept {
      get { return _Accept; }
      set { _Accept = value; }
    }
    
  }
}
