using System;
using System.Security.Cryptography;

namespace CloudStorage2
{
    /// <summary>
    /// HMAC (RFC 2104) over one of the library's own hash algorithms. Without a key a random key
    /// of one hash block is made.
    /// </summary>
    internal abstract class HmacAlgorithm : KeyedHashAlgorithm
    {
        private readonly int blockSize;
        private HashAlgorithm inner;
        private HashAlgorithm outer;
        private byte[] innerPad;
        private byte[] outerPad;
        private bool started;

        protected HmacAlgorithm(byte[] key, int blockSize)
        {
            this.blockSize = blockSize;
            inner = CreateHash();
            outer = CreateHash();
            HashSizeValue = inner.HashSize;
            if (key == null)
            {
                key = new byte[blockSize];
                using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
                {
                    rng.GetBytes(key);
                }
            }
            Key = key;
        }

        protected abstract HashAlgorithm CreateHash();

        public override byte[] Key
        {
            get { return (byte[])KeyValue.Clone(); }
            set
            {
                if (started) throw new CryptographicException("The key cannot be changed while hashing.");
                byte[] key = value.Length > blockSize ? CreateHash().ComputeHash(value) : value;
                KeyValue = (byte[])value.Clone();
                innerPad = new byte[blockSize];
                outerPad = new byte[blockSize];
                for (int i = 0; i < blockSize; i++)
                {
                    byte b = i < key.Length ? key[i] : (byte)0;
                    innerPad[i] = (byte)(b ^ 0x36);
                    outerPad[i] = (byte)(b ^ 0x5c);
                }
            }
        }

        public override void Initialize()
        {
            inner.Initialize();
            outer.Initialize();
            started = false;
        }

        protected override void HashCore(byte[] array, int ibStart, int cbSize)
        {
            if (!started)
            {
                inner.TransformBlock(innerPad, 0, blockSize, null, 0);
                started = true;
            }
            inner.TransformBlock(array, ibStart, cbSize, null, 0);
        }

        protected override byte[] HashFinal()
        {
            if (!started)
            {
                inner.TransformBlock(innerPad, 0, blockSize, null, 0);
            }
            inner.TransformFinalBlock(new byte[0], 0, 0);
            byte[] innerHash = inner.Hash;
            outer.TransformBlock(outerPad, 0, blockSize, null, 0);
            outer.TransformFinalBlock(innerHash, 0, innerHash.Length);
            byte[] result = outer.Hash;
            inner.Initialize();
            outer.Initialize();
            started = false;
            return result;
        }
    }

    internal sealed class HmacMd5Algorithm : HmacAlgorithm
    {
        public HmacMd5Algorithm() : this(null) { }
        public HmacMd5Algorithm(byte[] key) : base(key, 64) { }
        protected override HashAlgorithm CreateHash() { return new Md5Digest(); }
    }

    internal sealed class HmacSha1Algorithm : HmacAlgorithm
    {
        public HmacSha1Algorithm() : this(null) { }
        public HmacSha1Algorithm(byte[] key) : base(key, 64) { }
        protected override HashAlgorithm CreateHash() { return new Sha1Hash(); }
    }

    internal sealed class HmacSha224Algorithm : HmacAlgorithm
    {
        public HmacSha224Algorithm() : this(null) { }
        public HmacSha224Algorithm(byte[] key) : base(key, 64) { }
        protected override HashAlgorithm CreateHash() { return new Sha224Hash(); }
    }

    internal sealed class HmacSha256Algorithm : HmacAlgorithm
    {
        public HmacSha256Algorithm() : this(null) { }
        public HmacSha256Algorithm(byte[] key) : base(key, 64) { }
        protected override HashAlgorithm CreateHash() { return new Sha256Hash(); }
    }

    internal sealed class HmacSha384Algorithm : HmacAlgorithm
    {
        public HmacSha384Algorithm() : this(null) { }
        public HmacSha384Algorithm(byte[] key) : base(key, 128) { }
        protected override HashAlgorithm CreateHash() { return new Sha384Hash(); }
    }

    internal sealed class HmacSha512Algorithm : HmacAlgorithm
    {
        public HmacSha512Algorithm() : this(null) { }
        public HmacSha512Algorithm(byte[] key) : base(key, 128) { }
        protected override HashAlgorithm CreateHash() { return new Sha512Hash(); }
    }

    internal sealed class HmacRipemd160Algorithm : HmacAlgorithm
    {
        public HmacRipemd160Algorithm() : this(null) { }
        public HmacRipemd160Algorithm(byte[] key) : base(key, 64) { }
        protected override HashAlgorithm CreateHash() { return new Digest160(); }
    }
}
