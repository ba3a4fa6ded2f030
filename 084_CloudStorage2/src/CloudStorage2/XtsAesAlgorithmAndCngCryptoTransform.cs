/*
 * Provides a CipherBase algorithm with 64-bit blocks and 128- or 192-bit keys, and the
 * ICryptoTransform it hands out. CreateEncryptor and CreateDecryptor pass the current mode,
 * padding and feedback size to a CngCryptoTransform. That transform initializes a
 * TripleDesTransform and forwards block calls to it. Only the final call is marked final, where
 * unpadded CFB tails and output sizing are handled.
 */
using System;
using System.Security.Cryptography;

namespace CloudStorage2 {
	/// <summary>
	/// Symmetric algorithm with 64-bit blocks and 128- or 192-bit keys.
	/// </summary>
	internal sealed class XtsAesAlgorithm : CipherBase {
		public XtsAesAlgorithm() {
			// Step 64 from 128 to 192 allows exactly two key sizes, 128 and 192 bits.
			LegalKeySizesValue = new KeySizes[] {new KeySizes(128, 192, 64)};
			LegalBlockSizesValue = new KeySizes[] {new KeySizes(64, 64, 0)};

			KeySizeValue = 192;
			BlockSizeValue = 64;
			FeedbackSizeValue = 64;
			ModeValue = CipherMode.CBC;
			PaddingValue = PaddingMode.None;
		}

		public override ICryptoTransform CreateDecryptor(byte[] rgbKey, byte[] rgbIV) {
			return new CngCryptoTransform(rgbKey, rgbIV, false, ModeValue, PaddingValue, FeedbackSize);
		}

		public override ICryptoTransform CreateEncryptor(byte[] rgbKey, byte[] rgbIV) {
			return new CngCryptoTransform(rgbKey, rgbIV, true, ModeValue, PaddingValue, FeedbackSize);
		}

		public override void GenerateIV() {
			SetIV(CryptoHelpers.GenerateRandomBytes(BlockSizeValue / 8));
		}

		public override void GenerateKey() {
			SetKey(CryptoHelpers.GenerateRandomBytes(KeySizeValue / 8));
		}

		/// <summary>
		/// A 16-byte key is expanded to 24 bytes by appending its own first 8 bytes, so bytes 16 to
		/// 23 repeat bytes 0 to 7. Other lengths go to the base class unchanged.
		/// </summary>
		public override void SetKey(byte[] value) {
			if (value.Length == 16) {
				byte[] key2 = new byte[24];
				Array.Copy(value, 0, key2, 0, 16);
				Array.Copy(value, 0, key2, 16, 8);
				value = key2;
			}
			base.SetKey(value);
		}
	}

	/// <summary>
	/// Implements an ICryptoTransform on top of a TripleDesTransform.
	/// </summary>
	internal sealed class CngCryptoTransform : ICryptoTransform, IDisposable {
		private TripleDesTransform m_wc = new TripleDesTransform();
		private bool m_encrypt = false;

		public int InputBlockSize {
			get {
				return 64;
			}
		}
		
		public int OutputBlockSize {
			get {
				return 64;
			}
		}
		
		public bool CanTransformMultipleBlocks {
			get {
				return true;
			}
		}
		
		public bool CanReuseTransform {
			get {
				return true;
			}
		}
		
		public CngCryptoTransform(byte[] key, byte[] iv, bool encrypt, CipherMode mode, PaddingMode padding, int feedback) {
			m_encrypt = encrypt;
			m_wc.Initialize(key, iv, encrypt, mode, padding, feedback);
		}
		
		/// <summary>
		/// Intermediate blocks are always passed with final set to false.
		/// </summary>
		public int TransformBlock(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset) {
			if (m_encrypt) return m_wc.EncryptBlocks(inputBuffer, inputOffset, inputCount, outputBuffer, outputOffset, false);
			return m_wc.DecryptBlocks(inputBuffer, inputOffset, inputCount, outputBuffer, outputOffset, false);
		}
		
		public byte[] TransformFinalBlock(byte[] inputBuffer, int inputOffset, int inputCount) {
			int bytesTransferred = 0;
			byte[] outputBuffer, retval;
			
			// An unpadded CFB tail that is not a whole block is zero-filled up to the next block
			// boundary, processed, and cut back to inputCount. With a block size of 8, 13 bytes
			// would be processed as 16 and 13 returned.
			if (m_wc.GetCipherMode() == CipherMode.CFB && m_wc.GetPaddingMode() == PaddingMode.None) {
				int block_size = m_wc.GetBlockSize();
				
				if (inputCount % block_size != 0) {
					byte[] padded_in = new byte[((inputCount / block_size) + 1) * block_size];
					Array.Copy(inputBuffer, inputOffset, padded_in, 0, inputCount);
					
					outputBuffer = new byte[padded_in.Length];
					
					if (m_encrypt) {
						bytesTransferred = m_wc.EncryptBlocks(padded_in, 0, padded_in.Length, outputBuffer, 0, true);
					} else {
						bytesTransferred = m_wc.DecryptBlocks(padded_in, 0, padded_in.Length, outputBuffer, 0, true);
					}
					
					retval = new byte[inputCount];
					Array.Copy(outputBuffer, 0, retval, 0, inputCount);
					
					return retval;
				}
			}
			
			if (m_encrypt) {
				// Encryption leaves 8 extra bytes for a padding block. The result is then trimmed
				// to the count the transform reports.
				outputBuffer = new byte[inputCount + 8];
				bytesTransferred = m_wc.EncryptBlocks(inputBuffer, inputOffset, inputCount, outputBuffer, 0, true);
			} else {
				outputBuffer = new byte[inputCount];
				bytesTransferred = m_wc.DecryptBlocks(inputBuffer, inputOffset, inputCount, outputBuffer, 0, true);
			}
			
			retval = new byte[bytesTransferred];
			Array.Copy(outputBuffer, 0, retval, 0, bytesTransferred);
			
			return retval;
		}
		
		public void Dispose() {
			m_wc.Dispose();
			GC.SuppressFinalize(this);
		}
	}
}
