/*
 * Implements the .NET KeyedHashAlgorithm contract on a native CNG HMAC object whose hash algorithm
 * is fixed by the subclass. The object is created lazily on the first HashCore call, keyed with
 * the current Key. Initialize drops the object, so the next data starts a fresh one and picks up
 * any new Key. HashFinal reads the digest length and the result from the same handle.
 */
using System;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace CloudStorage2
{
	internal class CngKeyedHashAlgorithm2 : KeyedHashAlgorithm
	{
		private static HashProviderCache fipsPolicy = new HashProviderCache();
		private IntPtr hashHandle = IntPtr.Zero;
		private readonly string algorithmName;

		~CngKeyedHashAlgorithm2()
		{
			// Release unmanaged resources if any.
			if(hashHandle != IntPtr.Zero)
			{
				NativeCng.R(hashHandle);
				hashHandle = IntPtr.Zero;
			}
		}
		protected CngKeyedHashAlgorithm2(string algorithm, byte[] key)
		{
			algorithmName = algorithm;
			// A null key is replaced by an empty array before it reaches the Key property.
			if(key == null)
				key = new byte[0];
			this.Key = key;

			HashSizeValue = CryptoUtilities.GetDigestBitLength(algorithm);
		}
		private void CreateHash(string hashAlgorithm, byte[] key)
		{
			if(hashHandle != IntPtr.Zero)
			{
				NativeCng.R(hashHandle);
				hashHandle = IntPtr.Zero;
			}

			// Retrieve a handle to the keyed hash algorithm
			IntPtr hashAlgHandle = fipsPolicy.GetHmacProvider(hashAlgorithm);
			if(hashAlgHandle == IntPtr.Zero)
				throw new CryptoException(1005, "Keyed hash algorithm " + hashAlgorithm + " is not supported.");

			// Create the hash object
			int flags = fipsPolicy.GetProviderFlagsEnabled() ? NativeCng.osy : 0;
			// The key is fixed when the object is created, so changing Key affects only objects
			// made after the next Initialize. The fallback matches CngHashAlgorithm2: a retry
			// without flags, and a success turns the flags off in this class's static cache.
			int ret = NativeCng.CreateHash(hashAlgHandle, out hashHandle, IntPtr.Zero, 0, key, key.Length, flags);
			if( ret != 0 && fipsPolicy.GetProviderFlagsEnabled())
			{
				ret = NativeCng.CreateHash(hashAlgHandle, out hashHandle, IntPtr.Zero, 0, key, key.Length, 0);
				if(ret == 0)
					fipsPolicy.SetProviderFlagsEnabled(false);
			}
			if(ret != 0)
				throw new CryptoException(1005, "Cannot create HMAC " + hashAlgorithm + ". Error: " + ret.ToString());
		}
		public override void Initialize()
		{
			// Release unmanaged resources if any.
			if(hashHandle != IntPtr.Zero)
			{
				NativeCng.R(hashHandle);
				hashHandle = IntPtr.Zero;
			}
		}

		protected override void HashCore(byte[] data, int index, int count)
		{
			// The first call after construction or Initialize creates the native object with the
			// current Key.
			if(hashHandle == IntPtr.Zero)
				CreateHash(algorithmName, Key);

			byte[] adjData;
			if(index== 0 && data.Length == count)
				adjData = data;
			else
			{
				adjData = new byte[count];
				Array.Copy(data, index, adjData, 0, count);
			}
			int ret = NativeCng.M(hashHandle, adjData, count, 0);
			if(ret != 0)
				throw new CryptoException(1005, "Cannot hash data. Error: " + ret.ToString());
		}
		protected override byte[] HashFinal()
		{
			// The first four bytes returned by NativeCng.H give the digest length cb, and a buffer
			// of that size goes to NativeCng.G.
			byte[] cbdata = NativeCng.H(hashHandle, NativeCng.id);
			int cb = BitConverter.ToInt32(cbdata, 0);
			byte[] result = new byte[cb];
			int ret = NativeCng.G(hashHandle, result, cb, 0);
			if(ret != 0)
				throw new CryptoException(1005, "Cannot finish hash. Error: " + ret.ToString());
			return result;
		}
	}
}
