using System;
using System.Security.Cryptography;

namespace CloudStorage2
{
	/// <summary>
	/// Decrypting transform of the managed ciphers: the subclass transforms one block in place in
	/// ProcessBlock (decrypts for ECB and CBC, encrypts for the stream modes) and this class
	/// applies the chaining mode and removes the padding. With wholeDataMode set the subclass works on the
	/// whole data itself (stream ciphers, AEAD).
	/// </summary>
	internal abstract class AeadDecryptor : ICryptoTransform
	{
		/// <summary>The block the subclass transforms in place in ProcessBlock (or all of the data when wholeDataMode is set).</summary>
		protected internal byte[] transformBlock;
		/// <summary>The same buffer under its other name.</summary>
		protected internal byte[] blockBuffer { get { return transformBlock; } set { transformBlock = value; } }
		/// <summary>Set by subclasses once they are keyed.</summary>
		protected internal bool keyLoaded;
		protected internal bool isInitialized { get { return keyLoaded; } set { keyLoaded = value; } }
		/// <summary>The transform can be used again after the final block.</summary>
		protected internal bool canReuse;
		/// <summary>The subclass transforms whole data itself (stream ciphers, AEAD modes): no chaining, no padding.</summary>
		protected internal bool wholeDataMode;
		/// <summary>The chaining mode.</summary>
		protected internal CipherMode chainMode;

		private readonly PaddingMode padding;
		private readonly int inputBlockSize;
		private readonly int outputBlockSize;
		private readonly int blockSize;
		private readonly byte[] initialVector;
		private byte[] chain;
		private byte[] keystream;
		private int keystreamUsed;
		private int produced;

		protected AeadDecryptor(byte[] iv, int inputBlockSize, int outputBlockSize, CipherMode mode, PaddingMode padding, int feedbackSize)
		{
			this.inputBlockSize = inputBlockSize;
			this.outputBlockSize = outputBlockSize;
			this.blockSize = inputBlockSize;
			this.chainMode = mode;
			this.padding = padding;
			initialVector = new byte[blockSize];
			if (iv != null) Buffer.BlockCopy(iv, 0, initialVector, 0, Math.Min(iv.Length, blockSize));
			Restart();
		}

		private void Restart()
		{
			chain = (byte[])initialVector.Clone();
			keystream = null;
			keystreamUsed = 0;
		}

		public int InputBlockSize { get { return inputBlockSize; } }
		public int OutputBlockSize { get { return outputBlockSize; } }
		public bool CanTransformMultipleBlocks { get { return true; } }
		public bool CanReuseTransform { get { return canReuse; } }

		/// <summary>Transforms transformBlock in place: one block, or all of the data when wholeDataMode is set.</summary>
		protected virtual void ProcessBlock()
		{
		}

		/// <summary>Transforms transformBlock in place, for subclasses of the other naming.</summary>
		protected virtual void TransformData()
		{
		}

		/// <summary>Writes any output that the subclass holds back.</summary>
		protected virtual void FlushBlock()
		{
		}

		/// <summary>Takes input when wholeDataMode is set: by default the data is transformed whole and written out.</summary>
		protected virtual void AccumulateBlock(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset)
		{
			transformBlock = new byte[inputCount];
			Buffer.BlockCopy(inputBuffer, inputOffset, transformBlock, 0, inputCount);
			ProcessBlock();
			TransformData();
			Buffer.BlockCopy(transformBlock, 0, outputBuffer, outputOffset, transformBlock.Length);
			produced = transformBlock.Length;
		}

		private void RunBlock(byte[] block)
		{
			transformBlock = block;
			ProcessBlock();
			TransformData();
		}

		private bool IsStreamMode { get { return chainMode == CipherMode.CFB || chainMode == CipherMode.OFB || chainMode == AesCbcAlgorithm.CtrMode; } }

		/// <summary>The next keystream byte of CFB, OFB or CTR.</summary>
		private byte NextKey()
		{
			if (keystream == null || keystreamUsed == blockSize)
			{
				byte[] block = (byte[])chain.Clone();
				RunBlock(block);
				keystream = transformBlock;
				keystreamUsed = 0;
				if (chainMode == CipherMode.OFB) chain = (byte[])keystream.Clone();
				if (chainMode == AesCbcAlgorithm.CtrMode)
				{
					for (int i = blockSize - 1; i >= 0; i--)
					{
						if (++chain[i] != 0) break;
					}
				}
			}
			return keystream[keystreamUsed++];
		}

