using System;
using System.Globalization;
using System.Security.Cryptography;

namespace CloudStorage2
{
    /// <summary>
    /// AES and 3DES through the framework's own cipher classes (the platform implementation) in
    /// ECB or CBC mode; IsSupported tells which name and mode it takes.
    /// </summary>
    internal sealed class PlatformAes : CipherProviderBase
    {
        public static bool IsSupported(string name, CipherMode mode)
        {
            string text = name.ToLower(CultureInfo.InvariantCulture);
            bool known = text.Equals("aes") || text.Equals("3des") || text.Equals("tripledes");
            return known && (mode == CipherMode.CBC || mode == CipherMode.ECB);
        }

        public override void Configure(string algorithm, byte[] key, byte[] iv, bool decrypt, CipherMode mode, PaddingMode padding, string options)
        {
            string text = algorithm.ToLower(CultureInfo.InvariantCulture);
            if (text.Equals("aes"))
            {
                symmetricAlgorithm = Aes.Create();
            }
            else if (text.Equals("3des") || text.Equals("tripledes"))
            {
                symmetricAlgorithm = TripleDES.Create();
            }
            else
            {
                throw new CryptographicException("Could not create symmetric algorithm: \"" + algorithm + "\" is not supported in platform implementations.");
            }
            symmetricAlgorithm.Key = key;
            if (iv.Length != 0)
            {
                symmetricAlgorithm.IV = iv;
            }
            if (mode > 0)
            {
                symmetricAlgorithm.Mode = mode;
            }
            if (padding > 0)
            {
                symmetricAlgorithm.Padding = padding;
            }
            decrypting = decrypt;
            cryptoTransform = decrypt ? symmetricAlgorithm.CreateDecryptor() : symmetricAlgorithm.CreateEncryptor();
        }
    }
}
