/*
 * Encrypts by running a stream core over blocks that the AeadEncryptor base gathers: the
 * constructor keys the core once, and each TransformData call hands it the current transformBlock.
 */
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using CloudStorage2;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace CloudStorage2 {
   internal sealed class Encryptor : AeadEncryptor
   {
      // fields
      Salsa20Core core = new Salsa20Core();
      internal Encryptor(byte[] key, byte[] iv, CipherMode mode, PaddingMode padding, ulong nonce, int rounds, int streamOffset) : base(iv, 64, 64, mode, padding, 64)
      {
         // The core is keyed only here, so every later block continues through the same configured
         // core.
         core.SetupCipher(key, iv, nonce, rounds, streamOffset);

         wholeDataMode = true;
         keyLoaded = true;
         canReuse = true;
      }
      // methods
      protected override void TransformData()
      {
         core.Crypt(transformBlock);
      }
   }
}
