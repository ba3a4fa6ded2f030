/*
 * Loads the certificates of a PKCS#7 signed-data blob and reorders them with
 * KeyCertificateCodec.ReorderCertificateChain. After reordering, the first certificate becomes the
 * default. Input that is not signed data throws 271. Signed data without certificates leaves
 * certificate null rather than throwing.
 */
namespace CloudStorage2 {
/// <summary>
/// Summary description for Pkcs7Reader.
/// </summary>
internal sealed class Pkcs7Reader {
    public void LoadPkcs7(byte[] blob) {
        ContentInfoSequence2 contentInfo = new ContentInfoSequence2();
        contentInfo.ReadAll(blob);
        if (!(contentInfo.contentWrapper.wrappedValue is SignedData)) throw new CryptoException(271, "Blob is not a correct PKCS7 structure.");
        SignedData signedData = (SignedData)contentInfo.contentWrapper.wrappedValue;
        for (int i = 0; i < signedData.Certificates.GetChildCount(); i++) {
            certificates.Add(signedData.Certificates.GetChild(i));
        }
        KeyCertificateCodec.ReorderCertificateChain(certificates);
        data = blob;
        certificate = certificates.Count == 0 ? null : new CertificateWrapper((CertificateChoice2)certificates[0]);
    }
    public ObjectList certificates = new ObjectList();
    public byte[] data = CryptoBase.EmptyBytes;
    public CertificateWrapper certificate = null;
}//Pkcs7Reader
}//namespace
