using System;
using System.Numerics;
using System.Security.Cryptography;

namespace CloudStorage2
{
    /// <summary>One block cipher with its key schedule: encrypts or decrypts one block in place.</summary>
    internal interface IBlockFunction
    {
        int BlockBytes { get; }
        void Encrypt(byte[] block);
        void Decrypt(byte[] block);
    }

    /// <summary>The chaining and padding of AeadEncryptor around a block function.</summary>
    internal sealed class BlockFunctionEncryptor : AeadEncryptor
    {
        private readonly IBlockFunction function;

        public BlockFunctionEncryptor(IBlockFunction function, byte[] iv, CipherMode mode, PaddingMode padding, int feedbackSize)
            : base(iv, function.BlockBytes, function.BlockBytes, mode, padding, feedbackSize)
        {
            this.function = function;
            keyLoaded = true;
            canReuse = true;
        }

        protected override void ProcessBlock()
        {
            function.Encrypt(transformBlock);
        }
    }

    /// <summary>The decrypting side: the stream modes run the forward cipher.</summary>
    internal sealed class BlockFunctionDecryptor : AeadDecryptor
    {
        private readonly IBlockFunction function;

        public BlockFunctionDecryptor(IBlockFunction function, byte[] iv, CipherMode mode, PaddingMode padding, int feedbackSize)
            : base(iv, function.BlockBytes, function.BlockBytes, mode, padding, feedbackSize)
        {
            this.function = function;
            keyLoaded = true;
            canReuse = true;
        }

        protected override void ProcessBlock()
        {
            if (chainMode == CipherMode.CFB || chainMode == CipherMode.OFB || chainMode == AesCbcAlgorithm.CtrMode) function.Encrypt(transformBlock);
            else function.Decrypt(transformBlock);
        }
    }

    /// <summary>Base of the library's own block ciphers in the older generation's algorithm form.</summary>
    internal abstract class BlockCipherEngine : CipherBase
    {
        protected BlockCipherEngine(int blockBits, KeySizes keySizes, int keyBits)
        {
            LegalBlockSizesValue = new KeySizes[] { new KeySizes(blockBits, blockBits, 0) };
            LegalKeySizesValue = new KeySizes[] { keySizes };
            BlockSizeValue = blockBits;
            FeedbackSizeValue = blockBits;
            KeySizeValue = keyBits;
            ModeValue = CipherMode.CBC;
            PaddingValue = PaddingMode.None;
        }

        protected abstract IBlockFunction CreateFunction(byte[] key);

        public override void GenerateKey() { SetKey(CryptoHelpers.GenerateRandomBytes(KeySizeValue / 8)); }
        public override void GenerateIV() { SetIV(CryptoHelpers.GenerateRandomBytes(BlockSizeValue / 8)); }

        public override ICryptoTransform CreateEncryptor(byte[] key, byte[] iv)
        {
            return new BlockFunctionEncryptor(CreateFunction(key), iv, ModeValue, PaddingValue, FeedbackSizeValue);
        }

        public override ICryptoTransform CreateDecryptor(byte[] key, byte[] iv)
        {
            return new BlockFunctionDecryptor(CreateFunction(key), iv, ModeValue, PaddingValue, FeedbackSizeValue);
        }
    }

    /// <summary>Base of the library's own block ciphers in the newer generation's algorithm form.</summary>
    internal abstract class BlockCipherAlgorithm : SymmetricAlgorithmBase
    {
        protected BlockCipherAlgorithm(int blockBits, KeySizes keySizes, int keyBits)
        {
            LegalBlockSizesValue = new KeySizes[] { new KeySizes(blockBits, blockBits, 0) };
            LegalKeySizesValue = new KeySizes[] { keySizes };
            BlockSizeValue = blockBits;
            FeedbackSizeValue = blockBits;
            KeySizeValue = keyBits;
            ModeValue = CipherMode.CBC;
            PaddingValue = PaddingMode.None;
        }

        protected abstract IBlockFunction CreateFunction(byte[] key);

        public override void GenerateKey() { SetKey(CryptoHelpers.GenerateRandomBytes(KeySizeValue / 8)); }
        public override void GenerateIV() { SetIV(CryptoHelpers.GenerateRandomBytes(BlockSizeValue / 8)); }

        public override ICryptoTransform CreateEncryptor(byte[] key, byte[] iv)
        {
            return new BlockFunctionEncryptor(CreateFunction(key), iv, ModeValue, PaddingValue, FeedbackSizeValue);
        }

        public override ICryptoTransform CreateDecryptor(byte[] key, byte[] iv)
        {
            return new BlockFunctionDecryptor(CreateFunction(key), iv, ModeValue, PaddingValue, FeedbackSizeValue);
        }
    }

    /// <summary>
    /// A cipher that another algorithm object implements (the framework's RC2, Rijndael and Triple
    /// DES, the library's DES): sizes come from it, and each transform is made by a fresh one set
    /// to this object's mode, padding, feedback and block size.
    /// </summary>
    internal abstract class WrappedCipherEngine : CipherBase
    {
        private readonly Func<SymmetricAlgorithm> factory;

        protected WrappedCipherEngine(Func<SymmetricAlgorithm> factory)
        {
            this.factory = factory;
            SymmetricAlgorithm inner = factory();
            LegalBlockSizesValue = inner.LegalBlockSizes;
            LegalKeySizesValue = inner.LegalKeySizes;
            BlockSizeValue = inner.BlockSize;
            FeedbackSizeValue = inner.FeedbackSize;
            KeySizeValue = inner.KeySize;
            ModeValue = CipherMode.CBC;
            PaddingValue = PaddingMode.None;
        }

