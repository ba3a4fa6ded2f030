/*
 * An INTEGER type read first by BagListSequence, EncryptedInfoSequence and SafeBagHeader.
 */
namespace CloudStorage2
{
	internal sealed class VersionInteger2 : Asn1Integer
	{
		public VersionInteger2()
		{
		}
	}
}
