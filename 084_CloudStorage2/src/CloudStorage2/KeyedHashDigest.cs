using System;
using System.Globalization;
using System.Security.Cryptography;

namespace CloudStorage2 {
	/// <summary>
	/// Class used to apply keyed hashing from the library's own algorithms
	/// </summary>
	internal sealed class KeyedHashDigest : IDataBlockProcessor {
		private KeyedHashAlgorithm keyedHash;
		private byte[] hashValue = new byte[0];

		/// <summary>
		/// Constructor
		/// </summary>
		public KeyedHashDigest() {
		}

		/// <summary>
		/// Initializes keyed hash algorithm
		/// </summary>
		/// <param name="hashName">Hash algorithm name</param>
		/// <param name="key">Key to use for keyed hahsing</param>
		/// <exception cref="System.Security.Cryptography.CryptographicException">Thrown when the specified algorithm cannot be created.</exception>
		public void SelectKeyedAlgorithm(string hashName, byte[] key) {
			// Names are compared case-insensitively with the invariant culture. Only the HMAC
			// family listed here is accepted.
			string name = hashName.ToLower(CultureInfo.InvariantCulture);
			if (name.Equals("hmacsha1")) {
				keyedHash = new HmacSha1Algorithm(key);
			} else if (name.Equals("hmacmd5")) {
				keyedHash = new HmacMd5Algorithm(key);
			} else if (name.Equals("hmacsha256")) {
				keyedHash = new HmacSha256Algorithm(key);
			} else if (name.Equals("hmacsha224")) {
				keyedHash = new HmacSha224Algorithm(key);
			} else if (name.Equals("hmacsha384")) {
				keyedHash = new HmacSha384Algorithm(key);
			} else if (name.Equals("hmacsha512")) {
				keyedHash = new HmacSha512Algorithm(key);
			} else if (name.Equals("hmacripemd160")) {
				keyedHash = new HmacRipemd160Algorithm(key);
			} else {
				throw new CryptographicException("Could not create keyed hash algorithm: \"" + hashName + "\" not supported.");
			}

			// The context is initialized right after it is created, so Transform can be used
			// without calling Reset first.
			keyedHash.Initialize();
		}

		/// <summary>
		/// Updates the hash context with partially or fully calculated hash
		/// </summary>
		/// <param name="data">Data to be hashed</param>
		/// <param name="offset">Index within the data array where to start hashing from</param>
		/// <param name="count">Number of consequtive bytes to be hashed</param>
		/// <param name="final">Whether this is the last and final call for the hashing operation</param>
		public void Transform(byte[] data, int offset, int count, bool final) {
			// Calling Transform before SelectKeyedAlgorithm throws, because keyedHash is null.
			if (final) {
				keyedHash.TransformFinalBlock(data, offset, count);
				// The tag is stored only on the final call. Earlier calls leave GetHash returning
				// the empty array or the previous tag.
				hashValue = keyedHash.Hash;
			} else {
				keyedHash.TransformBlock(data, offset, count, null, 0);
			}
		}

		/// <summary>
		/// Reinitiate the hashing context
		/// </summary>
		public void Reset() {
			// Initialize restarts the hashing but keeps the key given at selection time.
			keyedHash.Initialize();
			hashValue = new byte[0];
		}

		/// <summary>
		/// Result of the hashing operation
		/// </summary>
		/// <returns>Hash value</returns>
		public byte[] GetHash() {
			return hashValue;
		}
	}
}
