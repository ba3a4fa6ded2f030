
/*
 * An AlgorithmIdentifierSequence under its own name; BagBodySequence uses it as its second part.
 */
namespace CloudStorage2
{
	internal sealed class ParamNullSequence : AlgorithmIdentifierSequence
	{
		public ParamNullSequence()
		{
		}
	}
}
