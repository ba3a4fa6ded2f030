
/*
 * An object identifier type that BagBodySequence reads as its first part.
 */
namespace CloudStorage2
{
	internal sealed class FirstPrimitive : Asn1ObjectIdentifier
	{
		public FirstPrimitive()
		{
		}
	}
}
