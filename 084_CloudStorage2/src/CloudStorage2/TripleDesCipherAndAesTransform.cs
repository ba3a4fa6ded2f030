/*
 * Sets up a symmetric algorithm with 64-bit blocks and 128- or 192-bit keys, defaulting to CBC
 * without padding, whose encryptors and decryptors are AesTransform instances. AesTransform
 * forwards ICryptoTransform calls to the CngTripleDesTransform it creates: TransformBlock passes
 * work as non-final, while TransformFinalBlock sizes the output and marks the call final.
 */
using System;
using System.Security.Cryptography;

namespace CloudStorage2
{
	internal sealed class TripleDesCipher: SymmetricAlgorithmBase{
		public TripleDesCipher() {
			base.LegalKeySizesValue = new KeySizes[]{new KeySizes(128, 192, 64)};
			base.LegalBlockSizesValue = new KeySizes[]{new KeySizes(64, 64, 0)};
			base.KeySizeValue = 192;
			base.BlockSizeValue = 64;
			base.FeedbackSizeValue = 64;
			base.ModeValue = System.Security.Cryptography.CipherMode.CBC;
			base.PaddingValue = System.Security.Cryptography.PaddingMode.None;
		}
		
		public override ICryptoTransform CreateDecryptor(byte[] key, byte[] iv) {
			return new AesTransform(key, iv, false, base.ModeValue, base.PaddingValue, base.FeedbackSize);
		}
		
		public override ICryptoTransform CreateEncryptor(byte[] key, byte[] iv) {
			return new AesTransform(key, iv, true, base.ModeValue, base.PaddingValue, base.FeedbackSize);
		}
		
		/// <summary>
		/// A 16-byte key becomes 24 bytes by repeating its first 8 bytes at the end, giving K1 K2
		/// K1; other lengths pass through unchanged.
		/// </summary>
		public override void SetKey(byte[] key) {
			if(key.Length == 16) {
				byte[] expanded = new byte[24];
				Array.Copy(key, 0, expanded, 0, 16);
				Array.Copy(key, 0, expanded, 16, 8);
				key = expanded;
			}
			base.SetKey(key);
		}
		
		/// <summary>
		/// The IV is one block: 64 / 8 = 8 bytes.
		/// </summary>
		public override void GenerateIV() {
			base.SetIV(CryptoUtilities.GenerateRandomBytes(base.BlockSizeValue / 8));
		}
		
		/// <summary>
		/// Goes through SetKey, so a 16-byte key size would be expanded; the default 192 bits gives
		/// 24 random bytes.
		/// </summary>
		public override void GenerateKey() {
			this.SetKey(CryptoUtilities.GenerateRandomBytes(base.KeySizeValue / 8));
		}

		internal static byte[] ScratchBuffer;
	}

	internal sealed class AesTransform : ICryptoTransform, IDisposable {
		public Int32 InputBlockSize {
			get {
				return 64;
			}
		}

		public Int32 OutputBlockSize {
			get {
				return 64;
			}
		}

		public Boolean CanTransformMultipleBlocks {
			get {
				return true;
			}
		}

		public Boolean CanReuseTransform {
			get {
				return true;
			}
		}

		public AesTransform(byte[] key, byte[] iv, Boolean encrypt, CipherMode mode, PaddingMode padding, int feedbackSize) {
			this.encrypting = encrypt;
			// The direction is fixed here, and both transform methods choose encrypt or decrypt
			// from it.
			this.transform.Initialize(key, iv, encrypt, mode, padding, feedbackSize);
		}
		
		public int TransformBlock(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset) {
			if(this.encrypting) return this.transform.EncryptBlocks(inputBuffer, inputOffset, inputCount, outputBuffer, outputOffset, false);
			return this.transform.DecryptBlocks(inputBuffer, inputOffset, inputCount, outputBuffer, outputOffset, false);
		}
		
		/// <summary>
		/// For unpadded CFB whose length is not a whole number of blocks, input is zero-filled to
		/// the next block, transformed and cut back to inputCount: with a block size of 8, 13 bytes
		/// become 16 and 13 are returned. Otherwise encryption reserves 8 extra bytes for padding,
		/// and the result is trimmed to the count written.
		/// </summary>
		public byte[] TransformFinalBlock(byte[] inputBuffer, int inputOffset, int inputCount) {
			int written = 0;
			byte[] buffer;
			byte[] result;
			if(this.transform.GetCipherMode() == System.Security.Cryptography.CipherMode.CFB && this.transform.GetPaddingMode() == System.Security.Cryptography.PaddingMode.None) {
				int blockSize = this.transform.GetInputBlockSize();
				if(inputCount % blockSize != 0) {
					byte[] padded = new byte[(inputCount / blockSize + 1) * blockSize];
					Array.Copy(inputBuffer, inputOffset, padded, 0, inputCount);
					buffer = new byte[padded.Length];
					if(this.encrypting) {
						written = this.transform.EncryptBlocks(padded, 0, padded.Length, buffer, 0, true);
					}
					else {
						written = this.transform.DecryptBlocks(padded, 0, padded.Length, buffer, 0, true);
					}
					result = new byte[inputCount];
					Array.Copy(buffer, 0, result, 0, inputCount);
					return result;
				}
			}
			if(this.encrypting) {
				buffer = new byte[inputCount + 8];
				written = this.transform.EncryptBlocks(inputBuffer, inputOffset, inputCount, buffer, 0, true);
			}
			else {
				buffer = new byte[inputCount];
				written = this.transform.DecryptBlocks(inputBuffer, inputOffset, inputCount, buffer, 0, true);
			}
			result = new byte[written];
			Array.Copy(buffer, 0, result, 0, written);
			return result;
		}
		
		public void Dispose() {
			this.transform.Dispose();
			GC.SuppressFinalize(this);
		}

		private Boolean encrypting;
		private CngTripleDesTransform transform = new CngTripleDesTransform();
	}
}
