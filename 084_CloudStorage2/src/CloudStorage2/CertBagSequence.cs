
/*
 * An OCTET STRING type that EncryptedContentSequence decodes its content into.
 */
namespace CloudStorage2
{
	internal sealed class CertBagSequence : Asn1OctetString
	{
		public CertBagSequence()
		{
		}
	}
}
