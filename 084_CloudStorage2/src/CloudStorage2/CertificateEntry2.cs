/*
 * Pairs a decoded certificate structure with a KeyStore that holds the public key loaded from that
 * structure's SignerSet. Both constructors fill the KeyStore at construction, one from an already
 * decoded object and one by decoding bytes; GetEncoded re-encodes the structure.
 */
namespace CloudStorage2
{
    internal sealed class CertificateEntry2
    {
        public ExtendedCertificateOrCertificate Structure = null;
        public KeyStore Certificate = null;

        public CertificateEntry2(ExtendedCertificateOrCertificate structure)
        {
            Structure = structure;
            Certificate = new KeyStore();
            CertificateIssuer.LoadPublicKeyInto(Certificate, Structure.Certificate.SignedData.SignerSet);
        }

        public CertificateEntry2(byte[] data)
        {
            Structure = new ExtendedCertificateOrCertificate();
            Certificate = new KeyStore();
            // Decoding has to come first, because the key is read from the decoded structure.
            Structure.Decode(data);
            CertificateIssuer.LoadPublicKeyInto(Certificate, Structure.Certificate.SignedData.SignerSet);
        }

        public byte[] GetEncoded()
        {
            // A null structure gives the shared empty array instead of throwing.
            return Structure == null ? CryptoProviderBase.emptyBytes : Structure.GetEncodedBytes2();
        }
    }
}
