/*
 * Loads the certificates from a PKCS#7 signed-data blob. LoadPkcs7 decodes the content info,
 * rejects any content other than signed data with code 271, copies the certificates, and orders
 * them with CertificateIssuer.OrderCertificateChain. It then wraps the first one in a
 * CertificateEntry2.
 */
namespace CloudStorage2
{
    internal sealed class Pkcs7Store
    {
        public void LoadPkcs7(byte[] data)
        {
            EncapsulatedContentInfo contentInfo = new EncapsulatedContentInfo();
            contentInfo.Decode(data);
            if (!(contentInfo.Trailer.Inner is SignedDataContent3)) throw new CodecException(271, "Blob is not a correct PKCS7 structure.");
            SignedDataContent3 signedData = (SignedDataContent3)contentInfo.Trailer.Inner;
            for (int index = 0; index < signedData.Certificates.ChildCount(); index++)
            {
                this.CertificateList.Add(signedData.Certificates.GetChild(index));
            }
            // Ordering happens before FirstEntry takes index 0, so FirstEntry is the head of the
            // ordered chain.
            CertificateIssuer.OrderCertificateChain(this.CertificateList);
            RawData = data;
            // FirstEntry is null when the blob holds no certificates.
            FirstEntry = this.CertificateList.Count == 0 ? null : new CertificateEntry2((ExtendedCertificateOrCertificate)this.CertificateList[0]);
        }

        public ObjectList2 CertificateList = new ObjectList2();
        public byte[] RawData = CryptoProviderBase.emptyBytes;
        public CertificateEntry2 FirstEntry = null;
    }
}
