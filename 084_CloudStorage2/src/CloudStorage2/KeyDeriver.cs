using System;
using System.Text;

namespace CloudStorage2
{
    /// <summary>
    /// The password key derivation of encrypted PEM keys and encrypted transfers (PBKDF1 as
    /// common key-file tools extend it): D1 = H^n(password || salt), Di = H^n(Di-1 || password || salt), their
    /// bytes filling the key and then the IV. The hash is MD5 unless set; there is no salt unless
    /// set.
    /// </summary>
    internal class KeyDeriver
    {
        private string hashName = "md5";
        private byte[] password = new byte[0];
        private byte[] salt = new byte[0];

        public void SetHashAlgorithm(string name) { hashName = name; }
        public void SetPassword(string value) { password = Encoding.UTF8.GetBytes(value ?? ""); }
        public void G(string value) { SetPassword(value); }
        public void SetSalt(byte[] value) { salt = value ?? new byte[0]; }

        private byte[] Hash(byte[] data)
        {
            HashDigest digest = new HashDigest();
            digest.SelectAlgorithm(hashName);
            digest.Transform(data, 0, data.Length, true);
            return digest.GetHash();
        }

        /// <summary>Fills key and (when given) iv with n rounds of the hash per block.</summary>
        public void Derive(int iterations, byte[] key, byte[] iv, bool zeroIv)
        {
            int keyLength = key == null ? 0 : key.Length;
            int ivLength = iv == null ? 0 : iv.Length;
            byte[] output = new byte[keyLength + ivLength];
            byte[] previous = new byte[0];
            int done = 0;
            while (done < output.Length)
            {
                byte[] block = new byte[previous.Length + password.Length + salt.Length];
                Array.Copy(previous, 0, block, 0, previous.Length);
                Array.Copy(password, 0, block, previous.Length, password.Length);
                Array.Copy(salt, 0, block, previous.Length + password.Length, salt.Length);
                previous = Hash(block);
                for (int i = 1; i < iterations; i++) previous = Hash(previous);
                int n = Math.Min(previous.Length, output.Length - done);
                Array.Copy(previous, 0, output, done, n);
                done += n;
            }
            if (keyLength > 0) Array.Copy(output, 0, key, 0, keyLength);
            if (ivLength > 0) Array.Copy(output, keyLength, iv, 0, ivLength);
        }

        public void y(int iterations, byte[] key, byte[] iv, bool zeroIv) { Derive(iterations, key, iv, zeroIv); }
    }

    /// <summary>The same derivation under the newer generation's names.</summary>
    internal sealed class PasswordKeyDeriver : KeyDeriver
    {
        public void DeriveKey(int iterations, byte[] key, byte[] iv, bool zeroIv) { Derive(iterations, key, iv, zeroIv); }
    }
}
