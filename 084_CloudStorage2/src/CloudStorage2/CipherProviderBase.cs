using System;
using System.Security.Cryptography;

namespace CloudStorage2
{
    /// <summary>
    /// Base of the symmetric cipher providers: the subclass picks the algorithm (symmetricAlgorithm), sets key,
    /// IV, mode and padding and makes the transform (cryptoTransform) for the direction (decrypting); this base runs the
    /// data through it. Data that does not fill a block is held until the next call or the final
    /// one. With an AEAD algorithm the final call appends the tag when encrypting and takes it from
    /// the end of the data when decrypting; the data before it is held until then.
    /// </summary>
    internal abstract class CipherProviderBase : ISymmetricCipher, IBlockCipher
    {
        protected SymmetricAlgorithm symmetricAlgorithm;
        protected ICryptoTransform cryptoTransform;
        protected bool decrypting;
        private byte[] pending = new byte[0];

        protected SymmetricAlgorithm cipherAlgorithm { get { return symmetricAlgorithm; } set { symmetricAlgorithm = value; } }
        protected ICryptoTransform cipherTransform { get { return cryptoTransform; } set { cryptoTransform = value; } }
        protected bool isDecrypting { get { return decrypting; } set { decrypting = value; } }

        /// <summary>Each subclass overrides one of the two names.</summary>
        public virtual void Initialize(string algorithm, byte[] key, byte[] iv, bool decrypt, CipherMode mode, PaddingMode padding, string options)
        {
            Configure(algorithm, key, iv, decrypt, mode, padding, options);
        }

        public virtual void Configure(string algorithm, byte[] key, byte[] iv, bool decrypt, CipherMode mode, PaddingMode padding, string options)
        {
            Initialize(algorithm, key, iv, decrypt, mode, padding, options);
        }

        public byte[] Encrypt(byte[] data, int offset, int count, bool final)
        {
            return Process(data, offset, count, final);
        }

        public byte[] Decrypt(byte[] data, int offset, int count, bool final)
        {
            return Process(data, offset, count, final);
        }

        public byte[] EncryptBlocks(byte[] data, int offset, int count, bool final)
        {
            return Process(data, offset, count, final);
        }

        public byte[] DecryptBlocks(byte[] data, int offset, int count, bool final)
        {
            return Process(data, offset, count, final);
        }

        /// <summary>
        /// Sets a new IV (nonce); for an AEAD algorithm also the tag length in bytes and the
        /// associated data. The transform is made anew and held data is dropped.
        /// </summary>
        public void TransformBlock(byte[] iv, int tagLength, byte[] associatedData, bool option)
        {
            AeadCipher aead = Aead();
            IAeadCipher aead2 = symmetricAlgorithm as IAeadCipher;
            if (aead != null)
            {
                if (tagLength > 0) aead.SetTagSize(tagLength * 8);
                aead.SetAssociatedData(associatedData);
                aead.IV = iv;
            }
            else if (aead2 != null)
            {
                if (tagLength > 0) aead2.SetTagSize(tagLength * 8);
                aead2.SetAssociatedData(associatedData);
            }
            symmetricAlgorithm.IV = iv;
            pending = new byte[0];
            if (cryptoTransform != null) cryptoTransform.Dispose();
            cryptoTransform = decrypting ? symmetricAlgorithm.CreateDecryptor() : symmetricAlgorithm.CreateEncryptor();
        }

        /// <summary>The AEAD cipher of the algorithm: itself, or the one the newer generation's wrapper holds.</summary>
        private AeadCipher Aead()
        {
            AeadAlgorithmWrapper wrapper = symmetricAlgorithm as AeadAlgorithmWrapper;
            return wrapper != null ? wrapper.Inner : symmetricAlgorithm as AeadCipher;
        }

        private bool IsAead()
        {
            return Aead() != null || symmetricAlgorithm is IAeadCipher;
        }

        private byte[] Process(byte[] data, int offset, int count, bool final)
        {
            byte[] input = Join(data, offset, count);
            if (IsAead())
            {
                if (decrypting && !final)
                {
                    pending = input;
                    return new byte[0];
                }
                pending = new byte[0];
                return final ? FinishAead(input) : Transform(input, false);
            }
            if (final)
            {
                pending = new byte[0];
                return cryptoTransform.TransformFinalBlock(input, 0, input.Length);
            }
            return Transform(input, true);
        }

        private byte[] Join(byte[] data, int offset, int count)
        {
            byte[] input = new byte[pending.Length + count];
            Array.Copy(pending, 0, input, 0, pending.Length);
            if (count > 0) Array.Copy(data, offset, input, pending.Length, count);
            pending = new byte[0];
            return input;
        }

        /// <summary>Runs the whole blocks of the input; the rest is held when holdRest is set.</summary>
        private byte[] Transform(byte[] input, bool holdRest)
        {
            int blockSize = Math.Max(1, cryptoTransform.InputBlockSize);
            int whole = input.Length - input.Length % blockSize;
            if (holdRest && whole < input.Length)
            {
                pending = new byte[input.Length - whole];
                Array.Copy(input, whole, pending, 0, pending.Length);
            }
            if (whole == 0) return new byte[0];
            byte[] output = new byte[whole + Math.Max(blockSize, cryptoTransform.OutputBlockSize)];
            int written = cryptoTransform.TransformBlock(input, 0, whole, output, 0);
            Array.Resize(ref output, written);
            return output;
        }

        private byte[] FinishAead(byte[] input)
        {
            AeadCipher aead = Aead();
            int tagLength = (aead != null ? aead.GetTagSize() : ((IAeadCipher)symmetricAlgorithm).GetTagSize()) / 8;
            if (!decrypting)
            {
                byte[] cipherText = cryptoTransform.TransformFinalBlock(input, 0, input.Length);
                byte[] tag = GetTag(cryptoTransform);
                byte[] result = new byte[cipherText.Length + tag.Length];
                Array.Copy(cipherText, result, cipherText.Length);
                Array.Copy(tag, 0, result, cipherText.Length, tag.Length);
                return result;
            }
            if (input.Length < tagLength) throw new CryptographicException("Failed to decrypt: invalid cipher/tag.");
            byte[] expected = new byte[tagLength];
            Array.Copy(input, input.Length - tagLength, expected, 0, tagLength);
            if (aead != null) aead.SetExpectedTag(expected);
            else ((IAeadCipher)symmetricAlgorithm).SetExpectedTag(expected);
            if (cryptoTransform != null) cryptoTransform.Dispose();
            cryptoTransform = symmetricAlgorithm.CreateDecryptor();
            return cryptoTransform.TransformFinalBlock(input, 0, input.Length - tagLength);
        }

        private static byte[] GetTag(ICryptoTransform transform)
        {
            if (transform is ICryptoStreamTransform) return ((ICryptoStreamTransform)transform).GetTag();
            if (transform is IStreamCryptoTransform) return ((IStreamCryptoTransform)transform).GetTag();
            throw new CryptographicException("The transform has no tag.");
        }
    }
}
