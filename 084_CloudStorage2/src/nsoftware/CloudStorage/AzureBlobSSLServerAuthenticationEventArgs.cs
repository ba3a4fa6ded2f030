using CloudStorage2;
using System;

namespace nsoftware.CloudStorage {
    /// <summary>Arguments associated with the SSLServerAuthentication event.</summary>
    /// <remarks>The SSLServerAuthentication event fires for each certificate received during the TLS/SSL handshake sequence. The client can choose to accept or deny each certificate, and optionally cancel the request.</remarks>
    public class AzureBlobSSLServerAuthenticationEventArgs : EventArgs {
        /// <summary>The TLS/SSL certificate presented by the server (PEM/base64 encoded).</summary>
        public byte[] CertEncodedB  { get { return _CertEncodedB; } }
        /// <summary>The TLS/SSL certificate presented by the server (PEM/base64 encoded).</summary>
        public String CertEncoded  { get { return TextDecoder.BytesToString(this.CertEncodedB, this.Charset);  } }

        /// <summary>The subject of the certificate presented by the server.</summary>
        public String CertSubject  { get { return _CertSubject; } }

        /// <summary>The issuer of the certificate presented by the server.</summary>
        public String CertIssuer  { get { return _CertIssuer; } }

        /// <summary>The status of the certificate presented by the server.</summary>
        /// <remarks>
        /// This parameter contains information about the validity of the certificate.
        /// </remarks>
        public String Status  { get { return _Status; } }

        /// <summary>Whether or not to accept the server's certificate.</summary>
        /// <remarks>
        /// This parameter should be passed as true to allow the certificate or false to reject it.
        /// </remarks>
        public bool Accept { get { return _Accept; } set { _Accept = value; } }

        /// <summary>
        /// CertEncoded decodes CertEncodedB with this charset on every read, so reading it
        /// repeatedly decodes again each time.
        /// </summary>
        internal string Charset = null;
        /// <summary>
        /// Raw certificate bytes; CertEncoded is only a text view of this same array.
        /// </summary>
        internal byte[] _CertEncodedB = null;
        internal string _CertSubject = null;
        internal string _CertIssuer = null;
        internal string _Status = null;
        /// <summary>
        /// Starts false, so a certificate is rejected unless a handler sets Accept to true.
        /// </summary>
        internal bool _Accept = false;
    }
}
