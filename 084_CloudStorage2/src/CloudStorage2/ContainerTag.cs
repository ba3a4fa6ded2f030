/*
 * An OCTET STRING retagged 128 (context [0], primitive), used by SafeBagHeader for version 2.
 */
namespace CloudStorage2
{
	internal sealed class ContainerTag : Asn1OctetString
	{
		public ContainerTag()
		{
			this.tagNumber = 128;
		}
	}
}