        public override void GenerateKey() { SetKey(CryptoHelpers.GenerateRandomBytes(KeySizeValue / 8)); }
        public override void GenerateIV() { SetIV(CryptoHelpers.GenerateRandomBytes(BlockSizeValue / 8)); }

        private SymmetricAlgorithm Inner()
        {
            SymmetricAlgorithm inner = factory();
            inner.BlockSize = BlockSizeValue;
            inner.Mode = ModeValue;
            inner.Padding = PaddingValue;
            inner.FeedbackSize = FeedbackSizeValue;
            return inner;
        }

        public override ICryptoTransform CreateEncryptor(byte[] key, byte[] iv) { return Inner().CreateEncryptor(key, iv); }
        public override ICryptoTransform CreateDecryptor(byte[] key, byte[] iv) { return Inner().CreateDecryptor(key, iv); }
    }

    /// <summary>The newer generation's form of WrappedCipherEngine.</summary>
    internal abstract class WrappedCipherAlgorithm : SymmetricAlgorithmBase
    {
        private readonly Func<SymmetricAlgorithm> factory;

        protected WrappedCipherAlgorithm(Func<SymmetricAlgorithm> factory)
        {
            this.factory = factory;
            SymmetricAlgorithm inner = factory();
            LegalBlockSizesValue = inner.LegalBlockSizes;
            LegalKeySizesValue = inner.LegalKeySizes;
            BlockSizeValue = inner.BlockSize;
            FeedbackSizeValue = inner.FeedbackSize;
            KeySizeValue = inner.KeySize;
            ModeValue = CipherMode.CBC;
            PaddingValue = PaddingMode.None;
        }

        public override void GenerateKey() { SetKey(CryptoHelpers.GenerateRandomBytes(KeySizeValue / 8)); }
        public override void GenerateIV() { SetIV(CryptoHelpers.GenerateRandomBytes(BlockSizeValue / 8)); }

        private SymmetricAlgorithm Inner()
        {
            SymmetricAlgorithm inner = factory();
            inner.BlockSize = BlockSizeValue;
            inner.Mode = ModeValue;
            inner.Padding = PaddingValue;
            inner.FeedbackSize = FeedbackSizeValue;
            return inner;
        }

        public override ICryptoTransform CreateEncryptor(byte[] key, byte[] iv) { return Inner().CreateEncryptor(key, iv); }
        public override ICryptoTransform CreateDecryptor(byte[] key, byte[] iv) { return Inner().CreateDecryptor(key, iv); }
    }

    internal static class BigEndian
    {
        public static uint Get(byte[] b, int o) { return (uint)(b[o] << 24 | b[o + 1] << 16 | b[o + 2] << 8 | b[o + 3]); }

        public static void Put(uint v, byte[] b, int o)
        {
            b[o] = (byte)(v >> 24);
            b[o + 1] = (byte)(v >> 16);
            b[o + 2] = (byte)(v >> 8);
            b[o + 3] = (byte)v;
        }
    }

    /// <summary>TEA: 64-bit blocks, 128-bit key, big-endian words, 32 cycles unless set.</summary>
    internal sealed class TeaFunction : IBlockFunction
    {
        private const uint Delta = 0x9E3779B9;
        private readonly uint[] k = new uint[4];
        private readonly int cycles;

        public TeaFunction(byte[] key, int cycles)
        {
            for (int i = 0; i < 4; i++) k[i] = BigEndian.Get(key, 4 * i);
            this.cycles = cycles;
        }

        public int BlockBytes { get { return 8; } }

        public void Encrypt(byte[] b)
        {
            uint v0 = BigEndian.Get(b, 0), v1 = BigEndian.Get(b, 4), sum = 0;
            for (int i = 0; i < cycles; i++)
            {
                sum += Delta;
                v0 += ((v1 << 4) + k[0]) ^ (v1 + sum) ^ ((v1 >> 5) + k[1]);
                v1 += ((v0 << 4) + k[2]) ^ (v0 + sum) ^ ((v0 >> 5) + k[3]);
            }
            BigEndian.Put(v0, b, 0);
            BigEndian.Put(v1, b, 4);
        }

        public void Decrypt(byte[] b)
        {
            uint v0 = BigEndian.Get(b, 0), v1 = BigEndian.Get(b, 4), sum = unchecked(Delta * (uint)cycles);
            for (int i = 0; i < cycles; i++)
            {
                v1 -= ((v0 << 4) + k[2]) ^ (v0 + sum) ^ ((v0 >> 5) + k[3]);
                v0 -= ((v1 << 4) + k[0]) ^ (v1 + sum) ^ ((v1 >> 5) + k[1]);
                sum -= Delta;
            }
            BigEndian.Put(v0, b, 0);
            BigEndian.Put(v1, b, 4);
        }
    }

    /// <summary>
    /// XTEA (variant 0, the default) or the original Block TEA over the block's two words
    /// (variant 1): 64-bit blocks, 128-bit key, big-endian words, 32 cycles unless set.
    /// </summary>
    internal sealed class XteaFunction : IBlockFunction
    {
        private const uint Delta = 0x9E3779B9;
        private readonly uint[] k = new uint[4];
        private readonly int cycles;
        private readonly int variant;

        public XteaFunction(byte[] key, int cycles, int variant)
        {
            for (int i = 0; i < 4; i++) k[i] = BigEndian.Get(key, 4 * i);
            this.cycles = cycles;
            this.variant = variant;
        }

