using System;
using System.Globalization;
using System.Security.Cryptography;

namespace CloudStorage2 {
	/// <summary>
	/// Class used to apply hashing from the library's own hash algorithms
	/// </summary>
	internal sealed class HashDigest : IChunkWriter {
		private HashAlgorithm hashAlgorithm;
		private byte[] hashValue = new byte[0];	

		/// <summary>
		/// Constructor
		/// </summary>
		public HashDigest() {
		}

		/// <summary>
		/// Initiates the hash algorithm
		/// </summary>
		/// <param name="hashName">Hash algorithm name</param>
		/// <exception cref="System.Exception">Throws exception when the specified algorithm cannot be created</exception>
		public void SelectAlgorithm(string hashName) {
			// Matching is case-insensitive and culture-independent, so "SHA-256" and "sha256"
			// select the same algorithm. A null name throws before any algorithm is chosen.
			string name = hashName.ToLower(CultureInfo.InvariantCulture);
			if (name.Equals("sha1") || name.Equals("sha-1")) {
				hashAlgorithm = new Sha1Hash();
			} else if (name.Equals("md2")) {
				hashAlgorithm = new Md2HashAlgorithm();
			} else if (name.Equals("md4")) {
				hashAlgorithm = new BlockDigest128();
			} else if (name.Equals("md5")) {
				hashAlgorithm = new Md5Digest();
			} else if (name.Equals("md5sha1")) {
				hashAlgorithm = new DualHashAlgorithm();
			} else if (name.Equals("sha224") || name.Equals("sha-224")) {
				hashAlgorithm = new Sha224Hash();
			} else if (name.Equals("sha256") || name.Equals("sha-256")) {
				hashAlgorithm = new Sha256Hash();
			} else if (name.Equals("sha384") || name.Equals("sha-384")) {
				hashAlgorithm = new Sha384Hash();
			} else if (name.Equals("sha512") || name.Equals("sha-512")) {
				hashAlgorithm = new HashBase();
			} else if (name.Equals("sha512/224") || name.Equals("sha-512/224")) {
				hashAlgorithm = new Sha512Hash224();
			} else if (name.Equals("sha512/256") || name.Equals("sha-512/256")) {
				hashAlgorithm = new Sha512Hash256();
			} else if (name.Equals("ripemd160") || name.Equals("ripemd-160") || name.Equals("md160")) {
				hashAlgorithm = new Digest160();
			} else if (name.Equals("sha3_224") || name.Equals("sha3-224")) {
				hashAlgorithm = new Sha3224Hash();
			} else if (name.Equals("sha3_256") || name.Equals("sha3-256")) {
				hashAlgorithm = new Sha3256Hash();
			} else if (name.Equals("sha3_384") || name.Equals("sha3-384")) {
				hashAlgorithm = new Sha3384Hash();
			} else if (name.Equals("sha3_512") || name.Equals("sha3-512")) {
				hashAlgorithm = new KeccakBase();
			} else if (name.Equals("keccak224")) {
				// The keccak names reuse the SHA-3 classes and then switch them with i(true); the
				// SHA-3 names never make that call.
				hashAlgorithm = new Sha3224Hash();
				((KeccakBase)hashAlgorithm).SetShakeMode(true);
			} else if (name.Equals("keccak256")) {
				hashAlgorithm = new Sha3256Hash();
				((KeccakBase)hashAlgorithm).SetShakeMode(true);
			} else if (name.Equals("keccak384")) {
				hashAlgorithm = new Sha3384Hash();
				((KeccakBase)hashAlgorithm).SetShakeMode(true);
			} else if (name.Equals("keccak512")) {
				hashAlgorithm = new KeccakBase();
				((KeccakBase)hashAlgorithm).SetShakeMode(true);
			} else if (name.Equals("shake256")) {
				hashAlgorithm = new Shake256Hash();
			} else if (name.Equals("shake128")) {
				hashAlgorithm = new Shake128Hash();
			} else if (name.Equals("blake2b")) {
				hashAlgorithm = new Blake2bHash();
			} else {
				throw new CryptographicException("Could not create hash algorithm: \"" + hashName + "\" not supported.");
			}
			// The algorithm is initialized once on selection, so Transform can be called right
			// away without a separate Reset.
			hashAlgorithm.Initialize();
		}

		/// <summary>
		/// Updates the hash context with partially or fully calculated hash
		/// </summary>
		/// <param name="data">Data to be hashed</param>
		/// <param name="offset">Index within the data array where to start hashing from</param>
		/// <param name="count">Number of consequtive bytes to be hashed</param>
		/// <param name="final">Whether this is the last and final call for the hashing operation</param>
		public void Transform(byte[] data, int offset, int count, bool final) {
			// TransformBlock and TransformFinalBlock throw if SelectAlgorithm has not been called
			// first, because hashAlgorithm is still null.
			if (final) {
				hashAlgorithm.TransformFinalBlock(data, offset, count);
				// The hash is captured only on the final call; until then GetHash returns the
				// empty array, or the previous result.
				hashValue = hashAlgorithm.Hash;
			} else {
				hashAlgorithm.TransformBlock(data, offset, count, null, 0);
			}
		}

		/// <summary>
		/// Reinitiate the hashing context
		/// </summary>
		public void Reset() {
			hashAlgorithm.Initialize();
			// The stored result is cleared together with the context, so a stale hash cannot be
			// read after Reset.
			hashValue = new byte[0];
		}

		/// <summary>
		/// Result of the hashing operation
		/// </summary>
		/// <returns>Hash value</returns>
		public byte[] GetHash() {
			return hashValue;
		}

		/// <summary>
		/// Returns a copy of the hashing context represented by instance of this class
		/// </summary>
		/// <returns>Copy of the hashing context</returns>
		public IChunkWriter Clone() {
			// Only MD5, SHA-1, SHA-256, the HashBase type used for "sha512", RIPEMD-160, SHA3-256
			// and SHA3-512 contexts can be copied; every other selection, including keccak256 and
			// keccak512 built on the copyable SHA-3 types, goes through the same branches by type.
			HashDigest hash = new HashDigest();
			try	{
				if (this.hashAlgorithm is Md5Digest) {
					hash.hashAlgorithm = (HashAlgorithm)((Md5Digest)this.hashAlgorithm).CreateCopy();
				} else if (this.hashAlgorithm is Sha1Hash) {
					hash.hashAlgorithm = (HashAlgorithm)((Sha1Hash)this.hashAlgorithm).Clone();
				} else if (this.hashAlgorithm is Sha256Hash) {
					hash.hashAlgorithm = (HashAlgorithm)((Sha256Hash)this.hashAlgorithm).Clone();
				} else if (this.hashAlgorithm is HashBase) {
					hash.hashAlgorithm = (HashAlgorithm)((HashBase)this.hashAlgorithm).Copy();
				} else if (this.hashAlgorithm is Digest160) {
					hash.hashAlgorithm = (HashAlgorithm)((Digest160)this.hashAlgorithm).Duplicate();
				} else if (this.hashAlgorithm is Sha3256Hash) {
					hash.hashAlgorithm = (HashAlgorithm)((Sha3256Hash)this.hashAlgorithm).Clone();
				} else if (this.hashAlgorithm.GetType() == typeof(KeccakBase)) {
					hash.hashAlgorithm = (HashAlgorithm)((KeccakBase)this.hashAlgorithm).Clone();
				} else {
					throw new CodecException("Cannot create hash algorithm.");
				}
			} catch (System.Exception e) {
				throw new CodecException(e);
			}
			// The copy carries the running hash state but not hashValue, which starts out empty.
			return hash;
		}
	}
}
