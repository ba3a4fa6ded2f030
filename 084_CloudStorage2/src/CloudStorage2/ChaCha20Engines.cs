using System;
using System.Security.Cryptography;

namespace CloudStorage2
{
    /// <summary>
    /// The ChaCha20 keystream (RFC 8439) XORed over the data; the keystream goes on across calls,
    /// and t starts it again at another key, nonce and counter (QUIC header protection).
    /// </summary>
    internal class ChaChaCipher : AeadEncryptor
    {
        private ChaCha20Cipher cipher = new ChaCha20Cipher();

        public ChaChaCipher(byte[] key, byte[] nonce, long counter) : base(new byte[1], 1, 1, CipherMode.ECB, PaddingMode.None, 8)
        {
            if (nonce != null && nonce.Length == 12) cipher.Initialize(key, nonce, counter);
            keyLoaded = true;
            wholeDataMode = true;
        }

        public void Reinitialize(byte[] key, byte[] nonce, long counter)
        {
            cipher = new ChaCha20Cipher();
            cipher.Initialize(key, nonce, counter);
        }

        protected override void ProcessBlock()
        {
            cipher.XorKeyStream(transformBlock);
        }
    }

    /// <summary>The same transform under the newer generation's name.</summary>
    internal sealed class ChaCha20Cipher2 : ChaChaCipher
    {
        public ChaCha20Cipher2(byte[] key, byte[] nonce, long counter) : base(key, nonce, counter)
        {
        }

        public void InitializeCipher(byte[] key, byte[] nonce, long counter) { Reinitialize(key, nonce, counter); }
    }

    /// <summary>ChaCha20: 256-bit key, 96-bit nonce as the IV, the block counter from 0 unless set.</summary>
    internal sealed class ChaCha20Engine : CipherBase
    {
        private long counter;

        public ChaCha20Engine()
        {
            LegalBlockSizesValue = new KeySizes[] { new KeySizes(8, 8, 0) };
            LegalKeySizesValue = new KeySizes[] { new KeySizes(256, 256, 0) };
            BlockSizeValue = 8;
            FeedbackSizeValue = 8;
            KeySizeValue = 256;
            ModeValue = CipherMode.ECB;
            PaddingValue = PaddingMode.None;
        }

        /// <summary>The nonce (12 bytes), not one block.</summary>
        public override byte[] IV
        {
            get { if (IVValue == null) GenerateIV(); return (byte[])IVValue.Clone(); }
            set { if (value == null) throw new ArgumentNullException("value"); IVValue = (byte[])value.Clone(); }
        }

        public void SetCounter(long value) { counter = value; }
        public override void GenerateKey() { SetKey(CryptoHelpers.GenerateRandomBytes(32)); }
        public override void GenerateIV() { SetIV(CryptoHelpers.GenerateRandomBytes(12)); }
        public override ICryptoTransform CreateEncryptor(byte[] key, byte[] iv) { return new ChaCha20Cipher2(key, iv, counter); }
        public override ICryptoTransform CreateDecryptor(byte[] key, byte[] iv) { return new ChaCha20Cipher2(key, iv, counter); }
    }

    internal sealed class ChaCha20Algorithm : SymmetricAlgorithmBase
    {
        private long counter;

        public ChaCha20Algorithm()
        {
            LegalBlockSizesValue = new KeySizes[] { new KeySizes(8, 8, 0) };
            LegalKeySizesValue = new KeySizes[] { new KeySizes(256, 256, 0) };
            BlockSizeValue = 8;
            FeedbackSizeValue = 8;
            KeySizeValue = 256;
            ModeValue = CipherMode.ECB;
            PaddingValue = PaddingMode.None;
        }

        /// <summary>The nonce (12 bytes), not one block.</summary>
        public override byte[] IV
        {
            get { if (IVValue == null) GenerateIV(); return (byte[])IVValue.Clone(); }
            set { if (value == null) throw new ArgumentNullException("value"); IVValue = (byte[])value.Clone(); }
        }

        public void SetCounter(long value) { counter = value; }
        public override void GenerateKey() { SetKey(CryptoHelpers.GenerateRandomBytes(32)); }
        public override void GenerateIV() { SetIV(CryptoHelpers.GenerateRandomBytes(12)); }
        public override ICryptoTransform CreateEncryptor(byte[] key, byte[] iv) { return new ChaCha20Cipher2(key, iv, counter); }
        public override ICryptoTransform CreateDecryptor(byte[] key, byte[] iv) { return new ChaCha20Cipher2(key, iv, counter); }
    }

