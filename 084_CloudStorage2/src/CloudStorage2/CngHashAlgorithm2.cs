/*
 * Drives a native CNG hash object for SHA-1 and the SHA-2 sizes through the IChainedReader
 * interface. SetAlgorithm picks the algorithm, gets its provider from the class's static
 * HashProviderCache and creates the object in sha. Data is fed through AddData or TransformData,
 * and the digest is stored in hashValue when TransformData is told to finish. ResetHash rebuilds
 * the object for the same algorithm.
 */
using System;
using System.Windows.Forms;
using System.Security.Cryptography;

namespace CloudStorage2
{
	internal sealed class CngHashAlgorithm2 : IChainedReader
	{
		private static HashProviderCache fipsPolicy = new HashProviderCache();
		private IntPtr sha = IntPtr .Zero;
		private string algorithmName = "SHA1";
		private byte[] hashValue = new byte[0];

		public CngHashAlgorithm2() : base()
		{
		}
		/// <summary>
		/// A live handle is passed to NativeCng.R and zeroed; SetAlgorithm does the same before
		/// replacing the handle.
		/// </summary>
		~CngHashAlgorithm2()
		{
			if(sha != IntPtr.Zero)
			{
				NativeCng.R(sha);
				sha = IntPtr.Zero;
			}
		}
		public void SetAlgorithm(string hashAlgorithm)
		{
			if(sha != IntPtr.Zero)
			{
				NativeCng.R(sha);
				sha = IntPtr.Zero;
			}
			// Names match without regard to case and may carry a dash, so "SHA-256" becomes
			// "sha-256" and maps to SHA256; error messages show the lower-cased name.
			hashAlgorithm = hashAlgorithm.ToLower();
			if(hashAlgorithm.Equals("sha1"))
				algorithmName = "SHA1";
			else if(hashAlgorithm.Equals("sha256") || hashAlgorithm.Equals("sha-256"))
				algorithmName = "SHA256";
			else if(hashAlgorithm.Equals("sha384") || hashAlgorithm.Equals("sha-384"))
				algorithmName = "SHA384";
			else if(hashAlgorithm.Equals("sha512") || hashAlgorithm.Equals("sha-512"))
				algorithmName = "SHA512";
			else
				throw new CryptoException(1005, "Hash algorithm " + hashAlgorithm + " is not supported.");

			// Retrieve a handle to the hash algorithm
			IntPtr hashAlgHandle = fipsPolicy.GetHashProvider(this.algorithmName);
			if(hashAlgHandle == IntPtr.Zero)
				throw new CryptoException(1005, "Cannot open hash algorithm " + hashAlgorithm + ".");

			// Create the hash object
			int flags = fipsPolicy.GetProviderFlagsEnabled() ? NativeCng.osy : 0;
			// If creation fails with the flags the cache enables, it is retried without them, and
			// a success clears the flag in the static cache for later creations that read it.
			int ret = NativeCng.CreateHash(hashAlgHandle, out sha, IntPtr.Zero, 0, null, 0, flags);
			if(ret != 0 && fipsPolicy.GetProviderFlagsEnabled())
			{
				ret = NativeCng.CreateHash(hashAlgHandle, out sha, IntPtr.Zero, 0, null, 0, 0);
				if(ret == 0)
					fipsPolicy.SetProviderFlagsEnabled(false);
			}
			if(ret != 0)
				throw new CryptoException(1005, "Cannot create hash algorithm " + algorithmName + ". Error: " + ret.ToString());
		}
		public void TransformData(byte[] data, int index, int count, bool fComputeHash)
		{
			AddData(data, index, count);
			if(fComputeHash)
				hashValue = FinishHash();
		}
	
		public void AddData(byte[] data, int index, int count)
		{
			byte[] adjData;
			// A whole array is passed as is; a slice is copied first, so index 4 with count 10
			// copies bytes 4 to 13.
			if(index == 0 && data.Length == count)
				adjData = data;
			else
			{
				adjData = new byte[count];
				Array.Copy(data, index, adjData, 0, count);
			}
						
			int ret = NativeCng.M(sha, adjData, count, 0);
			if(ret != 0)
				throw new CryptoException(1005, "Cannot hash data. Error: " + ret.ToString());
		}
		private byte[] FinishHash()
		{
			// The first four bytes returned by NativeCng.H are read as the length cb of the result
			// buffer that goes to NativeCng.G.
			byte[] cbdata = NativeCng.H(sha, NativeCng.id);
			int cb = BitConverter.ToInt32(cbdata, 0);
			byte[] result = new byte[cb];

			int ret = NativeCng.G(sha, result, cb, 0);
			if(ret != 0)
				throw new CryptoException(1005, "Cannot finish hash. Error: " + ret.ToString());
			return result;
		}
		public void ResetHash()
		{
			hashValue = new byte[0];
			// algorithmName always holds one of the canonical names, which SetAlgorithm accepts
			// again after lower-casing, so SHA384 becomes sha384.
			SetAlgorithm(algorithmName);
		}

		public byte[] GetHashValue()
		{
			return hashValue;
		}
		/// <summary>
		/// The clone gets its own copy of hashValue and algorithmName. When a native object exists,
		/// it also gets the handle NativeCng.Q writes to clone.sha; otherwise it has none.
		/// </summary>
		public IChainedReader Clone()
		{
			CngHashAlgorithm2 clone = new CngHashAlgorithm2();
			if(sha != IntPtr.Zero)
			{
				int ret = NativeCng.Q(sha, out clone.sha, null, 0, 0);
				if(ret != 0)
					throw new CryptoException(1005, "Cannot duplicate hash. Error: " + ret.ToString());
			}
			clone.algorithmName = this.algorithmName;
			clone.hashValue = new byte[hashValue.Length];
			Array.Copy(hashValue, clone.hashValue, hashValue.Length);
			
			return clone;
		}
	}
}
