/*
 * Gives a handler a server certificate's encoded bytes, subject, issuer and status. Accept is the
 * one writable value and starts false.
 */
namespace nsoftware.async.CloudStorage {
  public class OneDriveSSLServerAuthenticationEventArgs : System.EventArgs {
    public byte[] CertEncodedB {
      get { return _CertEncodedB; }
    }

    /// <summary>
    /// Decodes CertEncodedB with the Charset field on every read, so the result follows whatever
    /// Charset holds at that moment.
    /// </summary>
    public string CertEncoded {
      get { return CloudStorage2.TextEncoding.DecodeText(CertEncodedB, Charset); }
    }

    public string CertSubject {
      get { return _CertSubject; }
    }

    public string CertIssuer {
      get { return _CertIssuer; }
    }

    public string Status {
      get { return _Status; }
    }

    public bool Accept {
      get { return _Accept; }
      set { _Accept = value; }
    }

    internal string Charset = null;
    internal byte[] _CertEncodedB = null;
    internal string _CertSubject = null;
    internal string _CertIssuer = null;
    internal string _Status = null;
    internal bool _Accept = false;

    public OneDriveSSLServerAuthenticationEventArgs() {
    }
  }
}