    /// <summary>
    /// ChaCha20-Poly1305 (RFC 8439): the one-time Poly1305 key from block 0, the data from the set
    /// counter (1 by default), the tag over aad, ciphertext, their padding and lengths.
    /// </summary>
    internal sealed class ChaCha20Poly1305Engine : AeadCipher
    {
        private long counter = 1;

        public ChaCha20Poly1305Engine()
        {
            LegalBlockSizesValue = new KeySizes[] { new KeySizes(8, 8, 0) };
            LegalKeySizesValue = new KeySizes[] { new KeySizes(256, 256, 0) };
            allowedTagSizes = new KeySizes[] { new KeySizes(128, 128, 0) };
            BlockSizeValue = 8;
            FeedbackSizeValue = 8;
            KeySizeValue = 256;
            ChangeTagSize(128);
        }

        public void SetCounter(long value) { counter = value; }
        public override void GenerateKey() { SetKey(CryptoHelpers.GenerateRandomBytes(32)); }
        public override void GenerateIV() { SetIV(CryptoHelpers.GenerateRandomBytes(12)); }

        public override ICryptoStreamTransform CreateAeadEncryptor(byte[] key, byte[] nonce, byte[] associatedData)
        {
            return new Encryptor(new Core(key, nonce, associatedData, counter));
        }

        public override ICryptoStreamTransform CreateAeadDecryptor(byte[] key, byte[] nonce, byte[] associatedData, byte[] tag)
        {
            return new Decryptor(new Core(key, nonce, associatedData, counter), tag);
        }

        private sealed class Core
        {
            private readonly ChaCha20Cipher cipher = new ChaCha20Cipher();
            private readonly Poly1305Mac mac = new Poly1305Mac();
            private readonly long aadLength;
            private long dataLength;

            public Core(byte[] key, byte[] nonce, byte[] aad, long counter)
            {
                ChaCha20Cipher first = new ChaCha20Cipher();
                first.Initialize(key, nonce, 0);
                byte[] polyKey = new byte[64];
                first.XorKeyStream(polyKey);
                Array.Resize(ref polyKey, 32);
                mac.SetKey(polyKey);
                aad = aad ?? new byte[0];
                aadLength = aad.Length;
                mac.Update(aad, 0, aad.Length);
                Pad(aad.Length);
                cipher.Initialize(key, nonce, counter);
            }

            private void Pad(long length)
            {
                int pad = (int)((16 - length % 16) % 16);
                if (pad > 0) mac.Update(new byte[pad], 0, pad);
            }

            public void Encrypt(byte[] data)
            {
                cipher.XorKeyStream(data);
                mac.Update(data, 0, data.Length);
                dataLength += data.Length;
            }

            public void Decrypt(byte[] data)
            {
                mac.Update(data, 0, data.Length);
                dataLength += data.Length;
                cipher.XorKeyStream(data);
            }

            public byte[] Tag()
            {
                Pad(dataLength);
                byte[] lengths = new byte[16];
                Array.Copy(BitConverter.GetBytes(aadLength), 0, lengths, 0, 8);
                Array.Copy(BitConverter.GetBytes(dataLength), 0, lengths, 8, 8);
                mac.Update(lengths, 0, 16);
                mac.Finish();
                return mac.GetTag();
            }
        }

        private sealed class Encryptor : AeadEncryptor, ICryptoStreamTransform
        {
            private readonly Core core;
            private byte[] tag;

            public Encryptor(Core core) : base(new byte[1], 1, 1, CipherMode.ECB, PaddingMode.None, 8)
            {
                this.core = core;
                keyLoaded = true;
                wholeDataMode = true;
            }

            protected override void ProcessBlock() { core.Encrypt(transformBlock); }

            public override byte[] TransformFinalBlock(byte[] inputBuffer, int inputOffset, int inputCount)
            {
                byte[] data = new byte[inputCount];
                Array.Copy(inputBuffer, inputOffset, data, 0, inputCount);
                core.Encrypt(data);
                tag = core.Tag();
                return data;
            }

            public byte[] GetTag() { return tag; }
            public void SetAdditionalData(byte[] value) { }
        }

        private sealed class Decryptor : AeadDecryptor, ICryptoStreamTransform
        {
            private readonly Core core;
            private readonly byte[] expected;

            public Decryptor(Core core, byte[] expected) : base(new byte[1], 1, 1, CipherMode.ECB, PaddingMode.None, 8)
            {
                this.core = core;
                this.expected = expected ?? new byte[0];
                keyLoaded = true;
                wholeDataMode = true;
            }

