/*
 * Fixes the keyed CNG hash to SHA512; a null key becomes an empty key.
 */
namespace CloudStorage2
{
	internal sealed class CngHmacSha512 : CngKeyedHashAlgorithm2
	{
		public CngHmacSha512() :	this(null)
		{	
		}
		public CngHmacSha512(byte[] key) :	base("SHA512", key)
		{	
		}
	}
}
