/*
 * Derives a key with PBKDF2 through a native CNG call, using an HMAC provider from
 * HashProviderCache for one of four named hash algorithms.
 */
using System;

namespace CloudStorage2
{
	internal sealed class CngPbkdf2
	{
		private static HashProviderCache fipsPolicy = new HashProviderCache();

		public static byte[] DeriveKeyPbkdf2(int aIter, string aAlg, byte[] key, byte[] salt, int bits)
		{
			string alg;

			// Names must match exactly, case included: "HMACSHA256" is accepted, while
			// "HmacSha256" throws.
			if("HMACSHA1" == aAlg)
				alg = NativeCng.ii;
			else if("HMACSHA384" == aAlg)
				alg = NativeCng.iF;
			else if("HMACSHA256" == aAlg)
				alg = NativeCng.iR;
			else if("HMACSHA512" == aAlg)
				alg = NativeCng.iB;
			else throw new System.Security.Cryptography.CryptographicException("Unsupported PBKDF2 hash algorithm in FIPS compliant mode: " + aAlg);

			// bits is used as a byte count, so bits = 32 allocates and requests 32 bytes.
			byte[] result = new byte[bits];
			
			IntPtr phAlg = fipsPolicy.GetHmacProvider(alg);
			
			// The iteration count goes across as a long, and any nonzero return becomes a
			// CryptoException with code 1005.
			int ret = NativeCng.d(phAlg, key, key.Length, salt, salt.Length, (long)aIter, result, bits, 0);
			if(ret != 0)
				throw new CryptoException(1005, "Derive Key Error: " + ret.ToString());
	
			return result;
		}
	}
}
