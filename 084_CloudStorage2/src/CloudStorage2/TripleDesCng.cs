/*
 * Defines a symmetric algorithm with 128-bit blocks whose transforms use AesAlgorithm key
 * schedules and block functions. The Create methods return AesCmacCtrTransform for (CipherMode)7.
 * Every other mode gets the block encryptor or decryptor, which pass the IV, a size of 16 twice
 * and the chaining settings to their base classes.
 */
using System.Security.Cryptography;
namespace CloudStorage2 {
	// Default block size is 128 bits.
	// Default key size is 256 bits.
	// Default padding is None.
	internal class TripleDesCng: SymmetricAlgorithmBase {
		public TripleDesCng() {
			// Key sizes step by 64 bits from 128 to 256, so 128, 192 and 256 are legal, and only
			// 128-bit blocks are allowed.
			this.LegalKeySizesValue=new KeySizes[] { new KeySizes(128, 256, 64) };
			this.LegalBlockSizesValue=new KeySizes[] { new KeySizes(128, 128, 0) };
			this.BlockSizeValue=128;
			this.FeedbackSizeValue=128;
			this.KeySizeValue=256;
			this.ModeValue=CipherMode.CBC;
			this.PaddingValue=PaddingMode.None;
		}
		public override void GenerateKey() {
			// With the default 256-bit key this requests 32 random bytes; GenerateIV likewise
			// requests 128/8 = 16.
			this.SetKey(CryptoUtilities.GenerateRandomBytes(KeySizeValue/8));
		}

		public override void GenerateIV() {
			this.SetIV(CryptoUtilities.GenerateRandomBytes(BlockSizeValue/8));
		}

		public override ICryptoTransform CreateDecryptor(byte[] rgbKey, byte[] rgbIV) {
			// This transform is built from the key alone, so rgbIV and padding are ignored; the
			// flag is false here and true in CreateEncryptor.
			if(this.ModeValue==(CipherMode)7) {
				return new AesCmacCtrTransform(rgbKey, false);
			}
			return new BlockCipherDecryptor(rgbKey, rgbIV, this.ModeValue, this.PaddingValue, this.FeedbackSizeValue);
		}
		public override ICryptoTransform CreateEncryptor(byte[] rgbKey, byte[] rgbIV) {
			if(this.ModeValue==(CipherMode)7) {
				return new AesCmacCtrTransform(rgbKey, true);
			}
			return new BlockCipherEncryptor(rgbKey, rgbIV, this.ModeValue, this.PaddingValue, this.FeedbackSizeValue);
		}
	}
	internal sealed class BlockCipherEncryptor : BlockTransformBase {
		private uint[] _schDecrypt = new uint[64];
		private int rounds = 10;
		internal BlockCipherEncryptor(byte[] rgbKey, byte[] rgbIV, CipherMode mode, PaddingMode padding, int FeedbackSize) : base(rgbIV, 16, 16, mode, padding, FeedbackSize) {
			// ExpandKey returns the round count; only its first schedule array is kept.
			this.rounds=AesAlgorithm.ExpandKey(rgbKey, 0, rgbKey.Length, this._schDecrypt, new uint[64]);
			this.isKeyed = true;
			this.isReusable = true;
		}
		protected override void EncryptBlock() {
			AesAlgorithm.EncryptBlock(this.dataBlock, this._schDecrypt, rounds);
		}
	}

	internal sealed class BlockCipherDecryptor : ChainedBlockTransformWide {
		private uint[] _schEncrypt = new uint[64];
		private int rounds = 10;
		internal BlockCipherDecryptor(byte[] rgbKey, byte[] rgbIV, CipherMode mode, PaddingMode padding, int FeedbackSize) : base(rgbIV, 16, 16, mode, padding, FeedbackSize) {
			// In CFB, OFB and (CipherMode)6, decryption runs EncryptBlock, so the first schedule
			// (the one the encryptor keeps) is stored; other modes store the second. DecryptBlock
			// tests the same condition, and the two tests must stay in step.
			if(!(this.cipherChainMode!=CipherMode.CFB&&this.cipherChainMode!=CipherMode.OFB)||this.cipherChainMode==(CipherMode)6) {
				this.rounds=AesAlgorithm.ExpandKey(rgbKey, 0, rgbKey.Length, this._schEncrypt, new uint[64]);
			}
			else {
				this.rounds=AesAlgorithm.ExpandKey(rgbKey, 0, rgbKey.Length, new uint[64], this._schEncrypt);
			}
			this.isKeyed = true;
			this.isReusable = true;
		}
		protected override void DecryptBlock() {
			if(!(this.cipherChainMode!=CipherMode.CFB&&this.cipherChainMode!=CipherMode.OFB)||this.cipherChainMode==(CipherMode)6) {
				AesAlgorithm.EncryptBlock(this.dataBlock, this._schEncrypt, rounds);
			}
			else {
				AesAlgorithm.DecryptBlock(this.dataBlock, this._schEncrypt, rounds);
			}
		}
	}
}
