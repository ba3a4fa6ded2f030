
/*
 * An AlgorithmIdentifierSequence under its own name, used by SafeBagHeader.
 */
namespace CloudStorage2
{
	internal sealed class NullableAlgorithmSequence : AlgorithmIdentifierSequence
	{
		public NullableAlgorithmSequence()
		{
		}
	}
}