        public int BlockBytes { get { return 8; } }

        public void Encrypt(byte[] b)
        {
            if (variant == 1)
            {
                uint[] v = { BigEndian.Get(b, 0), BigEndian.Get(b, 4) };
                BlockTea.Encrypt(v, k);
                BigEndian.Put(v[0], b, 0);
                BigEndian.Put(v[1], b, 4);
                return;
            }
            uint v0 = BigEndian.Get(b, 0), v1 = BigEndian.Get(b, 4), sum = 0;
            for (int i = 0; i < cycles; i++)
            {
                v0 += (((v1 << 4) ^ (v1 >> 5)) + v1) ^ (sum + k[sum & 3]);
                sum += Delta;
                v1 += (((v0 << 4) ^ (v0 >> 5)) + v0) ^ (sum + k[(sum >> 11) & 3]);
            }
            BigEndian.Put(v0, b, 0);
            BigEndian.Put(v1, b, 4);
        }

        public void Decrypt(byte[] b)
        {
            if (variant == 1)
            {
                uint[] v = { BigEndian.Get(b, 0), BigEndian.Get(b, 4) };
                BlockTea.Decrypt(v, k);
                BigEndian.Put(v[0], b, 0);
                BigEndian.Put(v[1], b, 4);
                return;
            }
            uint v0 = BigEndian.Get(b, 0), v1 = BigEndian.Get(b, 4), sum = unchecked(Delta * (uint)cycles);
            for (int i = 0; i < cycles; i++)
            {
                v1 -= (((v0 << 4) ^ (v0 >> 5)) + v0) ^ (sum + k[(sum >> 11) & 3]);
                sum -= Delta;
                v0 -= (((v1 << 4) ^ (v1 >> 5)) + v1) ^ (sum + k[sum & 3]);
            }
            BigEndian.Put(v0, b, 0);
            BigEndian.Put(v1, b, 4);
        }
    }

    /// <summary>The original Block TEA (1997) over n words.</summary>
    internal static class BlockTea
    {
        private const uint Delta = 0x9E3779B9;

        public static void Encrypt(uint[] v, uint[] k)
        {
            int n = v.Length;
            uint z = v[n - 1], sum = 0;
            for (int q = 6 + 52 / n; q > 0; q--)
            {
                sum += Delta;
                uint e = (sum >> 2) & 3;
                for (int p = 0; p < n; p++)
                {
                    uint y = v[(p + 1) % n];
                    z = v[p] += (z << 4 ^ z >> 5) + (y ^ sum) + k[(p & 3) ^ e];
                }
            }
        }

        public static void Decrypt(uint[] v, uint[] k)
        {
            int n = v.Length;
            int rounds = 6 + 52 / n;
            uint sum = unchecked((uint)rounds * Delta);
            for (; rounds > 0; rounds--)
            {
                uint e = (sum >> 2) & 3;
                for (int p = n - 1; p >= 0; p--)
                {
                    uint z = v[(p + n - 1) % n];
                    uint y = v[(p + 1) % n];
                    v[p] -= (z << 4 ^ z >> 5) + (y ^ sum) + k[(p & 3) ^ e];
                }
                sum -= Delta;
            }
        }
    }

    /// <summary>XXTEA (Corrected Block TEA) over the whole block as big-endian words; 128-bit key.</summary>
    internal sealed class XxteaFunction : IBlockFunction
    {
        private const uint Delta = 0x9E3779B9;
        private readonly uint[] k = new uint[4];
        private readonly int blockBytes;

        public XxteaFunction(byte[] key, int blockBytes)
        {
            for (int i = 0; i < 4; i++) k[i] = BigEndian.Get(key, 4 * i);
            this.blockBytes = blockBytes;
        }

        public int BlockBytes { get { return blockBytes; } }

        private uint Mx(uint sum, uint y, uint z, int p, uint e)
        {
            return ((z >> 5 ^ y << 2) + (y >> 3 ^ z << 4)) ^ ((sum ^ y) + (k[(p & 3) ^ e] ^ z));
        }

        public void Encrypt(byte[] b)
        {
            int n = blockBytes / 4;
            uint[] v = new uint[n];
            for (int i = 0; i < n; i++) v[i] = BigEndian.Get(b, 4 * i);
            uint sum = 0, z = v[n - 1];
            for (int q = 6 + 52 / n; q > 0; q--)
            {
                sum += Delta;
                uint e = (sum >> 2) & 3;
                for (int p = 0; p < n; p++)
                {
                    uint y = v[(p + 1) % n];
                    z = v[p] += Mx(sum, y, z, p, e);
                }
            }
            for (int i = 0; i < n; i++) BigEndian.Put(v[i], b, 4 * i);
        }

        public void Decrypt(byte[] b)
        {
            int n = blockBytes / 4;
            uint[] v = new uint[n];
            for (int i = 0; i < n; i++) v[i] = BigEndian.Get(b, 4 * i);
            int rounds = 6 + 52 / n;
            uint sum = unchecked((uint)rounds * Delta), y = v[0];
            for (; rounds > 0; rounds--)
            {
                uint e = (sum >> 2) & 3;
                for (int p = n - 1; p >= 0; p--)
                {
                    uint z = v[(p + n - 1) % n];
                    y = v[p] -= Mx(sum, y, z, p, e);
                }
                sum -= Delta;
            }
            for (int i = 0; i < n; i++) BigEndian.Put(v[i], b, 4 * i);
        }
    }

