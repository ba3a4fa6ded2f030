
/*
 * A TbsCertificate3 subtype that SafeBagSequence decodes bag values into for identifier
 * 1.2.840.113549.1.12.10.1.1.
 */
namespace CloudStorage2
{
	internal sealed class SignatureAlgOid : TbsCertificate3
	{
		public SignatureAlgOid()
		{
		}
	}
}
