
/*
 * A KeyAgreementInfo subtype that SafeBagSequence decodes bag values into for identifier
 * 1.2.840.113549.1.12.10.1.2.
 */
namespace CloudStorage2
{
	internal sealed class ParamsOid : KeyAgreementInfo
	{
		public ParamsOid()
		{
		}
	}
}