    /// <summary>IDEA: 64-bit blocks, 128-bit key, 8.5 rounds.</summary>
    internal sealed class IdeaFunction : IBlockFunction
    {
        private readonly int[] ek = new int[52];
        private readonly int[] dk = new int[52];

        public IdeaFunction(byte[] key)
        {
            for (int i = 0; i < 8; i++) ek[i] = (key[2 * i] << 8) | key[2 * i + 1];
            for (int i = 8; i < 52; i++)
            {
                int a = (i & 7) < 7 ? i - 7 : i - 15;
                int b = (i & 7) < 6 ? i - 6 : i - 14;
                ek[i] = ((ek[a] << 9) | (ek[b] >> 7)) & 0xFFFF;
            }
            int p;
            int q;
            dk[0] = Inverse(ek[48]);
            dk[1] = (0x10000 - ek[49]) & 0xFFFF;
            dk[2] = (0x10000 - ek[50]) & 0xFFFF;
            dk[3] = Inverse(ek[51]);
            dk[4] = ek[46];
            dk[5] = ek[47];
            for (int r = 1; r < 8; r++)
            {
                q = 48 - 6 * r;
                p = 6 * r;
                dk[p] = Inverse(ek[q]);
                dk[p + 1] = (0x10000 - ek[q + 2]) & 0xFFFF;
                dk[p + 2] = (0x10000 - ek[q + 1]) & 0xFFFF;
                dk[p + 3] = Inverse(ek[q + 3]);
                dk[p + 4] = ek[q - 2];
                dk[p + 5] = ek[q - 1];
            }
            dk[48] = Inverse(ek[0]);
            dk[49] = (0x10000 - ek[1]) & 0xFFFF;
            dk[50] = (0x10000 - ek[2]) & 0xFFFF;
            dk[51] = Inverse(ek[3]);
        }

        public int BlockBytes { get { return 8; } }

        private static int Mul(int a, int b)
        {
            if (a == 0) a = 0x10000;
            if (b == 0) b = 0x10000;
            long r = (long)a * b % 0x10001;
            return (int)(r & 0xFFFF);
        }

        private static int Inverse(int x)
        {
            if (x <= 1) return x;
            return (int)BigInteger.ModPow(x, 0x10001 - 2, 0x10001);
        }

        private static void Run(byte[] b, int[] k)
        {
            int x1 = (b[0] << 8) | b[1], x2 = (b[2] << 8) | b[3], x3 = (b[4] << 8) | b[5], x4 = (b[6] << 8) | b[7];
            for (int r = 0; r < 8; r++)
            {
                int o = 6 * r;
                x1 = Mul(x1, k[o]);
                x2 = (x2 + k[o + 1]) & 0xFFFF;
                x3 = (x3 + k[o + 2]) & 0xFFFF;
                x4 = Mul(x4, k[o + 3]);
                int t0 = Mul(x1 ^ x3, k[o + 4]);
                int t1 = Mul((t0 + (x2 ^ x4)) & 0xFFFF, k[o + 5]);
                t0 = (t0 + t1) & 0xFFFF;
                x1 ^= t1;
                x4 ^= t0;
                int t = x2 ^ t0;
                x2 = x3 ^ t1;
                x3 = t;
            }
            int y1 = Mul(x1, k[48]), y2 = (x3 + k[49]) & 0xFFFF, y3 = (x2 + k[50]) & 0xFFFF, y4 = Mul(x4, k[51]);
            b[0] = (byte)(y1 >> 8); b[1] = (byte)y1; b[2] = (byte)(y2 >> 8); b[3] = (byte)y2;
            b[4] = (byte)(y3 >> 8); b[5] = (byte)y3; b[6] = (byte)(y4 >> 8); b[7] = (byte)y4;
        }

        public void Encrypt(byte[] b) { Run(b, ek); }
        public void Decrypt(byte[] b) { Run(b, dk); }
    }

    /// <summary>
    /// Blowfish: 64-bit blocks, keys of 32 to 448 bits. The initial P-array and S-boxes are the
    /// hexadecimal digits of pi's fraction, computed once.
    /// </summary>
    internal sealed class BlowfishFunction : IBlockFunction
    {
        private static uint[] piWords;
        private readonly uint[] p = new uint[18];
        private readonly uint[] s = new uint[1024];

        private static uint[] PiWords()
        {
            if (piWords != null) return piWords;
            const int words = 18 + 1024;
            int bits = words * 32 + 64;
            BigInteger one = BigInteger.One << bits;
            BigInteger pi = 16 * ArcTan(5, one) - 4 * ArcTan(239, one);
            BigInteger fraction = pi - ((pi >> bits) << bits);
            BigInteger digits = fraction >> 64;
            uint[] result = new uint[words];
            for (int i = words - 1; i >= 0; i--)
            {
                result[i] = (uint)(digits & uint.MaxValue);
                digits >>= 32;
            }
            piWords = result;
            return result;
        }

        private static BigInteger ArcTan(int inverse, BigInteger one)
        {
            BigInteger x = one / inverse, sum = x, squared = inverse * inverse;
            for (int n = 3; !x.IsZero; n += 2)
            {
                x /= squared;
                BigInteger term = x / n;
                sum = ((n / 2) & 1) == 1 ? sum - term : sum + term;
            }
            return sum;
        }

        public BlowfishFunction(byte[] key) : this()
        {
            ExpandKey(null, key);
        }

        private BlowfishFunction()
        {
            uint[] pi = PiWords();
            Array.Copy(pi, 0, p, 0, 18);
            Array.Copy(pi, 18, s, 0, 1024);
        }

