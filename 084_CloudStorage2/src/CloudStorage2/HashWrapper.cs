/*
 * Wraps a hash algorithm chosen by name behind IChainedReader, feeds data through it in blocks and
 * keeps the digest of the last finished run. SetAlgorithm must be called first, because
 * TransformData, ResetHash and Clone all use the instance it creates, and until then that field is
 * null. Data arrives through TransformData, and the call marked final closes the hash and stores
 * the result for GetHashValue. ResetHash starts a new run on the same algorithm object.
 */
using System;
using System.Globalization;
using System.Security.Cryptography;

namespace CloudStorage2
{
	internal sealed class HashWrapper : IChainedReader
	{
		private HashAlgorithm hashAlgorithm;
		private byte[] hashValue = new byte[0];
		
		/// <summary>
		/// Maps a case-insensitive name to a new algorithm instance, including hyphenated aliases
		/// such as "sha-256". An unknown name throws CryptographicException before the field is
		/// assigned, so any earlier instance stays in place.
		/// </summary>
		public void SetAlgorithm(string algorithmName)
		{
			// The invariant culture keeps the lowering the same on every machine, so "SHA-256"
			// always becomes "sha-256".
			string text = algorithmName.ToLower(CultureInfo.InvariantCulture);
			if (text.Equals("sha1") || text.Equals("sha-1"))
			{
				this.hashAlgorithm = new Sha1Hash();
			}
			else if (text.Equals("md2"))
			{
				this.hashAlgorithm = new Md2HashAlgorithm();
			}
			else if (text.Equals("md4"))
			{
				this.hashAlgorithm = new BlockDigest128();
			}
			else if (text.Equals("md5"))
			{
				this.hashAlgorithm = new Md5Digest();
			}
			else if (text.Equals("md5sha1"))
			{
				this.hashAlgorithm = new DualHashAlgorithm();
			}
			else if (text.Equals("sha224") || text.Equals("sha-224"))
			{
				this.hashAlgorithm = new Sha224Hash();
			}
			else if (text.Equals("sha256") || text.Equals("sha-256"))
			{
				this.hashAlgorithm = new Sha256Hash();
			}
			else if (text.Equals("sha384") || text.Equals("sha-384"))
			{
				this.hashAlgorithm = new Sha384Hash();
			}
			else if (text.Equals("sha512") || text.Equals("sha-512"))
			{
				this.hashAlgorithm = new Sha512Hash();
			}
			else if (text.Equals("sha512/224") || text.Equals("sha-512/224"))
			{
				this.hashAlgorithm = new Sha512Truncated224Hash();
			}
			else if (text.Equals("sha512/256") || text.Equals("sha-512/256"))
			{
				this.hashAlgorithm = new Sha512Truncated256Hash();
			}
			else if (text.Equals("ripemd160") || text.Equals("ripemd-160") || text.Equals("md160"))
			{
				this.hashAlgorithm = new Digest160();
			}
			else if (text.Equals("sha3_224") || text.Equals("sha3-224"))
			{
				this.hashAlgorithm = new Sha3224Hash();
			}
			else if (text.Equals("sha3_256") || text.Equals("sha3-256"))
			{
				this.hashAlgorithm = new Sha3256Hash();
			}
			else if (text.Equals("sha3_384") || text.Equals("sha3-384"))
			{
				this.hashAlgorithm = new Sha3384Hash();
			}
			else if (text.Equals("sha3_512") || text.Equals("sha3-512"))
			{
				this.hashAlgorithm = new KeccakBase();
			}
			else if (text.Equals("keccak224"))
			{
				this.hashAlgorithm = new Sha3224Hash();
				((Sha3224Hash)this.hashAlgorithm).SetShakeMode(true);
			}
			else if (text.Equals("keccak256"))
			{
				this.hashAlgorithm = new Sha3256Hash();
				((Sha3256Hash)this.hashAlgorithm).SetShakeMode(true);
			}
			else if (text.Equals("keccak384"))
			{
				this.hashAlgorithm = new Sha3384Hash();
				((Sha3384Hash)this.hashAlgorithm).SetShakeMode(true);
			}
			else if (text.Equals("keccak512"))
			{
				this.hashAlgorithm = new KeccakBase();
				((KeccakBase)this.hashAlgorithm).SetShakeMode(true);
			}
			else if (text.Equals("shake256"))
			{
				this.hashAlgorithm = new Shake256Hash();
			}
			else if (text.Equals("shake128"))
			{
				this.hashAlgorithm = new Shake128Hash();
			}
			else if (text.Equals("blake2b"))
			{
				this.hashAlgorithm = new Blake2bHashAlgorithm();
			}
			else
			{
				throw new CryptographicException("Could not create hash algorithm: \"" + algorithmName + "\" not supported.");
			}
			// Runs for every supported name, so a repeat call replaces the old instance and drops
			// any input it had absorbed; the stored hash value is not cleared here.
			this.hashAlgorithm.Initialize();
		}
		
