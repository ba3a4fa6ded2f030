using System.Security.Cryptography;

namespace CloudStorage2
{
    /// <summary>
    /// The Salsa20 transform of SymmetricStreamCipher for decryption: the same keystream XOR as
    /// Encryptor, over the whole data.
    /// </summary>
    internal sealed class Decryptor : AeadDecryptor
    {
        private readonly Salsa20Core core = new Salsa20Core();

        internal Decryptor(byte[] key, byte[] iv, CipherMode mode, PaddingMode padding, ulong nonce, int rounds, int streamOffset) : base(iv, 64, 64, mode, padding, 64)
        {
            core.SetupCipher(key, iv, nonce, rounds, streamOffset);
            wholeDataMode = true;
            keyLoaded = true;
            canReuse = true;
        }

        protected override void TransformData()
        {
            core.Crypt(transformBlock);
        }
    }
}
