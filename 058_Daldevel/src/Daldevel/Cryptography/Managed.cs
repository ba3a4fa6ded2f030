using System;
using System.Security.Cryptography;
using System.Text;
using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.Cryptography
{
    /// <summary>
    /// Encryption of texts under a raw key (AES-256 in CBC mode, IV in front, Base64).
    /// </summary>
    public static class Managed
    {
        /// <summary>
        /// A salted PBKDF2 hash of a password: salt (16 bytes), iterations (4 bytes), hash (32 bytes).
        /// </summary>
        public static byte[] HashPassword(byte[] password, int iterations)
        {
            var salt = new byte[16];
            using (var random = RandomNumberGenerator.Create())
            {
                random.GetBytes(salt);
            }

            var hash = new byte[52];
            Buffer.BlockCopy(salt, 0, hash, 0, 16);
            Buffer.BlockCopy(BitConverter.GetBytes(iterations), 0, hash, 16, 4);
            Buffer.BlockCopy(Derive(password, salt, iterations), 0, hash, 20, 32);
            return hash;
        }

        public static bool VerifyPassword(byte[] password, byte[] hash)
        {
            if (hash == null || hash.Length != 52)
            {
                return false;
            }

            var salt = new byte[16];
            Buffer.BlockCopy(hash, 0, salt, 0, 16);
            var derived = Derive(password, salt, BitConverter.ToInt32(hash, 16));
            var same = true;
            for (var i = 0; i < 32; i++)
            {
                same &= derived[i] == hash[20 + i];
            }

            return same;
        }

        private static byte[] Derive(byte[] password, byte[] salt, int iterations)
        {
            using (var pbkdf2 = new Rfc2898DeriveBytes(password, salt, iterations))
            {
                return pbkdf2.GetBytes(32);
            }
        }

        public static string EncryptWithKeyAsBase64String(string value, byte[] key, CipherVersion version)
        {
            using (var aes = Aes.Create())
            {
                aes.Key = NormalizeKey(key);
                aes.GenerateIV();
                using (var encryptor = aes.CreateEncryptor())
                {
                    var plain = Encoding.UTF8.GetBytes(value);
                    var cipher = encryptor.TransformFinalBlock(plain, 0, plain.Length);
                    var result = new byte[16 + cipher.Length];
                    Buffer.BlockCopy(aes.IV, 0, result, 0, 16);
                    Buffer.BlockCopy(cipher, 0, result, 16, cipher.Length);
                    return Convert.ToBase64String(result);
                }
            }
        }

        public static string DecryptWithKeyAsUtf8String(string value, byte[] key)
        {
            var data = Convert.FromBase64String(value);
            using (var aes = Aes.Create())
            {
                aes.Key = NormalizeKey(key);
                var iv = new byte[16];
                Buffer.BlockCopy(data, 0, iv, 0, 16);
                aes.IV = iv;
                using (var decryptor = aes.CreateDecryptor())
                {
                    return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(data, 16, data.Length - 16));
                }
            }
        }

        /// <summary>
        /// Encrypts under a key derived from the password (PBKDF2, random salt): salt (16 bytes),
        /// iterations (4 bytes), then the text encrypted as by EncryptWithKeyAsBase64String.
        /// </summary>
        public static string EncryptWithPasswordAsBase64String(string value, string password, uint iterations, CipherVersion version)
        {
            var salt = new byte[16];
            using (var random = RandomNumberGenerator.Create())
            {
                random.GetBytes(salt);
            }

            var cipher = Convert.FromBase64String(EncryptWithKeyAsBase64String(value, Derive(Encoding.UTF8.GetBytes(password), salt, (int)iterations), version));
            var result = new byte[20 + cipher.Length];
            Buffer.BlockCopy(salt, 0, result, 0, 16);
            Buffer.BlockCopy(BitConverter.GetBytes(iterations), 0, result, 16, 4);
            Buffer.BlockCopy(cipher, 0, result, 20, cipher.Length);
            return Convert.ToBase64String(result);
        }

        public static string DecryptWithPasswordAsUtf8String(string value, string password)
        {
            var data = Convert.FromBase64String(value);
            if (data.Length < 52)
            {
                throw new DaldevelCryptoException("The data is too short.");
            }

            var salt = new byte[16];
            Buffer.BlockCopy(data, 0, salt, 0, 16);
            var key = Derive(Encoding.UTF8.GetBytes(password), salt, (int)BitConverter.ToUInt32(data, 16));
            return DecryptWithKeyAsUtf8String(Convert.ToBase64String(data, 20, data.Length - 20), key);
        }

        private static byte[] NormalizeKey(byte[] key)
        {
            using (var sha = SHA256.Create())
            {
                return key != null && key.Length == 32 ? key : sha.ComputeHash(key ?? new byte[0]);
            }
        }
    }
}

namespace Daldevel.Cryptography
{
    public static class Utils
    {
        public static byte[] StringToUtf8ByteArray(string value)
        {
            return Encoding.UTF8.GetBytes(value ?? string.Empty);
        }

        /// <summary>
        /// The 256-bit key written as Base64; null when the text is no such key (a password).
        /// </summary>
        public static byte[] DecodeFromBase64(string value)
        {
            try
            {
                var key = Convert.FromBase64String(value ?? string.Empty);
                return key.Length == 32 ? key : null;
            }
            catch (FormatException)
            {
                return null;
            }
        }
    }

    public class DaldevelCryptoException : Exception
    {
        public DaldevelCryptoException(string message)
            : base(message)
        {
        }
    }
}
