namespace CloudStorage2 {
/// <summary>
/// Summary description for KeyCertificateLink.
/// </summary>
internal sealed class KeyCertificateLink {
    /// <summary>
    /// Joins a bare key to the certificate whose public key matched it.
    /// </summary>
    public CertificateWrapper Certificate = null;
    public KeyContainer Key = null;
}//KeyCertificateLink
}//namespace
