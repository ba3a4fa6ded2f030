/*
 * Describes a server certificate for a handler to judge: subject, issuer, status and encoded bytes
 * are read-only, while Accept, false by default, can be set by the handler.
 */
using System;

namespace nsoftware.CloudStorage {
public class ShareFileSSLServerAuthenticationEventArgs : System.EventArgs {

public byte[] CertEncodedB {
  get {
    return _CertEncodedB;
  }
}
/// <summary>
/// Built on each read by passing CertEncodedB and Charset to TextDecoder.y; nothing is cached.
/// </summary>
public string CertEncoded {
  get {
    return CloudStorage2.TextDecoder.y(CertEncodedB, Charset);
  }
}
public string CertSubject {
  get {
    return _CertSubject;
  }
}
public string CertIssuer {
  get {
    return _CertIssuer;
  }
}
public string Status {
  get {
    return _Status;
  }
}
public bool Accept {
  get {
    return _Accept;
  }
  set {
    _Accept = value;
  }
}
internal string Charset = null; // default charset to use for conversion.

internal byte[] _CertEncodedB = null;
internal string _CertSubject = null;
internal string _CertIssuer = null;
internal string _Status = null;
internal bool _Accept = false;

public ShareFileSSLServerAuthenticationEventArgs() {}  
}
}
