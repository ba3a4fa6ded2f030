
/*
 * An object identifier type that SafeBagSequence uses for its bag type.
 */
namespace CloudStorage2
{
	internal sealed class ContentTypeOid : Asn1ObjectIdentifier
	{
		public ContentTypeOid()
		{
		}
	}
}
