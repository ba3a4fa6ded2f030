using System;
using System.Security.Cryptography;

namespace CloudStorage2
{
	/// <summary>
	/// Encrypting transform of the managed ciphers: the subclass encrypts one block in place in
	/// ProcessBlock and this class applies the chaining mode (ECB, CBC, CFB, OFB, CTR) and the
	/// padding. With wholeDataMode set the subclass works on the whole data itself (stream ciphers, AEAD).
	/// </summary>
	internal abstract class AeadEncryptor : ICryptoTransform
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

		protected AeadEncryptor(byte[] iv, int inputBlockSize, int outputBlockSize, CipherMode mode, PaddingMode padding, int feedbackSize)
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

		/// <summary>Sets the nonce, associated data and tag size of an AEAD mode.</summary>
		public virtual void SetAuthData(byte[] nonce, byte[] associatedData, int tagBits)
		{
		}

		public void ApplyAuthData(byte[] nonce, byte[] associatedData, int tagBits)
		{
			SetAuthData(nonce, associatedData, tagBits);
		}

		/// <summary>Starts an AEAD message with the nonce, associated data and tag size.</summary>
		public virtual void ProcessBlock(byte[] iv, byte[] associatedData, int tagSize)
		{
			SetAuthData(iv, associatedData, tagSize);
		}

		private int Blocks(byte[] input, int offset, int count, byte[] output, int outputOffset, bool final)
		{
			if (IsStreamMode)
			{
				for (int i = 0; i < count; i++)
				{
					byte p = input[offset + i];
					byte c = (byte)(p ^ NextKey());
					output[outputOffset + i] = c;
					if (chainMode == CipherMode.CFB)
					{
						chain[keystreamUsed - 1] = c;
					}
				}
				return count;
			}
			int written = 0;
			for (int i = 0; i + blockSize <= count; i += blockSize)
			{
				byte[] block = new byte[blockSize];
				Buffer.BlockCopy(input, offset + i, block, 0, blockSize);
				if (chainMode == CipherMode.CBC)
				{
					for (int k = 0; k < blockSize; k++) block[k] ^= chain[k];
				}
				RunBlock(block);
				if (chainMode == CipherMode.CBC) chain = (byte[])transformBlock.Clone();
				Buffer.BlockCopy(transformBlock, 0, output, outputOffset + written, blockSize);
				written += blockSize;
			}
			return written;
		}

		private byte[] Final(byte[] input, int offset, int count)
		{
			if (IsStreamMode)
			{
				byte[] output = new byte[count];
				Blocks(input, offset, count, output, 0, true);
				return output;
			}
			int full = count - count % blockSize;
			int rest = count - full;
			byte[] padded;
			if (padding == PaddingMode.None || padding == PaddingMode.Zeros && rest == 0)
			{
				if (rest != 0 && padding == PaddingMode.None) throw new CryptographicException("The input data is not a complete block.");
				padded = new byte[count];
				Buffer.BlockCopy(input, offset, padded, 0, count);
			}
			else
			{
				int pad = blockSize - rest;
				if (padding == PaddingMode.Zeros) pad = rest == 0 ? 0 : pad;
				padded = new byte[count + pad];
				Buffer.BlockCopy(input, offset, padded, 0, count);
				for (int i = count; i < padded.Length; i++)
				{
					if (padding == PaddingMode.PKCS7) padded[i] = (byte)pad;
					else if (padding == PaddingMode.ANSIX923) padded[i] = i == padded.Length - 1 ? (byte)pad : (byte)0;
					else if (padding == PaddingMode.ISO10126) padded[i] = i == padded.Length - 1 ? (byte)pad : (byte)new Random().Next(256);
				}
			}
			byte[] result = new byte[padded.Length];
			Blocks(padded, 0, padded.Length, result, 0, true);
			return result;
		}
	}
}
