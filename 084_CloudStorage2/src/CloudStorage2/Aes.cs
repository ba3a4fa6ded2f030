/*
 * Provides an AES cipher whose default setup is CBC with no padding, and hands out one transform
 * per direction. The XtsMode tag selects AesCmacCtrTransform; every other mode selects
 * AesEncryptTransform or AesDecryptTransform. Those two expand the key into a round-key schedule
 * once, in the constructor. ProcessBlock then runs a single AES block operation on the base
 * class's transformBlock.
 */
using System.Security.Cryptography;

namespace CloudStorage2
{
	internal class AesCbcAlgorithm : CipherBase		// Aes
	{
		/// <summary>
		/// CipherMode has no named member with the value 6 or 7, so these casts serve as extra mode
		/// tags that ModeValue can hold and be compared against.
		/// </summary>
		internal const System.Security.Cryptography.CipherMode CtrMode = (System.Security.Cryptography.CipherMode)6;
		internal const System.Security.Cryptography.CipherMode XtsMode = (System.Security.Cryptography.CipherMode)7;

		public AesCbcAlgorithm()
		{
			// Keys may be 128, 192 or 256 bits (128 to 256 in steps of 64), and the block is fixed
			// at 128 bits.
			LegalKeySizesValue = new KeySizes[1] { new KeySizes(128, 256, 64) };
			LegalBlockSizesValue = new KeySizes[1] { new KeySizes(128, 128, 0) };
			BlockSizeValue = 128;
			FeedbackSizeValue = 128;
			KeySizeValue = 256;
			ModeValue = System.Security.Cryptography.CipherMode.CBC;
			PaddingValue = System.Security.Cryptography.PaddingMode.None;
		}

		public override void GenerateKey()
		{
			SetKey(CryptoHelpers.GenerateRandomBytes(KeySizeValue / 8));
		}

		public override void GenerateIV()
		{
			SetIV(CryptoHelpers.GenerateRandomBytes(BlockSizeValue / 8));
		}

		public override System.Security.Cryptography.ICryptoTransform CreateDecryptor(byte[] key, byte[] iv)
		{
			// This path ignores iv, because that transform derives its tweak from a counter that
			// starts at zero.
			if (ModeValue == XtsMode) {
				return new AesCmacCtrTransform(key, false);
			} else {
				return new AesDecryptTransform(key, iv, ModeValue, PaddingValue, FeedbackSizeValue);
			}
		}

		public override System.Security.Cryptography.ICryptoTransform CreateEncryptor(byte[] key, byte[] iv)
		{
			if (ModeValue == XtsMode) {
				return new AesCmacCtrTransform(key, true);
			} else {
				return new AesEncryptTransform(key, iv, ModeValue, PaddingValue, FeedbackSizeValue);
			}
		}
	}


	internal sealed class AesEncryptTransform : AeadEncryptor
	{
		uint[] roundKeys = new uint[64];
		int rounds = 10;

		internal AesEncryptTransform(byte[] key, byte[] iv, System.Security.Cryptography.CipherMode mode, System.Security.Cryptography.PaddingMode padding, int feedbackSize) : base(iv, 16, 16, mode, padding, feedbackSize)
		{
			// The return value of ExpandKey replaces the default of 10, so rounds follows the key
			// length. Only the first schedule is kept; the second goes into a throwaway array.
			rounds = AesCipher.ExpandKey(key, 0, key.Length, roundKeys, new uint[64]);
			keyLoaded = true;
			canReuse = true;
		}

		protected override void ProcessBlock()
		{
			AesCipher.EncryptBlock(transformBlock, roundKeys, rounds);
		}
	}


	internal sealed class AesDecryptTransform : AeadDecryptor
	{
        uint[] roundKeys = new uint[64];
        int rounds = 10;

		internal AesDecryptTransform(byte[] key, byte[] iv, System.Security.Cryptography.CipherMode mode, System.Security.Cryptography.PaddingMode padding, int feedbackSize) : base(iv, 16, 16, mode, padding, feedbackSize)
		{
			// In CFB, OFB and CTR the block cipher only runs forward, even when decrypting, so the
			// first schedule is kept. For every other mode the second schedule is kept and used
			// with DecryptBlock.
			if (chainMode == System.Security.Cryptography.CipherMode.CFB || chainMode == System.Security.Cryptography.CipherMode.OFB || chainMode == AesCbcAlgorithm.CtrMode) {
				this.rounds = AesCipher.ExpandKey(key, 0, key.Length, roundKeys, new uint[64]);
			} else {
				this.rounds = AesCipher.ExpandKey(key, 0, key.Length, new uint[64], roundKeys);
			}
			keyLoaded = true;
			canReuse = true;
		}

		protected override void ProcessBlock()
		{
			if (chainMode == System.Security.Cryptography.CipherMode.CFB || chainMode == System.Security.Cryptography.CipherMode.OFB || chainMode == AesCbcAlgorithm.CtrMode) {
				AesCipher.EncryptBlock(transformBlock, roundKeys, this.rounds);
			} else {
				AesCipher.DecryptBlock(transformBlock, roundKeys, this.rounds);
			}
		}
	}
}
