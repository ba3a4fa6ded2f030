/*
 * An OCTET STRING type that SafeBagHeader reads as its last part.
 */
namespace CloudStorage2
{
	internal sealed class TimeField : Asn1OctetString
	{
		public TimeField()
		{
		}
	}
}
