using System;
using CloudStorage2;

namespace nsoftware.@async.CloudStorage {
using System.Runtime;

/// <summary>The event data object for the BackblazeB2.SSLServerAuthentication event.</summary>
///   <remarks>
/// Information about the server certificate is presented to the end user by the SSLServerAuthentication event.
/// </remarks>
public class BackblazeB2SSLServerAuthenticationEventArgs : EventArgs {
    #pragma warning disable 1591
    internal String Charset = null;
    /// <summary>
    /// Raw certificate bytes are exposed as-is; callers share the same array.
    /// </summary>
    internal byte[] _CertEncodedB = null;
    public byte[] CertEncodedB { get { return _CertEncodedB; } }
    /// <summary>
    /// Decoded from the raw bytes with Charset on every read, so each access yields a new string.
    /// </summary>
    public String CertEncoded { get { return TextEncoding.DecodeText(CertEncodedB, Charset); } }
    internal String _CertSubject = null;
    public String CertSubject { get { return _CertSubject; } }
    internal String _CertIssuer = null;
    public String CertIssuer { get { return _CertIssuer; } }
    internal String _Status = null;
    public String Status { get { return _Status; } }
    internal bool _Accept = false;
    /// <summary>
    /// Starts false; the handler sets it to true to accept the server certificate.
    /// </summary>
    public bool Accept { get { return _Accept; } set { _Accept = value; } }
    
    #pragma warning restore 1591
}


}