        /// <summary>The next 4 bytes of data as a big-endian word, going round the data.</summary>
        private static uint StreamWord(byte[] data, ref int position)
        {
            uint word = 0;
            for (int k = 0; k < 4; k++)
            {
                word = (word << 8) | data[position];
                position = (position + 1) % data.Length;
            }
            return word;
        }

        /// <summary>The key schedule; with salt data (eksblowfish) the data is mixed into each step.</summary>
        private void ExpandKey(byte[] data, byte[] key)
        {
            int j = 0;
            for (int i = 0; i < 18; i++) p[i] ^= StreamWord(key, ref j);
            uint l = 0, r = 0;
            j = 0;
            for (int i = 0; i < 18; i += 2)
            {
                if (data != null) { l ^= StreamWord(data, ref j); r ^= StreamWord(data, ref j); }
                Encipher(ref l, ref r);
                p[i] = l;
                p[i + 1] = r;
            }
            for (int i = 0; i < 1024; i += 2)
            {
                if (data != null) { l ^= StreamWord(data, ref j); r ^= StreamWord(data, ref j); }
                Encipher(ref l, ref r);
                s[i] = l;
                s[i + 1] = r;
            }
        }

        /// <summary>
        /// The bcrypt hash of bcrypt_pbkdf (SSH private key files): eksblowfish keyed by the SHA-512 of
        /// the password and of the salt, then "OxychromaticBlowfishSwatDynamite" enciphered 64
        /// times; 32 bytes out, words little-endian.
        /// </summary>
        public static void BcryptHash(byte[] passwordHash, byte[] saltHash, byte[] output)
        {
            BlowfishFunction state = new BlowfishFunction();
            state.ExpandKey(saltHash, passwordHash);
            for (int i = 0; i < 64; i++)
            {
                state.ExpandKey(null, saltHash);
                state.ExpandKey(null, passwordHash);
            }
            byte[] text = System.Text.Encoding.ASCII.GetBytes("OxychromaticBlowfishSwatDynamite");
            uint[] words = new uint[8];
            int position = 0;
            for (int i = 0; i < 8; i++) words[i] = StreamWord(text, ref position);
            for (int round = 0; round < 64; round++)
            {
                for (int i = 0; i < 8; i += 2) state.Encipher(ref words[i], ref words[i + 1]);
            }
            for (int i = 0; i < 8; i++)
            {
                output[4 * i] = (byte)words[i];
                output[4 * i + 1] = (byte)(words[i] >> 8);
                output[4 * i + 2] = (byte)(words[i] >> 16);
                output[4 * i + 3] = (byte)(words[i] >> 24);
            }
        }

        public int BlockBytes { get { return 8; } }

        private uint F(uint x)
        {
            return ((s[x >> 24] + s[256 + ((x >> 16) & 0xFF)]) ^ s[512 + ((x >> 8) & 0xFF)]) + s[768 + (x & 0xFF)];
        }

        private void Encipher(ref uint l, ref uint r)
        {
            for (int i = 0; i < 16; i++)
            {
                l ^= p[i];
                r ^= F(l);
                uint t = l; l = r; r = t;
            }
            uint u = l; l = r; r = u;
            r ^= p[16];
            l ^= p[17];
        }

        private void Decipher(ref uint l, ref uint r)
        {
            for (int i = 17; i > 1; i--)
            {
                l ^= p[i];
                r ^= F(l);
                uint t = l; l = r; r = t;
            }
            uint u = l; l = r; r = u;
            r ^= p[1];
            l ^= p[0];
        }

        public void Encrypt(byte[] b)
        {
            uint l = BigEndian.Get(b, 0), r = BigEndian.Get(b, 4);
            Encipher(ref l, ref r);
            BigEndian.Put(l, b, 0);
            BigEndian.Put(r, b, 4);
        }

        public void Decrypt(byte[] b)
        {
            uint l = BigEndian.Get(b, 0), r = BigEndian.Get(b, 4);
            Decipher(ref l, ref r);
            BigEndian.Put(l, b, 0);
            BigEndian.Put(r, b, 4);
        }
    }

    /// <summary>RC4 (arcfour): a stream cipher; the keystream goes on across calls of one transform.</summary>
    internal sealed class Rc4Transform : AeadEncryptor
    {
        private readonly byte[] state = new byte[256];
        private int x;
        private int y;

        public Rc4Transform(byte[] key) : base(new byte[1], 1, 1, CipherMode.ECB, PaddingMode.None, 8)
        {
            for (int i = 0; i < 256; i++) state[i] = (byte)i;
            for (int i = 0, j = 0; i < 256; i++)
            {
                j = (j + state[i] + key[i % key.Length]) & 0xFF;
                byte t = state[i]; state[i] = state[j]; state[j] = t;
            }
            keyLoaded = true;
            wholeDataMode = true;
        }

        protected override void ProcessBlock()
        {
            for (int n = 0; n < transformBlock.Length; n++)
            {
                x = (x + 1) & 0xFF;
                y = (y + state[x]) & 0xFF;
                byte t = state[x]; state[x] = state[y]; state[y] = t;
                transformBlock[n] ^= state[(state[x] + state[y]) & 0xFF];
            }
        }
    }

    internal sealed class TeaEngine : BlockCipherEngine
    {
        private int cycles = 32;
        public TeaEngine() : base(64, new KeySizes(128, 128, 0), 128) { }
        public void SetCycles(int value) { cycles = value; }
        protected override IBlockFunction CreateFunction(byte[] key) { return new TeaFunction(key, cycles); }
    }

