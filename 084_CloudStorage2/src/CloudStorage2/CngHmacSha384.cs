/*
 * Fixes the keyed CNG hash to SHA384; a null key becomes an empty key.
 */
namespace CloudStorage2
{
	internal sealed class CngHmacSha384 : CngKeyedHashAlgorithm2
	{
		public CngHmacSha384() :	this(null)
		{
		}
		public CngHmacSha384(byte[] key) :	base("SHA384", key)
		{
		}
	}
}
