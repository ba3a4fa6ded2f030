/*
 * Adds nothing to Asn1OctetString; TbsCertificate3 holds its signature algorithm in it.
 */
namespace CloudStorage2
{
    sealed class SignatureAlgorithmId : Asn1OctetString
    {
        public SignatureAlgorithmId()
        {
        }
    }
}