		/// <summary>
		/// Non-final calls only absorb bytes and pass a null output buffer, so nothing is copied
		/// out. The digest is captured only by the call with isFinal set. For example, hashing 100
		/// bytes as 64 and then 36 takes one call with isFinal false and one with it true.
		/// </summary>
		public void TransformData(byte[] data, int offset, int count, bool isFinal)
		{
			if (isFinal)
			{
				this.hashAlgorithm.TransformFinalBlock(data, offset, count);
				this.hashValue = this.hashAlgorithm.Hash;
			}
			else
			{
				this.hashAlgorithm.TransformBlock(data, offset, count, null, 0);
			}
		}
		
		public void ResetHash()
		{
			this.hashAlgorithm.Initialize();
			// Emptied so that GetHashValue returns an empty array rather than the digest of the
			// previous run.
			this.hashValue = new byte[0];
		}
		
		public byte[] GetHashValue()
		{
			return this.hashValue;
		}
		
		/// <summary>
		/// Builds a new wrapper around a copy of the current algorithm object, made through that
		/// type's own copy method. Only the seven listed types are handled. Any other type, or a
		/// wrapper whose SetAlgorithm never ran, ends in CryptoException. The clone's stored hash
		/// value starts empty.
		/// </summary>
		public IChainedReader Clone()
		{
			HashWrapper clone = new HashWrapper();
			try
			{
				if (this.hashAlgorithm is Md5Digest)
				{
					clone.hashAlgorithm = (HashAlgorithm)((Md5Digest)this.hashAlgorithm).CreateCopy();
				}
				else if (this.hashAlgorithm is Sha1Hash)
				{
					clone.hashAlgorithm = (HashAlgorithm)((Sha1Hash)this.hashAlgorithm).Clone();
				}
				else if (this.hashAlgorithm is Sha256Hash)
				{
					clone.hashAlgorithm = (HashAlgorithm)((Sha256Hash)this.hashAlgorithm).Clone();
				}
				else if (this.hashAlgorithm is Sha512Hash)
				{
					clone.hashAlgorithm = (HashAlgorithm)((Sha512Hash)this.hashAlgorithm).Clone();
				}
				else if (this.hashAlgorithm is Digest160)
				{
					clone.hashAlgorithm = (HashAlgorithm)((Digest160)this.hashAlgorithm).Duplicate();
				}
				else if (this.hashAlgorithm is Sha3256Hash)
				{
					clone.hashAlgorithm = (HashAlgorithm)((Sha3256Hash)this.hashAlgorithm).Clone();
				}
				else if (this.hashAlgorithm is KeccakBase)
				{
					clone.hashAlgorithm = (HashAlgorithm)((KeccakBase)this.hashAlgorithm).Clone();
				}
				else
				{
					throw new CryptoException("Cannot create hash algorithm.");
				}
			}
			catch (Exception ex)
			{
				throw new CryptoException(ex);
			}
			return clone;
		}
	}
}
