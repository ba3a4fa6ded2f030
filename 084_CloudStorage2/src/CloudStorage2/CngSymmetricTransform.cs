/*
 * ICryptoTransform wrapper over a CngCipher that sends each call to its Encrypt or Decrypt,
 * passing true only for the final block. Tweak and data-unit length from CngSymmetricAlgorithm
 * reach the cipher through SetInitialTweak and SetFeedbackSize.
 */
using System;
using System.Security.Cryptography;
using CloudStorage2;

namespace CloudStorage2 {
	internal sealed class CngSymmetricTransform : ICryptoTransform {
		private bool encrypting;
		public int InputBlockSize { get { return 128; } }
		public int OutputBlockSize { get { return 128; } }
		public bool CanTransformMultipleBlocks { get { return true; } }
		public bool CanReuseTransform { get { return true; } }
		private CngCipher cipher = new CngCipher();
		public CngSymmetricTransform(byte[] key, byte[] iv, bool encrypt, CipherMode mode, PaddingMode padding, int feedbackSize) {
			encrypting = encrypt;
			cipher.Initialize(key, iv, encrypt, mode, padding, feedbackSize);
		}

		public int TransformBlock(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset) {
			if (encrypting) return cipher.Encrypt(inputBuffer, inputOffset, inputCount, outputBuffer, outputOffset, false);
			else return cipher.Decrypt(inputBuffer, inputOffset, inputCount, outputBuffer, outputOffset, false);
		}

		/// <summary>
		/// With CFB, no padding and an input that is not a whole number of blocks, the input is
		/// zero-filled up to the next block, processed, and cut back to inputCount: with 16-byte
		/// blocks, 20 bytes become 32 and then 20 again. Otherwise encryption reserves 16 extra
		/// bytes of output for padding, and only the bytes actually written are returned.
		/// </summary>
		public byte[] TransformFinalBlock(byte[] inputBuffer, int inputOffset, int inputCount) {
			int written = 0;
			byte[] output, result;
			if (cipher.GetCipherMode() == CipherMode.CFB && cipher.GetPaddingMode() == PaddingMode.None) {
				int blockSize = cipher.GetBlockSize();
				if (inputCount % blockSize != 0) {
					byte[] padded = new byte[(inputCount / blockSize + 1) * blockSize];
					Array.Copy(inputBuffer, inputOffset, padded, 0, inputCount);
					output = new byte[padded.Length];
					if (encrypting) {
						written = cipher.Encrypt(padded, 0, padded.Length, output, 0, true);
					}
					else {
						written = cipher.Decrypt(padded, 0, padded.Length, output, 0, true);
					}
					result = new byte[inputCount];
					Array.Copy(output, 0, result, 0, inputCount);
					return result;
				}
			}
			if (encrypting) {
				output = new byte[inputCount + 16];
				written = cipher.Encrypt(inputBuffer, inputOffset, inputCount, output, 0, true);
			}
			else {
				output = new byte[inputCount];
				written = cipher.Decrypt(inputBuffer, inputOffset, inputCount, output, 0, true);
			}
			result = new byte[written];
			Array.Copy(output, 0, result, 0, written);
			return result;
		}

		public void SetFeedbackSize(int length) { cipher.SetMessageBlockLength(length); }
		public void SetInitialTweak(long tweak) { cipher.SetStreamPosition(tweak); }
		public void Dispose() { cipher.Close(); GC.SuppressFinalize(this); }
	}
}
