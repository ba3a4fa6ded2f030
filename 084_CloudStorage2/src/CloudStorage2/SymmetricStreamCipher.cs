/*
 * Configures a stream cipher as a CipherBase algorithm, holding key size, IV, round count and
 * stream offset. Each CreateEncryptor or CreateDecryptor call passes the current values to a new
 * Encryptor or Decryptor, so settings changed later affect only transforms created afterwards.
 */
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using CloudStorage2;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace CloudStorage2 {
   internal sealed class SymmetricStreamCipher : CipherBase
   {
      // fields
      protected ulong Nonce = 0UL;
      int rounds = 0;
      int streamOffset = 1;

      // construction
      public SymmetricStreamCipher()
      {
         // Keys may be 128 or 256 bits (step 128) and blocks exactly 512 bits; the defaults are a
         // 256-bit key, 20 rounds and no padding.
         LegalKeySizesValue = new KeySizes[1];
         LegalKeySizesValue[0] = new KeySizes(128, 256, 128);
         LegalBlockSizesValue = new KeySizes[1];
         LegalBlockSizesValue[0] = new KeySizes(512, 512, 0);
         BlockSizeValue = 512;
         FeedbackSizeValue = 512;
         KeySizeValue = 256;
         rounds = 20;
         PaddingValue = PaddingMode.None;
      }

      // public methods and properties
      public void SetRounds(int b)
      {
         // Only 8, 12 or 20 are accepted; anything else throws and leaves the current count
         // unchanged.
         if (b != 8 && b != 12 && b != 20)
            throw new CryptographicException("The number of rounds must be 8, 12, or 20.");
         rounds = b;
      }
      public void SetStreamOffset(int b)
      {
         streamOffset = b;
      }

      // IV overridden properties
      public override byte[] IV
      {
         get { return GetIV(); }
         set { SetIV(value); }
      }

      public override void SetIV(byte[] b) 
      { 
         // Stores a copy so later edits to the caller's array do not change the IV.
         IVValue = (byte[])b.Clone();
      }
      
      public override byte[] GetIV() 
      { 
         return IVValue; 
      }

      public override void GenerateKey() 
      { 
         SetKey(CryptoHelpers.GenerateRandomBytes(KeySizeValue / 8));
      }
      public override void GenerateIV() 
      { 
         // With the constructor's 512, this draws 512 / 8 = 64 random bytes.
         SetIV(CryptoHelpers.GenerateRandomBytes(FeedbackSizeValue / 8));
      }

      // overridden methods
      public override ICryptoTransform CreateDecryptor(byte[] key, byte[] iv)
      {
         return new Decryptor(key, iv, ModeValue, PaddingValue, Nonce, rounds, streamOffset);
      }

      public override ICryptoTransform CreateEncryptor(byte[] key, byte[] iv)
      {
         return new Encryptor(key, iv, ModeValue, PaddingValue, Nonce, rounds, streamOffset);
      }
   }
}
