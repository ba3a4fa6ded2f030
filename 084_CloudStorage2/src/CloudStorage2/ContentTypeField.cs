
/*
 * An object identifier type; EncryptedContentSequence uses it for its content type.
 */
namespace CloudStorage2
{
	internal sealed class ContentTypeField : Asn1ObjectIdentifier
	{
		public ContentTypeField()
		{
		}
	}
}
