/*
 * Keyed counterpart of the hash wrapper: it picks an HMAC by name, hands it the key at
 * construction, streams data through it and keeps the final tag for GetHashValue. SetAlgorithm
 * must run before TransformData or ResetHash, and the tag is filled only once a call passes
 * isFinal.
 */
using System;
using System.Globalization;
using System.Security.Cryptography;

namespace CloudStorage2
{
	internal sealed class KeyedHashWrapper : IDataSink
	{
		private KeyedHashAlgorithm keyedHashAlgorithm;
		private byte[] hashValue = new byte[0];
		
		/// <summary>
		/// Names match case-insensitively with no aliases; for example, "HMACSHA256" becomes
		/// "hmacsha256". An unsupported name throws before the field changes.
		/// </summary>
		public void SetAlgorithm(string algorithmName, byte[] keyBytes)
		{
			String key = algorithmName.ToLower(CultureInfo.InvariantCulture);
			if (key.Equals("hmacsha1"))
			{
				this.keyedHashAlgorithm = new HmacSha1Algorithm(keyBytes);
			}
			else if (key.Equals("hmacmd5"))
			{
				this.keyedHashAlgorithm = new HmacMd5Algorithm(keyBytes);
			}
			else if (key.Equals("hmacsha256"))
			{
				this.keyedHashAlgorithm = new HmacSha256Algorithm(keyBytes);
			}
			else if (key.Equals("hmacsha224"))
			{
				this.keyedHashAlgorithm = new HmacSha224Algorithm(keyBytes);
			}
			else if (key.Equals("hmacsha384"))
			{
				this.keyedHashAlgorithm = new HmacSha384Algorithm(keyBytes);
			}
			else if (key.Equals("hmacsha512"))
			{
				this.keyedHashAlgorithm = new HmacSha512Algorithm(keyBytes);
			}
			else if (key.Equals("hmacripemd160"))
			{
				this.keyedHashAlgorithm = new HmacRipemd160Algorithm(keyBytes);
			}
			else
			{
				throw new CryptographicException("Could not create keyed hash algorithm: \"" + algorithmName + "\" not supported.");
			}
			this.keyedHashAlgorithm.Initialize();
		}
		
		public void TransformData(byte[] data, int offset, int count, bool isFinal)
		{
			if (isFinal)
			{
				this.keyedHashAlgorithm.TransformFinalBlock(data, offset, count);
				this.hashValue = this.keyedHashAlgorithm.Hash;
			}
			else
			{
				this.keyedHashAlgorithm.TransformBlock(data, offset, count, null, 0);
			}
		}
		
		/// <summary>
		/// Reinitializes the algorithm object built in SetAlgorithm instead of creating a new one,
		/// and empties the stored tag.
		/// </summary>
		public void ResetHash()
		{
			this.keyedHashAlgorithm.Initialize();
			this.hashValue = new byte[0];
		}
		
		public byte[] GetHashValue()
		{
			return this.hashValue;
		}
	}
}
