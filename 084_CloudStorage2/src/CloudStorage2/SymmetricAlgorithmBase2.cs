using System;
using System.Security.Cryptography;

namespace CloudStorage2
{
    /// <summary>
    /// The newer generation's name of the cipher provider base: algorithm (t), transform (v) and
    /// direction (S) are the base's fields; a subclass overrides Initialize or ConfigureCipher.
    /// </summary>
    internal abstract class SymmetricAlgorithmBase2 : CipherProviderBase
    {
        protected SymmetricAlgorithm t { get { return symmetricAlgorithm; } set { symmetricAlgorithm = value; } }
        protected ICryptoTransform v { get { return cryptoTransform; } set { cryptoTransform = value; } }
        protected bool S { get { return decrypting; } set { decrypting = value; } }

        public override void Configure(string algorithm, byte[] key, byte[] iv, bool decrypt, CipherMode mode, PaddingMode padding, string options)
        {
            ConfigureCipher(algorithm, key, iv, decrypt, mode, padding, options);
        }

        public virtual void ConfigureCipher(string algorithm, byte[] key, byte[] iv, bool decrypt, CipherMode mode, PaddingMode padding, string options)
        {
            Initialize(algorithm, key, iv, decrypt, mode, padding, options);
        }
    }
}
