using System;
using System.Security.Cryptography;

namespace CloudStorage2
{
	/// <summary>
	/// Base of the platform AEAD ciphers of the newer generation: key, IV, tag size (SetTagSize) and its
	/// legal sizes (legalTagSizes); the subclass creates its transforms in CreateEncryptorCore and
	/// CreateDecryptorCore.
	/// </summary>
	internal abstract partial class IAeadCipher : SymmetricAlgorithm
	{
		/// <summary>The legal tag sizes in bits.</summary>
		protected KeySizes[] legalTagSizes = new KeySizes[] { new KeySizes(96, 128, 8) };

		private int tagSize = 128;
		private byte[] associatedData = null;
		private byte[] expectedTag = null;

		/// <summary>Sets the tag size in bits; it must be one of the legal sizes.</summary>
		public void SetTagSize(int bits)
		{
			foreach (KeySizes k in legalTagSizes)
			{
				for (int size = k.MinSize; size <= k.MaxSize; size += Math.Max(k.SkipSize, 1))
				{
					if (size == bits)
					{
						tagSize = bits;
						return;
					}
					if (k.SkipSize == 0) break;
				}
			}
			throw new CryptographicException("Invalid tag size.");
		}

		public int GetTagSize() { return tagSize; }
		public void SetAssociatedData(byte[] value) { associatedData = value; }
		public void SetExpectedTag(byte[] value) { expectedTag = value; }

		public virtual void SetKey(byte[] key) { Key = key; }
		public virtual void SetIV(byte[] iv) { IV = iv; }

		public override void GenerateIV()
		{
			byte[] iv = new byte[12];
			using (RandomNumberGenerator rng = RandomNumberGenerator.Create()) rng.GetBytes(iv);
			SetIV(iv);
		}

		public abstract IStreamCryptoTransform CreateEncryptorCore(byte[] key, byte[] iv, byte[] tag, byte[] additionalData);
		public abstract IStreamCryptoTransform CreateDecryptorCore(byte[] key, byte[] iv, byte[] tag);

		public override ICryptoTransform CreateEncryptor(byte[] key, byte[] iv)
		{
			return CreateEncryptorCore(key, iv, null, associatedData);
		}

		public override ICryptoTransform CreateDecryptor(byte[] key, byte[] iv)
		{
			return CreateDecryptorCore(key, iv, expectedTag);
		}
	}
}
