/*
 * Pairs a certificate with the key that matches it.
 */
namespace CloudStorage2
{
	internal sealed class KeyCertificatePair
	{
		public CertificateEntry2 Certificate = null;

		public KeyStore Key = null;
	}
}
