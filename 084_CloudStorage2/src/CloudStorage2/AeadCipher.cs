using System;
using System.Security.Cryptography;

namespace CloudStorage2
{
	/// <summary>
	/// Base of the managed AEAD algorithms (AES-GCM, AES-CCM, AES with associated data, and the
	/// platform AES-GCM): key, nonce, associated data, expected tag and tag size. The subclass
	/// creates its transforms under one of several names; the plain CreateEncryptor and
	/// CreateDecryptor run whichever it overrides, with the associated data and tag set here.
	/// </summary>
	internal abstract partial class AeadCipher : CipherBase
	{
		/// <summary>The legal tag sizes in bits.</summary>
		protected KeySizes[] allowedTagSizes = new KeySizes[] { new KeySizes(96, 128, 8) };
		protected KeySizes[] legalTagSizes { get { return allowedTagSizes; } set { allowedTagSizes = value; } }

		private int tagSize = 128;
		private byte[] associatedData = new byte[0];
		private byte[] expectedTag = new byte[0];

		/// <summary>The tag size in bits.</summary>
		public int CurrentTagSize() { return tagSize; }
		public int GetTagSize() { return tagSize; }

		/// <summary>Sets the tag size in bits; it must be one of the legal sizes.</summary>
		public void ChangeTagSize(int bits)
		{
			bool legal = false;
			foreach (KeySizes k in allowedTagSizes)
			{
				for (int size = k.MinSize; size <= k.MaxSize; size += Math.Max(k.SkipSize, 1))
				{
					if (size == bits) legal = true;
					if (k.SkipSize == 0) break;
				}
			}
			if (!legal) throw new CryptographicException("Invalid tag size.");
			tagSize = bits;
		}

		public void SetTagSize(int bits) { ChangeTagSize(bits); }
		public void SetAssociatedData(byte[] value) { associatedData = value ?? new byte[0]; }
		public byte[] GetAssociatedData() { return associatedData; }
		public void SetExpectedTag(byte[] value) { expectedTag = value ?? new byte[0]; }
		public byte[] GetExpectedTag() { return expectedTag; }

		public override void GenerateIV()
		{
			SetIV(CryptoHelpers.GenerateRandomBytes(12));
		}

		public override ICryptoTransform CreateEncryptor(byte[] key, byte[] iv)
		{
			return CreateEncryptor(key, iv, associatedData);
		}

		public override ICryptoTransform CreateDecryptor(byte[] key, byte[] iv)
		{
			return CreateDecryptor(key, iv, associatedData, expectedTag);
		}

		public virtual ICryptoStreamTransform CreateEncryptor(byte[] key, byte[] iv, byte[] associatedData) { return CreateGcmEncryptor(key, iv, associatedData); }
		public virtual ICryptoStreamTransform CreateGcmEncryptor(byte[] key, byte[] nonce, byte[] associatedData) { return CreateCcmEncryptor(key, nonce, associatedData); }
		public virtual ICryptoStreamTransform CreateCcmEncryptor(byte[] key, byte[] nonce, byte[] associatedData) { return CreateAeadEncryptor(key, nonce, associatedData); }
		public virtual ICryptoStreamTransform CreateAeadEncryptor(byte[] key, byte[] nonce, byte[] associatedData) { throw new NotSupportedException(); }

		public virtual ICryptoStreamTransform CreateDecryptor(byte[] key, byte[] iv, byte[] associatedData, byte[] tag) { return CreateGcmDecryptor(key, iv, associatedData, tag); }
		public virtual ICryptoStreamTransform CreateGcmDecryptor(byte[] key, byte[] nonce, byte[] associatedData, byte[] tag) { return CreateCcmDecryptor(key, nonce, associatedData, tag); }
		public virtual ICryptoStreamTransform CreateCcmDecryptor(byte[] key, byte[] nonce, byte[] associatedData, byte[] tag) { return CreateAeadDecryptor(key, nonce, associatedData, tag); }
		public virtual ICryptoStreamTransform CreateAeadDecryptor(byte[] key, byte[] nonce, byte[] associatedData, byte[] tag) { throw new NotSupportedException(); }
	}
}
