/*
 * Describes single DES with a 64-bit key and a 64-bit block and hands out encryptor and decryptor
 * transforms for it. Transform creation is blocked unless CryptoBase.AllowWeakAlgorithms is set.
 * Keys pass through CheckKeyStrength before they are stored.
 */
namespace CloudStorage2 {
	using System.Security.Cryptography;


	internal class DesAlgorithm : SymmetricAlgorithmBase
	{

		public DesAlgorithm()
		{
			// KeySizes(64, 64, 0) allows exactly one size, so 64 bits is the only legal key and
			// block length.
			LegalKeySizesValue = new KeySizes[1];
			LegalBlockSizesValue = new KeySizes[1];
		    LegalKeySizesValue[0] = new KeySizes(64, 64, 0);
		    LegalBlockSizesValue[0] = new KeySizes(64, 64, 0);

			BlockSizeValue = 64;
			FeedbackSizeValue = 64;
			KeySizeValue = 64;
			
			// The defaults are CBC with PaddingMode.None. The current ModeValue and PaddingValue
			// are passed to each transform when it is created.
			ModeValue = System.Security.Cryptography.CipherMode.CBC;
			PaddingValue = System.Security.Cryptography.PaddingMode.None;
		}


        public override ICryptoTransform CreateDecryptor(byte[] rgbKey, byte[] rgbIV)
        {
            // The check runs at transform creation, so a DesAlgorithm object can be built and
            // configured while weak algorithms are disallowed, but it cannot encrypt or decrypt.
            if (!CryptoBase.AllowWeakAlgorithms)
            {
                throw new CryptographicException("DES is deprecated.");
            }
            return new DesDecryptor(rgbKey, rgbIV, this.ModeValue, 
                this.PaddingValue, this.FeedbackSizeValue);
        } // !CreateDecryptor
		
		public override ICryptoTransform CreateEncryptor(byte[] rgbKey, byte[] rgbIV)
		{
            if (!CryptoBase.AllowWeakAlgorithms)
            {
                throw new CryptographicException("DES is deprecated.");
            }
            return new DesEncryptor(rgbKey, rgbIV, this.ModeValue, 
                this.PaddingValue, this.FeedbackSizeValue);
		} // !CreateEncryptor


		public override void GenerateKey()
		{
            // 64 / 8 = 8 random bytes. The key goes through SetKey, so generated keys face the
            // same strength check as supplied ones.
            this.SetKey(CryptoUtilities.GenerateRandomBytes(KeySizeValue / 8));
		} // !GenerateKey

		public override void GenerateIV()
		{
			// BlockSizeValue is 64, so the IV is 64 / 8 = 8 random bytes.
			this.SetIV(CryptoUtilities.GenerateRandomBytes(this.BlockSizeValue / 8));
		} // !GenerateIV

		public override void SetKey(byte[] rgbKey)
		{
			// The check runs before base.SetKey, so a rejected key throws and is never stored.
			CheckKeyStrength(rgbKey, 0);
			base.SetKey(rgbKey);
		} // !SetKey
		
		protected static void CheckKeyStrength(byte[] key, int offset) {
            if (CryptoUtilities.MatchOakleyGroup2(key, 0) || CryptoUtilities.MatchOakleyGroup1(key, 0)) {
                throw new CryptographicException("Invalid key: too weak.");
			}
		}

	} // !DesAlgorithm
} // !CloudStorage2
