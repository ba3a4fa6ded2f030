/*
 * Decrypts Base64-encoded DPAPI data under machine scope with no extra entropy, so any user on the
 * same machine can decrypt it. Returns either the raw bytes or UTF-8 text.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Daldevel.Recording.shared
{
    public static class ProtectedDataHelper
    {
        public static byte[] DecryptBytes(string encryptedString)
        {
            return ProtectedData.Unprotect(Convert.FromBase64String(encryptedString), null, DataProtectionScope.LocalMachine);
        }

        public static string DecryptString(string encryptedString)
        {
            var bytes = DecryptBytes(encryptedString);
            return Encoding.UTF8.GetString(bytes);
        }
    }
}
