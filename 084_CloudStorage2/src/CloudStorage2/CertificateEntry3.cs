/*
 * Holds one certificate of a store together with its subject key and three thumbprint strings.
 * Each thumbprint is computed on first request and then reused.
 */
namespace CloudStorage2 {
#pragma warning disable CS0628


    /// <summary>
    /// <para>A record in the certificate store.</para>
    /// </summary>
    /// 
#pragma warning disable CS1591
    internal sealed class CertificateEntry3 {
        internal string subjectName = "";
        internal string issuerName = "";
        internal string md5Thumbprint = "";
        internal string sha1Thumbprint = "";
        internal string sha256Thumbprint = "";
        internal ExtendedCertificateOrCertificate certificateRecord = null;

        /// <summary>
        /// Set on the placeholder entry that LoadData builds for a bare key, so that a subject
        /// search in SelectEntry takes that entry at once.
        /// </summary>
        internal bool isSelected = false;

        /// <summary>
        /// An empty string means the value has not been computed yet. With a certificate record
        /// present, the MD5 text is derived from the record's encoded bytes and stored, so later
        /// calls return the stored value. Without a record, the empty string comes back. The SHA1
        /// and SHA256 getters work the same way.
        /// </summary>
        public string GetMd5Thumbprint() {
            if (this.md5Thumbprint.Length == 0 && this.certificateRecord != null)
                this.md5Thumbprint = CertificateIssuer.DecryptToText("MD5", this.certificateRecord.GetEncodedBytes2());

            return this.md5Thumbprint;
        }

        public string GetSha1Thumbprint() {
            if (this.sha1Thumbprint.Length == 0 && this.certificateRecord != null)
                this.sha1Thumbprint = CertificateIssuer.DecryptToText("SHA1", this.certificateRecord.GetEncodedBytes2());

            return this.sha1Thumbprint;
        }

        public string GetSha256Thumbprint() {
            if (this.sha256Thumbprint.Length == 0 && this.certificateRecord != null)
                this.sha256Thumbprint = CertificateIssuer.DecryptToText("SHA256", this.certificateRecord.GetEncodedBytes2());

            return this.sha256Thumbprint;
        }
    }
#pragma warning restore CS1591
}
