/*
 * Fixes the keyed CNG hash to SHA256; a null key becomes an empty key.
 */
namespace CloudStorage2
{
	internal sealed class CngHmacSha256 : CngKeyedHashAlgorithm2
	{
		public CngHmacSha256() :	this(null)
		{
		}
		public CngHmacSha256(byte[] key) :	base("SHA256", key)
		{
		}
	}
}
