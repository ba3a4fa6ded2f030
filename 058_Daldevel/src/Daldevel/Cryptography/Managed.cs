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

        private static byte[] NormalizeKey(byte[] key)
        {
            using (var sha = SHA256.Create())
            {
                return key != null && key.Length == 32 ? key : sha.ComputeHash(key ?? new byte[0]);
            }
        }
    }
}
