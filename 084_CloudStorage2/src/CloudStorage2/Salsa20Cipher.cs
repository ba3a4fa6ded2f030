/*
 * Configures the parameters of a stream cipher with 512-bit blocks and hands them to separate
 * encrypting and decrypting transforms. The constructor sets 256-bit keys, 20 rounds and no
 * padding. SetRounds, SetBlockCounterBits and the IV setters adjust state that CreateEncryptor and
 * CreateDecryptor pass, together with counter, into each new transform.
 */
using CloudStorage2;
using System.Security.Cryptography;
namespace CloudStorage2
{
internal sealed class Salsa20Cipher: SymmetricAlgorithmBase
	{
		internal static char[] scratchChars;
		protected ulong counter = 0;
		private int rounds = 0;
		private int blockCounterBits = 1;
		public Salsa20Cipher()
		{
			// Keys of 128 or 256 bits are legal, and the block size is fixed at 512.
			base.LegalKeySizesValue = new System.Security.Cryptography.KeySizes[1]
			{
				new System.Security.Cryptography.KeySizes(128,256,128)
			};
			base.LegalBlockSizesValue = new System.Security.Cryptography.KeySizes[1]
			{
				new System.Security.Cryptography.KeySizes(512,512,0)
			};
			BlockSizeValue = 512;
			FeedbackSizeValue = 512;
			KeySizeValue = 256;
			rounds = 20;
			PaddingValue = System.Security.Cryptography.PaddingMode.None;
		}
		public void SetRounds(int value)
		{
			// Only 8, 12 and 20 are accepted; SetBlockCounterBits has no such check.
			if (value != 8 && value != 12 && value != 20)
			{
				throw new System.Security.Cryptography.CryptographicException("The number of rounds must be 8, 12, or 20.");
			}
			rounds = value;
		}
		public void SetBlockCounterBits(int value)
		{
			blockCounterBits = value;
		}
		public override byte[] IV
		{
			get
			{
				return GetIV();
			}
			set
			{
				SetIV(value);
			}
		}
		public override void SetIV(byte[] value)
		{
			// The IV is cloned when set, but GetIV returns the stored array itself.
			IVValue = (byte[])value.Clone();
		}
		public override byte[] GetIV()
		{
			return IVValue;
		}
		public override void GenerateKey()
		{
			SetKey(CryptoUtilities.GenerateRandomBytes(KeySizeValue / 8));
		}
		public override void GenerateIV()
		{
			// Generates FeedbackSizeValue / 8 bytes, which is 64 by default.
			SetIV(CryptoUtilities.GenerateRandomBytes(FeedbackSizeValue / 8));
		}
		public override System.Security.Cryptography.ICryptoTransform CreateDecryptor(byte[] key, byte[] IV)
		{
			return new DecryptingTransform(key,IV,ModeValue,PaddingValue,counter,rounds,blockCounterBits);
		}
		public override System.Security.Cryptography.ICryptoTransform CreateEncryptor(byte[] key, byte[] IV)
		{
			return new EncryptingTransform(key,IV,ModeValue,PaddingValue,counter,rounds,blockCounterBits);
		}
	}
}
