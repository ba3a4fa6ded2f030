using System;
using System.Security.Cryptography;

namespace CloudStorage2
{
    /// <summary>CAST5 (CAST-128, RFC 2144) block function; the cipher itself is the BouncyCastle package's.</summary>
    internal sealed class Cast5Function : IBlockFunction
    {
        private readonly Org.BouncyCastle.Crypto.Engines.Cast5Engine encryptor = new Org.BouncyCastle.Crypto.Engines.Cast5Engine();
        private readonly Org.BouncyCastle.Crypto.Engines.Cast5Engine decryptor = new Org.BouncyCastle.Crypto.Engines.Cast5Engine();

        public Cast5Function(byte[] key)
        {
            encryptor.Init(true, new Org.BouncyCastle.Crypto.Parameters.KeyParameter(key));
            decryptor.Init(false, new Org.BouncyCastle.Crypto.Parameters.KeyParameter(key));
        }

        public int BlockBytes { get { return 8; } }
        public void Encrypt(byte[] block) { encryptor.ProcessBlock(block, 0, block, 0); }
        public void Decrypt(byte[] block) { decryptor.ProcessBlock(block, 0, block, 0); }
    }

    internal sealed class Cast5Engine : BlockCipherEngine
    {
        public Cast5Engine() : base(64, new KeySizes(40, 128, 8), 128) { }
        protected override IBlockFunction CreateFunction(byte[] key) { return new Cast5Function(key); }
    }

    internal sealed class Cast5Algorithm : BlockCipherAlgorithm
    {
        public Cast5Algorithm() : base(64, new KeySizes(40, 128, 8), 128) { }
        protected override IBlockFunction CreateFunction(byte[] key) { return new Cast5Function(key); }
    }
}
