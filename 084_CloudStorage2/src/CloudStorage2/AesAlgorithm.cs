using System.Security.Cryptography;

namespace CloudStorage2
{
	/// <summary>
	/// AES of the newer generation: key schedule (ExpandKey), block encryption (EncryptBlock) and decryption (DecryptBlock) are
	/// those of AesCipher; its transforms are BlockCipherEncryptor and BlockCipherDecryptor.
	/// </summary>
	internal sealed class AesAlgorithm : SymmetricAlgorithmBase
	{
		public AesAlgorithm()
		{
			LegalKeySizesValue = new KeySizes[] { new KeySizes(128, 256, 64) };
			LegalBlockSizesValue = new KeySizes[] { new KeySizes(128, 128, 0) };
			KeySizeValue = 256;
			BlockSizeValue = 128;
			FeedbackSizeValue = 128;
			ModeValue = CipherMode.CBC;
			PaddingValue = PaddingMode.None;
		}

		public static int ExpandKey(byte[] key, int offset, int length, uint[] encryptKeys, uint[] decryptKeys)
		{
			return AesCipher.ExpandKey(key, offset, length, encryptKeys, decryptKeys);
		}

		public static void EncryptBlock(byte[] block, uint[] keys, int rounds) { AesCipher.EncryptBlock(block, keys, rounds); }
		public static void DecryptBlock(byte[] block, uint[] keys, int rounds) { AesCipher.DecryptBlock(block, keys, rounds); }

		public override ICryptoTransform CreateEncryptor(byte[] key, byte[] iv)
		{
			return new BlockCipherEncryptor(key, iv, ModeValue, PaddingValue, FeedbackSizeValue);
		}

		public override ICryptoTransform CreateDecryptor(byte[] key, byte[] iv)
		{
			return new BlockCipherDecryptor(key, iv, ModeValue, PaddingValue, FeedbackSizeValue);
		}

		public override void GenerateKey()
		{
			SetKey(CryptoUtilities.GenerateRandomBytes(KeySizeValue / 8));
		}

		public override void GenerateIV()
		{
			SetIV(CryptoUtilities.GenerateRandomBytes(BlockSizeValue / 8));
		}
	}
}