    internal sealed class TeaAlgorithm : BlockCipherAlgorithm
    {
        private int cycles = 32;
        public TeaAlgorithm() : base(64, new KeySizes(128, 128, 0), 128) { }
        public void SetCycles(int value) { cycles = value; }
        protected override IBlockFunction CreateFunction(byte[] key) { return new TeaFunction(key, cycles); }
    }

    internal sealed class XteaEngine : BlockCipherEngine
    {
        private int cycles = 32;
        private int variant;
        public XteaEngine() : base(64, new KeySizes(128, 128, 0), 128) { }
        public void SetCycles(int value) { cycles = value; }
        public void SetVariant(int value) { variant = value; }
        protected override IBlockFunction CreateFunction(byte[] key) { return new XteaFunction(key, cycles, variant); }
    }

    internal sealed class XteaAlgorithm : BlockCipherAlgorithm
    {
        private int cycles = 32;
        private int variant;
        public XteaAlgorithm() : base(64, new KeySizes(128, 128, 0), 128) { }
        public void SetCycles(int value) { cycles = value; }
        public void SetVariant(int value) { variant = value; }
        protected override IBlockFunction CreateFunction(byte[] key) { return new XteaFunction(key, cycles, variant); }
    }

    internal sealed class XxteaEngine : BlockCipherEngine
    {
        public XxteaEngine() : base(64, new KeySizes(128, 128, 0), 128) { LegalBlockSizesValue = new KeySizes[] { new KeySizes(64, 1024, 32) }; }
        protected override IBlockFunction CreateFunction(byte[] key) { return new XxteaFunction(key, BlockSizeValue / 8); }
    }

    internal sealed class XxteaAlgorithm : BlockCipherAlgorithm
    {
        public XxteaAlgorithm() : base(64, new KeySizes(128, 128, 0), 128) { LegalBlockSizesValue = new KeySizes[] { new KeySizes(64, 1024, 32) }; }
        protected override IBlockFunction CreateFunction(byte[] key) { return new XxteaFunction(key, BlockSizeValue / 8); }
    }

    internal sealed class IdeaEngine : BlockCipherEngine
    {
        public IdeaEngine() : base(64, new KeySizes(128, 128, 0), 128) { }
        protected override IBlockFunction CreateFunction(byte[] key) { return new IdeaFunction(key); }
    }

    internal sealed class IdeaAlgorithm : BlockCipherAlgorithm
    {
        public IdeaAlgorithm() : base(64, new KeySizes(128, 128, 0), 128) { }
        protected override IBlockFunction CreateFunction(byte[] key) { return new IdeaFunction(key); }
    }

    internal sealed class BlowfishEngine : BlockCipherEngine
    {
        public BlowfishEngine() : base(64, new KeySizes(32, 448, 8), 128) { }
        public static void BcryptHash(byte[] passwordHash, byte[] saltHash, byte[] output) { BlowfishFunction.BcryptHash(passwordHash, saltHash, output); }
        protected override IBlockFunction CreateFunction(byte[] key) { return new BlowfishFunction(key); }
    }

    internal sealed class BlowfishAlgorithm : BlockCipherAlgorithm
    {
        public BlowfishAlgorithm() : base(64, new KeySizes(32, 448, 8), 128) { }
        protected override IBlockFunction CreateFunction(byte[] key) { return new BlowfishFunction(key); }
    }

    internal sealed class Rc4Engine : CipherBase
    {
        public Rc4Engine()
        {
            LegalBlockSizesValue = new KeySizes[] { new KeySizes(8, 8, 0) };
            LegalKeySizesValue = new KeySizes[] { new KeySizes(40, 2048, 8) };
            BlockSizeValue = 8;
            FeedbackSizeValue = 8;
            KeySizeValue = 128;
            ModeValue = CipherMode.ECB;
            PaddingValue = PaddingMode.None;
        }

        public override void GenerateKey() { SetKey(CryptoHelpers.GenerateRandomBytes(KeySizeValue / 8)); }
        public override void GenerateIV() { IVValue = new byte[1]; }
        public override ICryptoTransform CreateEncryptor(byte[] key, byte[] iv) { return new Rc4Transform(key); }
        public override ICryptoTransform CreateDecryptor(byte[] key, byte[] iv) { return new Rc4Transform(key); }
    }

    internal sealed class ArcfourAlgorithm : SymmetricAlgorithmBase
    {
        public ArcfourAlgorithm()
        {
            LegalBlockSizesValue = new KeySizes[] { new KeySizes(8, 8, 0) };
            LegalKeySizesValue = new KeySizes[] { new KeySizes(40, 2048, 8) };
            BlockSizeValue = 8;
            FeedbackSizeValue = 8;
            KeySizeValue = 128;
            ModeValue = CipherMode.ECB;
            PaddingValue = PaddingMode.None;
        }

        public override void GenerateKey() { SetKey(CryptoHelpers.GenerateRandomBytes(KeySizeValue / 8)); }
        public override void GenerateIV() { IVValue = new byte[1]; }
        public override ICryptoTransform CreateEncryptor(byte[] key, byte[] iv) { return new Rc4Transform(key); }
        public override ICryptoTransform CreateDecryptor(byte[] key, byte[] iv) { return new Rc4Transform(key); }
    }

    internal sealed class DesEngine : WrappedCipherEngine
    {
        public DesEngine() : base(() => new DesAlgorithm()) { }
    }

