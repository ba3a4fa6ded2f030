/*
 * Holds one loaded item with one field per source kind; CertificateCollection reads these fields
 * in fixed priority orders.
 */
namespace CloudStorage2
{
	internal sealed class CollectionEntry
	{
		public KeyStore Key = null;

		public CertificateEntry2 Certificate = null;

		public Pkcs12Parser Pkcs12Source = null;

		public KeyCertificatePair KeyPair = null;

		public Pkcs7Store Chain = null;

		public Pkcs11CertificateStore CertReference = null;

		public BcfksKeyStore SafeBag = null;

		public byte[] RawBytes = CryptoProviderBase.emptyBytes;
	}
}