		public int TransformBlock(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset)
		{
			if (wholeDataMode)
			{
				produced = 0;
				AccumulateBlock(inputBuffer, inputOffset, inputCount, outputBuffer, outputOffset);
				return produced;
			}
			return Blocks(inputBuffer, inputOffset, inputCount, outputBuffer, outputOffset, false);
		}

		public virtual byte[] TransformFinalBlock(byte[] inputBuffer, int inputOffset, int inputCount)
		{
			if (wholeDataMode)
			{
				byte[] all = new byte[inputCount];
				Buffer.BlockCopy(inputBuffer, inputOffset, all, 0, inputCount);
				RunBlock(all);
				FlushBlock();
				byte[] output = transformBlock;
				if (canReuse) Restart();
				return output;
			}
			byte[] result = Final(inputBuffer, inputOffset, inputCount);
			if (canReuse) Restart();
			return result;
		}

		public void Dispose()
		{
			Restart();
		}

		private byte[] heldBack;

		/// <summary>Sets the nonce, associated data, expected tag and tag size of an AEAD mode.</summary>
		public virtual void SetAuthData(byte[] nonce, byte[] associatedData, byte[] tag, int tagBits)
		{
		}

		public void ApplyAuthData(byte[] nonce, byte[] associatedData, byte[] tag, int tagBits)
		{
			SetAuthData(nonce, associatedData, tag, tagBits);
		}

		/// <summary>Starts an AEAD message with the nonce, cipher text, tag and tag size.</summary>
		public virtual void ProcessBlock(byte[] iv, byte[] cipherText, byte[] cipherTag, int tagSize)
		{
			SetAuthData(iv, null, cipherTag, tagSize);
		}

		private bool HoldsBack { get { return !IsStreamMode && padding != PaddingMode.None && padding != PaddingMode.Zeros; } }

		private int Blocks(byte[] input, int offset, int count, byte[] output, int outputOffset, bool final)
		{
			if (IsStreamMode)
			{
				for (int i = 0; i < count; i++)
				{
					byte c = input[offset + i];
					byte p = (byte)(c ^ NextKey());
					output[outputOffset + i] = p;
					if (chainMode == CipherMode.CFB)
					{
						chain[keystreamUsed - 1] = c;
					}
				}
				return count;
			}
			// With padding the last block is kept back until the final call, since it may hold the padding.
			byte[] data = input;
			int start = offset;
			int length = count;
			if (heldBack != null)
			{
				data = new byte[heldBack.Length + count];
				Buffer.BlockCopy(heldBack, 0, data, 0, heldBack.Length);
				Buffer.BlockCopy(input, offset, data, heldBack.Length, count);
				start = 0;
				length = data.Length;
				heldBack = null;
			}
			int usable = length - length % blockSize;
			if (!final && HoldsBack && usable > 0 && usable == length) usable -= blockSize;
			if (!final && usable < length)
			{
				heldBack = new byte[length - usable];
				Buffer.BlockCopy(data, start + usable, heldBack, 0, heldBack.Length);
			}
			int written = 0;
			for (int i = 0; i < usable; i += blockSize)
			{
				byte[] block = new byte[blockSize];
				Buffer.BlockCopy(data, start + i, block, 0, blockSize);
				byte[] cipher = (byte[])block.Clone();
				RunBlock(block);
				if (chainMode == CipherMode.CBC)
				{
					for (int k = 0; k < blockSize; k++) transformBlock[k] ^= chain[k];
					chain = cipher;
				}
				Buffer.BlockCopy(transformBlock, 0, output, outputOffset + written, blockSize);
				written += blockSize;
			}
			return written;
		}

		private byte[] Final(byte[] input, int offset, int count)
		{
			int total = count + (heldBack == null ? 0 : heldBack.Length);
			if (!IsStreamMode && total % blockSize != 0) throw new CryptographicException("The input data is not a complete block.");
			byte[] output = new byte[total];
			int n = Blocks(input, offset, count, output, 0, true);
			if (IsStreamMode || padding == PaddingMode.None || n == 0) return Trim(output, n);
			if (padding == PaddingMode.Zeros) return Trim(output, n);
			int pad = output[n - 1];
			if (pad < 1 || pad > blockSize || pad > n) throw new CryptographicException("Padding is invalid and cannot be removed.");
			if (padding == PaddingMode.PKCS7)
			{
				for (int i = n - pad; i < n; i++) if (output[i] != pad) throw new CryptographicException("Padding is invalid and cannot be removed.");
			}
			return Trim(output, n - pad);
		}

		private static byte[] Trim(byte[] data, int length)
		{
			if (data.Length == length) return data;
			byte[] r = new byte[length];
			Buffer.BlockCopy(data, 0, r, 0, length);
			return r;
		}
	}
}