    internal sealed class TripleDesEngine : WrappedCipherEngine
    {
        public TripleDesEngine() : base(() => TripleDES.Create()) { }
    }

    internal sealed class TripleDesAlgorithm : WrappedCipherAlgorithm
    {
        public TripleDesAlgorithm() : base(() => TripleDES.Create()) { }
    }

    internal sealed class Rc2Engine : WrappedCipherEngine
    {
        public Rc2Engine() : base(() => RC2.Create()) { }
    }

    internal sealed class Rc2Algorithm : WrappedCipherAlgorithm
    {
        public Rc2Algorithm() : base(() => RC2.Create()) { }
    }

    internal sealed class RijndaelEngine : WrappedCipherEngine
    {
        public RijndaelEngine() : base(() => Rijndael.Create()) { }
    }

    internal sealed class RijndaelAlgorithm : WrappedCipherAlgorithm
    {
        public RijndaelAlgorithm() : base(() => Rijndael.Create()) { }
    }
    /// <summary>Twofish: 128-bit blocks, keys of 128, 192 or 256 bits; q-boxes built from their 4-bit tables.</summary>
    internal sealed class TwofishFunction : IBlockFunction
    {
        private static readonly byte[][] q0t =
        {
            new byte[] { 0x8, 0x1, 0x7, 0xD, 0x6, 0xF, 0x3, 0x2, 0x0, 0xB, 0x5, 0x9, 0xE, 0xC, 0xA, 0x4 },
            new byte[] { 0xE, 0xC, 0xB, 0x8, 0x1, 0x2, 0x3, 0x5, 0xF, 0x4, 0xA, 0x6, 0x7, 0x0, 0x9, 0xD },
            new byte[] { 0xB, 0xA, 0x5, 0xE, 0x6, 0xD, 0x9, 0x0, 0xC, 0x8, 0xF, 0x3, 0x2, 0x4, 0x7, 0x1 },
            new byte[] { 0xD, 0x7, 0xF, 0x4, 0x1, 0x2, 0x6, 0xE, 0x9, 0xB, 0x3, 0x0, 0x8, 0x5, 0xC, 0xA }
        };
        private static readonly byte[][] q1t =
        {
            new byte[] { 0x2, 0x8, 0xB, 0xD, 0xF, 0x7, 0x6, 0xE, 0x3, 0x1, 0x9, 0x4, 0x0, 0xA, 0xC, 0x5 },
            new byte[] { 0x1, 0xE, 0x2, 0xB, 0x4, 0xC, 0x3, 0x7, 0x6, 0xD, 0xA, 0x5, 0xF, 0x9, 0x0, 0x8 },
            new byte[] { 0x4, 0xC, 0x7, 0x5, 0x1, 0x6, 0x9, 0xA, 0x0, 0xE, 0xD, 0x8, 0x2, 0xB, 0x3, 0xF },
            new byte[] { 0xB, 0x9, 0x5, 0x1, 0xC, 0x3, 0xD, 0xE, 0x6, 0x4, 0x7, 0xF, 0x2, 0x0, 0x8, 0xA }
        };
        private static readonly byte[] Q0 = BuildQ(q0t), Q1 = BuildQ(q1t);
        private static readonly byte[,] Mds = { { 0x01, 0xEF, 0x5B, 0x5B }, { 0x5B, 0xEF, 0xEF, 0x01 }, { 0xEF, 0x5B, 0x01, 0xEF }, { 0xEF, 0x01, 0xEF, 0x5B } };
        private static readonly byte[,] Rs = { { 0x01, 0xA4, 0x55, 0x87, 0x5A, 0x58, 0xDB, 0x9E }, { 0xA4, 0x56, 0x82, 0xF3, 0x1E, 0xC6, 0x68, 0xE5 }, { 0x02, 0xA1, 0xFC, 0xC1, 0x47, 0xAE, 0x3D, 0x19 }, { 0xA4, 0x55, 0x87, 0x5A, 0x58, 0xDB, 0x9E, 0x03 } };

        private readonly uint[] k = new uint[40];
        private readonly uint[] s;

        private static int Ror4(int x) { return ((x >> 1) | (x << 3)) & 0xF; }

        private static byte[] BuildQ(byte[][] t)
        {
            byte[] q = new byte[256];
            for (int x = 0; x < 256; x++)
            {
                int a0 = x >> 4, b0 = x & 0xF;
                int a1 = a0 ^ b0, b1 = (a0 ^ Ror4(b0) ^ (8 * a0)) & 0xF;
                int a2 = t[0][a1], b2 = t[1][b1];
                int a3 = a2 ^ b2, b3 = (a2 ^ Ror4(b2) ^ (8 * a2)) & 0xF;
                int a4 = t[2][a3], b4 = t[3][b3];
                q[x] = (byte)((b4 << 4) | a4);
            }
            return q;
        }

        private static int Mul(int a, int b, int poly)
        {
            int r = 0;
            while (b != 0)
            {
                if ((b & 1) != 0) r ^= a;
                a <<= 1;
                if ((a & 0x100) != 0) a ^= poly;
                b >>= 1;
            }
            return r;
        }

        private static uint Rol(uint x, int n) { return (x << n) | (x >> (32 - n)); }
        private static uint Ror(uint x, int n) { return (x >> n) | (x << (32 - n)); }
        private static uint Le(byte[] b, int o) { return (uint)(b[o] | b[o + 1] << 8 | b[o + 2] << 16 | b[o + 3] << 24); }

