/*
 * Subclass of Asn1OctetString2 that adds no fields or behaviour.
 */
namespace CloudStorage2
{
    sealed class RsaInteger : Asn1OctetString2
    {
        public RsaInteger()
        {
        }
    }
}
