/*
 * Plain AES cipher whose encryptors and decryptors are CngSymmetricTransform objects built from
 * the given key and IV plus the current mode, padding and feedback size. It defaults to a 256-bit
 * key, a 128-bit block, CBC and no padding.
 */
using System.Security.Cryptography;

namespace CloudStorage2 {
	internal sealed class CngAes : CipherBase {
		public CngAes() {
			LegalKeySizesValue = new KeySizes[1] {
				new KeySizes(128, 256, 64),
			};
			LegalBlockSizesValue = new KeySizes[1] {
				new KeySizes(128, 128, 0),
			};
			BlockSizeValue = 128;
			FeedbackSizeValue = 128;
			KeySizeValue = 256;
			ModeValue = CipherMode.CBC;
			PaddingValue = PaddingMode.None;
		}

		public override ICryptoTransform CreateDecryptor(byte[] key, byte[] iv) { return new CngSymmetricTransform(key,iv,false,ModeValue,PaddingValue,FeedbackSize); }
		public override ICryptoTransform CreateEncryptor(byte[] key, byte[] iv) { return new CngSymmetricTransform(key,iv,true,ModeValue,PaddingValue,FeedbackSize); }
		/// <summary>
		/// The IV is one block, so 128 / 8 gives 16 random bytes.
		/// </summary>
		public override void GenerateIV() { SetIV(CryptoHelpers.GenerateRandomBytes(BlockSizeValue / 8)); }
		public override void GenerateKey() { SetKey(CryptoHelpers.GenerateRandomBytes(KeySizeValue / 8)); }
	}
}
