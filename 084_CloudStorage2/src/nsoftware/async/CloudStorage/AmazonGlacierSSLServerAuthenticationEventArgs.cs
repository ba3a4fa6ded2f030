using System;

namespace nsoftware.async.CloudStorage {
    /// <summary>
    /// Event data for a server certificate check. Accept is the only value a handler can set, and
    /// it is what the component reads back.
    /// </summary>
    public class AmazonGlacierSSLServerAuthenticationEventArgs : EventArgs {
        internal string Charset = null;


        /// <summary>
        /// This field holds the certificate encoded in PEM format.
        /// </summary>
        public byte[] CertEncodedB {
            get { return _CertEncodedB; }
        }
        /// <summary>
        /// The raw certificate bytes. CertEncoded decodes the same bytes as text on each read.
        /// </summary>
        internal byte[] _CertEncodedB = null;
        public string CertEncoded {
            // Decodes with Charset, so the string depends on Charset being set to match the bytes.
            get { return CloudStorage2.TextEncoding.DecodeText(CertEncodedB, Charset); }
        }

        /// <summary>
        /// This field contains the value of the certificate's subject.
        /// </summary>
        public string CertSubject {
            get { return _CertSubject; }
        }
        internal string _CertSubject = null;

        /// <summary>
        /// This field contains the value of the certificate's issuer.
        /// </summary>
        public string CertIssuer {
            get { return _CertIssuer; }
        }
        internal string _CertIssuer = null;

        /// <summary>
        /// This field provides information about the validity of the certificate.
        /// </summary>
        public string Status {
            get { return _Status; }
        }
        internal string _Status = null;

        /// <summary>
        /// Instructs AmazonGlacier to accept or reject the certificate (see CertEncoded above).
        /// </summary>
        public bool Accept {
            get { return _Accept; }
            set { _Accept = value; }
        }
        /// <summary>
        /// Defaults to false, so the certificate is rejected unless a handler sets Accept to true.
        /// </summary>
        internal bool _Accept = false;

        public AmazonGlacierSSLServerAuthenticationEventArgs() : base() { 
        }
    }
}
