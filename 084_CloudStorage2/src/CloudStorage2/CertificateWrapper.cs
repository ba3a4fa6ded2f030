/*
 * Pairs a parsed certificate with a KeyContainer holding its public key. Both constructors fill
 * that key from the certificate's SignedContent.Trailer through
 * KeyCertificateCodec.SetPublicKeyPem.
 */
namespace CloudStorage2 {
/// <summary>
/// Summary description for CertificateWrapper.
/// </summary>
internal sealed class CertificateWrapper {
    public CertificateWrapper(CertificateChoice2 certificateChoice) {
        Certificate = certificateChoice;
        key = new KeyContainer();
        KeyCertificateCodec.SetPublicKeyPem(key, Certificate.SignedOption.SignedContent.Trailer);
    }
    public CertificateWrapper(byte[] encoded) {
        Certificate = new CertificateChoice2();
        key = new KeyContainer();
        Certificate.ReadAll(encoded);
        KeyCertificateCodec.SetPublicKeyPem(key, Certificate.SignedOption.SignedContent.Trailer);
    }
    public byte[] GetEncoded() {
        // A wrapper without a certificate encodes as an empty array.
        return Certificate == null ? CryptoBase.EmptyBytes : Certificate.GetEncoded2();
    }
    public CertificateChoice2 Certificate = null;
    public KeyContainer key = null;
}//CertificateWrapper
}//namespace CloudStorage2