            protected override void ProcessBlock() { core.Decrypt(transformBlock); }

            public override byte[] TransformFinalBlock(byte[] inputBuffer, int inputOffset, int inputCount)
            {
                byte[] data = new byte[inputCount];
                Array.Copy(inputBuffer, inputOffset, data, 0, inputCount);
                core.Decrypt(data);
                byte[] tag = core.Tag();
                int diff = tag.Length ^ expected.Length;
                for (int i = 0; i < Math.Min(tag.Length, expected.Length); i++) diff |= tag[i] ^ expected[i];
                if (diff != 0) throw new CodecException(2001, "Failed to decrypt: invalid cipher/tag.");
                return data;
            }

            public byte[] GetTag() { return expected; }
            public void SetAdditionalData(byte[] value) { }
        }
    }

    /// <summary>
    /// The newer generation's form of an AEAD cipher: a SymmetricAlgorithmBase over one of the
    /// library's AeadCipher objects, which holds key, nonce, tag size and associated data.
    /// </summary>
    internal abstract class AeadAlgorithmWrapper : SymmetricAlgorithmBase
    {
        public readonly AeadCipher Inner;

        protected AeadAlgorithmWrapper(AeadCipher inner)
        {
            Inner = inner;
            LegalBlockSizesValue = inner.LegalBlockSizes;
            LegalKeySizesValue = inner.LegalKeySizes;
            BlockSizeValue = inner.BlockSize;
            FeedbackSizeValue = inner.FeedbackSize;
            KeySizeValue = inner.KeySize;
        }

        /// <summary>The nonce of the AEAD mode, not one block.</summary>
        public override byte[] IV
        {
            get { if (IVValue == null) GenerateIV(); return (byte[])IVValue.Clone(); }
            set { if (value == null) throw new ArgumentNullException("value"); IVValue = (byte[])value.Clone(); }
        }

        public override void SetKey(byte[] value) { Inner.SetKey(value); base.SetKey(value); }
        public override void SetIV(byte[] value) { Inner.SetIV(value); base.SetIV(value); }
        public override void GenerateKey() { Inner.GenerateKey(); KeyValue = Inner.Key; }
        public override void GenerateIV() { Inner.GenerateIV(); IVValue = Inner.IV; }
        public override ICryptoTransform CreateEncryptor(byte[] key, byte[] iv) { return Inner.CreateEncryptor(key, iv); }
        public override ICryptoTransform CreateDecryptor(byte[] key, byte[] iv) { return Inner.CreateDecryptor(key, iv); }
    }

    /// <summary>AesGcmAlgorithm under the factories' name: an AeadCipher, as the TLS suites (CipherSuite2.IsAead) take it.</summary>
    internal sealed class AesGcmAlgorithm2 : AesGcmAlgorithm
    {
    }

    internal sealed class AesCcmAlgorithm2 : AeadAlgorithmWrapper
    {
        public AesCcmAlgorithm2() : base(new AesCcmAlgorithm()) { }
    }

    internal sealed class AesOcbAlgorithm : AeadAlgorithmWrapper
    {
        public AesOcbAlgorithm() : base(new AesAeadAlgorithm()) { }
    }

    internal sealed class ChaCha20Poly1305Algorithm : AeadAlgorithmWrapper
    {
        public ChaCha20Poly1305Algorithm() : base(new ChaCha20Poly1305Engine()) { }
        public void SetCounter(long value) { ((ChaCha20Poly1305Engine)Inner).SetCounter(value); }
    }

    /// <summary>Random bytes from an RC4 keystream keyed once from the system source, its first 3072 bytes dropped.</summary>
    internal sealed class Rc4RandomGenerator : RandomNumberGenerator
    {
        private readonly Rc4Transform stream;

        public Rc4RandomGenerator()
        {
            byte[] key = new byte[32];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(key);
            }
            stream = new Rc4Transform(key);
            byte[] drop = new byte[3072];
            stream.TransformBlock(drop, 0, drop.Length, drop, 0);
        }

        public override void GetBytes(byte[] data)
        {
            lock (stream)
            {
                byte[] zeros = new byte[data.Length];
                stream.TransformBlock(zeros, 0, zeros.Length, data, 0);
            }
        }

        public override void GetNonZeroBytes(byte[] data)
        {
            byte[] one = new byte[1];
            for (int i = 0; i < data.Length; i++)
            {
                do GetBytes(one); while (one[0] == 0);
                data[i] = one[0];
            }
        }
    }
}
