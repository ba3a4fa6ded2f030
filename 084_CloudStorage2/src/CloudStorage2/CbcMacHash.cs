using System;
using System.Security.Cryptography;

namespace CloudStorage2
{
	/// <summary>
	/// CBC-MAC over a block cipher (as CCM uses it): the data is chained through the cipher with a
	/// zero IV; the hash is the last cipher block. A last partial block is padded with zeros.
	/// </summary>
	internal sealed class CbcMacHash : HashAlgorithm
	{
		private readonly ICryptoTransform encryptor;
		private readonly int blockSize;
		private byte[] state;
		private readonly byte[] pending;
		private int pendingCount;

		public CbcMacHash(AesCipher cipher, byte[] key)
		{
			cipher.Mode = CipherMode.ECB;
			cipher.Padding = PaddingMode.None;
			blockSize = cipher.GetBlockSize() / 8;
			encryptor = cipher.CreateEncryptor(key, new byte[blockSize]);
			HashSizeValue = blockSize * 8;
			pending = new byte[blockSize];
			Initialize();
		}

		public override void Initialize()
		{
			state = new byte[blockSize];
			pendingCount = 0;
		}

		/// <summary>Adds one byte.</summary>
		public void AddByte(byte value)
		{
			HashCore(new byte[] { value }, 0, 1);
		}

		public void AddByte(int value)
		{
			AddByte((byte)value);
		}

		protected override void HashCore(byte[] array, int ibStart, int cbSize)
		{
			for (int i = 0; i < cbSize; i++)
			{
				pending[pendingCount++] = array[ibStart + i];
				if (pendingCount == blockSize) Chain();
			}
		}

		private void Chain()
		{
			for (int i = 0; i < blockSize; i++) pending[i] ^= state[i];
			state = encryptor.TransformFinalBlock(pending, 0, blockSize);
			pendingCount = 0;
		}

		protected override byte[] HashFinal()
		{
			if (pendingCount > 0)
			{
				for (int i = pendingCount; i < blockSize; i++) pending[i] = 0;
				Chain();
			}
			return (byte[])state.Clone();
		}
	}
}
