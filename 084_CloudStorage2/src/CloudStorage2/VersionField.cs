
/*
 * An object identifier type, read first by AttributeSequence and RdnSetItem.
 */
namespace CloudStorage2
{
	internal sealed class VersionField : Asn1ObjectIdentifier
	{
		public VersionField()
		{
		}
	}
}
