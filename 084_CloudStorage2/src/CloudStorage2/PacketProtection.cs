/*
 * Holds QUIC packet protection for one direction at one encryption level. That is the traffic
 * secret plus the AEAD key, IV and header protection key, each expanded from the secret with its
 * own label. CreateProtection builds the header protection cipher and the AEAD for AES-GCM or
 * ChaCha20-Poly1305. ComputeHeaderMask turns a ciphertext sample into a header mask.
 * EncryptWithAad and DecryptWithAad run the AEAD. DeriveNextKeys makes the next key phase from the
 * current secret and keeps header protection unchanged.
 */
namespace CloudStorage2
{
  internal sealed class PacketProtection
   {
      public byte[]  Secret     = CryptoBase.EmptyBytes;
      public byte[]  Key     = CryptoBase.EmptyBytes;
      public byte[]  Iv     = CryptoBase.EmptyBytes;
      public byte[]  HeaderProtectionKey     = CryptoBase.EmptyBytes;
      /// <summary>
      /// Set per level through TlsHandshake.SetPacketNumberForLevel, and -1 until then.
      /// </summary>
      public long PacketNumber        = -1;

      private System.Security.Cryptography.ICryptoTransform headerProtector      = null;
      private CipherSuite aead    = null;

      private PacketProtection(){}

      public byte[] ComputeHeaderMask(byte[] sample)
      {
         // 4867 is the id CreateChaCha20Suite uses. The AES suites skip this block and encrypt the
         // sample directly.
         if (aead.GetSuiteId() == 4867)
         {
            if (CryptoBase.UseFipsCompliantApi)
               throw new CryptoException("ChaCha is not supported in FIPS compliance mode.");

            // The sample's first 4 bytes become the ChaCha20 counter and the next 12 the nonce.
            // Encrypting five zero bytes then gives a five-byte mask.
            long counter = ByteArrayHelper.ReadNumber(sample, 0, 4, true);
            byte[] nonce = ByteArrayHelper.CopyBytes(sample, 4, 12);

            ((ChaCha20Cipher2)(object) headerProtector).InitializeCipher(HeaderProtectionKey, nonce, counter);
            sample = new byte[5];
         }

         return headerProtector.TransformFinalBlock( sample, 0, sample.Length );
      }

      public byte[] DecryptWithAad(byte[] payload, byte[] associatedData, byte[] nonce, byte[] tag)
      {
         // The nonce, associated data and tag are loaded into the shared AEAD before each
         // operation. Encryption passes no tag.
         aead.UpdateAeadState( nonce, associatedData, tag );
         return aead.DecryptBlock( payload );
      }

      public byte[] EncryptWithAad(byte[] payload, byte[] associatedData, byte[] nonce)
      {
         aead.UpdateAeadState( nonce, associatedData, null );
         return aead.EncryptBlock( payload );
      }

      public static PacketProtection CreateProtection(byte[] secret, CipherSuite suite)
      {
         PacketProtection protection = new PacketProtection();

         // A null suite selects the initial-key defaults: a 16-byte key, hash id 3, a 12-byte IV
         // and suite 4865, the id CreateAes128Suite uses.
         int keyLength = suite == null ? 16 : suite.GetKeyLength();
         int hashId = suite == null ? 3  : suite.GetMacId();
         int ivLength = suite == null ? 12 : suite.GetExplicitNonceLength();

         protection.Secret      = secret;
         protection.Key      = PacketProtection.DeriveSecret( hashId, secret, "quic key", keyLength );
         protection.Iv      = PacketProtection.DeriveSecret( hashId, secret, "quic iv", ivLength );
         protection.HeaderProtectionKey      = PacketProtection.DeriveSecret( hashId, secret, "quic hp", keyLength );

         int suiteId = suite == null ? 4865 : suite.GetSuiteId();

         if ((suiteId == 4865) || (suiteId == 4866))
         {
            System.Security.Cryptography.SymmetricAlgorithm aes = CryptoUtilities.CreateSymmetricAlgorithm("AES");
            // For the AES suites, header protection encrypts the sample as one ECB block under the
            // header protection key.
            aes.Mode = System.Security.Cryptography.CipherMode.ECB;
            aes.KeySize = keyLength*8;
            aes.Key = protection.HeaderProtectionKey;
            protection.headerProtector = aes.CreateEncryptor();

            // A 16-byte key selects the AES-128 suite; any other length selects AES-256.
            protection.aead = (keyLength == 16) ? PacketProtection.CreateAes128Suite() : PacketProtection.CreateAes256Suite();
            protection.aead.InitializeCipher( protection.Key, CryptoBase.EmptyBytes );
            return protection;
         }
         else
         if (suiteId == 4867)
         {
            System.Security.Cryptography.SymmetricAlgorithm chacha = CryptoUtilities.CreateSymmetricAlgorithm("chacha20");
            chacha.KeySize = keyLength*8;
            chacha.Key = protection.HeaderProtectionKey;
            protection.headerProtector = chacha.CreateEncryptor();

            protection.aead = PacketProtection.CreateChaCha20Suite();
            protection.aead.InitializeCipher( protection.Key, CryptoBase.EmptyBytes );
            return protection;
         }

         // Reached only for a non-null suite whose id is none of the three handled.
         throw new CryptoException(202,  "Unsupported cipher: " + suite.GetSuiteName());
      }

      public static PacketProtection DeriveNextKeys(PacketProtection current)
      {
         // The next secret has the current secret's length and reuses the current suite, so key
         // and IV sizes stay the same.
         byte[] nextSecret = PacketProtection.DeriveSecret( current.aead.GetMacId(), current.Secret, "quic ku", current.Secret.Length );
         PacketProtection next = PacketProtection.CreateProtection( nextSecret, current.aead );

         // Header protection does not change on a key update, so the old key and transformer
         // replace the freshly derived ones.
         next.HeaderProtectionKey   = ByteArrayHelper.CloneBytes( current.HeaderProtectionKey );
         next.headerProtector = current.headerProtector;

         return next;
      }

      public static byte[] DeriveSecret(int hashId, byte[] secret, string label, int length)
      {
         // Expands the secret under the label to length bytes, using the hash picked by hashId and
         // an empty context.
         return CipherSuite.ComputePrf( hashId, secret, ByteArrayHelper.Latin1Bytes(label), CryptoBase.EmptyBytes, length, TlsUtilities.EmptyLabel );
      }

      public static CipherSuite CreateAes128Suite()
      {
         CipherSuite suite = new CipherSuite("TLS_AES_128_GCM_SHA256",  4865,  0, 3, "AES-GCM", 128, 1, 0, 0x0304);
         suite.Initialize( true );
         return suite;
      }

      public static CipherSuite CreateAes256Suite()
      {
         CipherSuite suite = new CipherSuite("TLS_AES_256_GCM_SHA384",  4866,  0, 4, "AES-GCM", 256, 1, 0, 0x0304);
         suite.Initialize( true );
         return suite;
      }

      public static CipherSuite CreateChaCha20Suite()
      {
         CipherSuite suite = new CipherSuite("TLS_CHACHA20_POLY1305_SHA256 ",  4867,  0, 3, "CHACHA20-POLY1305", 256, 1, 0, 0x0304);
         suite.Initialize( false );
         return suite;
      }
   } // PacketProtection
}