        private static uint H(uint x, uint[] l)
        {
            int n = l.Length;
            byte[] y = { (byte)x, (byte)(x >> 8), (byte)(x >> 16), (byte)(x >> 24) };
            if (n == 4)
            {
                y[0] = (byte)(Q1[y[0]] ^ (byte)l[3]);
                y[1] = (byte)(Q0[y[1]] ^ (byte)(l[3] >> 8));
                y[2] = (byte)(Q0[y[2]] ^ (byte)(l[3] >> 16));
                y[3] = (byte)(Q1[y[3]] ^ (byte)(l[3] >> 24));
            }
            if (n >= 3)
            {
                y[0] = (byte)(Q1[y[0]] ^ (byte)l[2]);
                y[1] = (byte)(Q1[y[1]] ^ (byte)(l[2] >> 8));
                y[2] = (byte)(Q0[y[2]] ^ (byte)(l[2] >> 16));
                y[3] = (byte)(Q0[y[3]] ^ (byte)(l[2] >> 24));
            }
            y[0] = Q1[Q0[Q0[y[0]] ^ (byte)l[1]] ^ (byte)l[0]];
            y[1] = Q0[Q0[Q1[y[1]] ^ (byte)(l[1] >> 8)] ^ (byte)(l[0] >> 8)];
            y[2] = Q1[Q1[Q0[y[2]] ^ (byte)(l[1] >> 16)] ^ (byte)(l[0] >> 16)];
            y[3] = Q0[Q1[Q1[y[3]] ^ (byte)(l[1] >> 24)] ^ (byte)(l[0] >> 24)];
            uint z = 0;
            for (int i = 0; i < 4; i++)
            {
                int v = 0;
                for (int j = 0; j < 4; j++) v ^= Mul(Mds[i, j], y[j], 0x169);
                z |= (uint)v << (8 * i);
            }
            return z;
        }

        public TwofishFunction(byte[] key)
        {
            int n = key.Length / 8;
            if (key.Length != 16 && key.Length != 24 && key.Length != 32) throw new CryptographicException("Invalid key size.");
            uint[] me = new uint[n], mo = new uint[n];
            s = new uint[n];
            for (int i = 0; i < n; i++)
            {
                me[i] = Le(key, 8 * i);
                mo[i] = Le(key, 8 * i + 4);
                uint word = 0;
                for (int r = 0; r < 4; r++)
                {
                    int v = 0;
                    for (int c = 0; c < 8; c++) v ^= Mul(Rs[r, c], key[8 * i + c], 0x14D);
                    word |= (uint)v << (8 * r);
                }
                s[n - 1 - i] = word;
            }
            for (int i = 0; i < 20; i++)
            {
                uint a = H((uint)(2 * i) * 0x01010101u, me);
                uint b = Rol(H((uint)(2 * i + 1) * 0x01010101u, mo), 8);
                k[2 * i] = a + b;
                k[2 * i + 1] = Rol(a + 2 * b, 9);
            }
        }

        public int BlockBytes { get { return 16; } }

        private void Put(uint v, byte[] b, int o)
        {
            b[o] = (byte)v; b[o + 1] = (byte)(v >> 8); b[o + 2] = (byte)(v >> 16); b[o + 3] = (byte)(v >> 24);
        }

        public void Encrypt(byte[] b)
        {
            uint r0 = Le(b, 0) ^ k[0], r1 = Le(b, 4) ^ k[1], r2 = Le(b, 8) ^ k[2], r3 = Le(b, 12) ^ k[3];
            for (int r = 0; r < 16; r++)
            {
                uint t0 = H(r0, s), t1 = H(Rol(r1, 8), s);
                uint f0 = t0 + t1 + k[2 * r + 8], f1 = t0 + 2 * t1 + k[2 * r + 9];
                uint n2 = Ror(r2 ^ f0, 1), n3 = Rol(r3, 1) ^ f1;
                r2 = r0; r3 = r1; r0 = n2; r1 = n3;
            }
            Put(r2 ^ k[4], b, 0); Put(r3 ^ k[5], b, 4); Put(r0 ^ k[6], b, 8); Put(r1 ^ k[7], b, 12);
        }

        public void Decrypt(byte[] b)
        {
            uint r2 = Le(b, 0) ^ k[4], r3 = Le(b, 4) ^ k[5], r0 = Le(b, 8) ^ k[6], r1 = Le(b, 12) ^ k[7];
            for (int r = 15; r >= 0; r--)
            {
                uint p0 = r2, p1 = r3;
                uint t0 = H(p0, s), t1 = H(Rol(p1, 8), s);
                uint f0 = t0 + t1 + k[2 * r + 8], f1 = t0 + 2 * t1 + k[2 * r + 9];
                uint o2 = Rol(r0, 1) ^ f0, o3 = Ror(r1 ^ f1, 1);
                r0 = p0; r1 = p1; r2 = o2; r3 = o3;
            }
            Put(r0 ^ k[0], b, 0); Put(r1 ^ k[1], b, 4); Put(r2 ^ k[2], b, 8); Put(r3 ^ k[3], b, 12);
        }
    }

    internal sealed class TwofishEngine : BlockCipherEngine
    {
        public TwofishEngine() : base(128, new KeySizes(128, 256, 64), 256) { }
        protected override IBlockFunction CreateFunction(byte[] key) { return new TwofishFunction(key); }
    }

    internal sealed class TwofishAlgorithm : BlockCipherAlgorithm
    {
        public TwofishAlgorithm() : base(128, new KeySizes(128, 256, 64), 256) { }
        protected override IBlockFunction CreateFunction(byte[] key) { return new TwofishFunction(key); }
    }
}
