using System;
using System.Security;

namespace Daldevel.Utils
{
    public static class StringUtils
    {
        public static int CharCount(string value, char character)
        {
            var count = 0;

            foreach (var c in value)
            {
                if (c == character)
                {
                    count++;
                }
            }

            return count;
        }

        public static SecureString EmptySecureString => new SecureString();

        public static bool AreCaseInsensitiveEquals(string first, string second)
        {
            return string.Equals(first, second, StringComparison.OrdinalIgnoreCase);
        }

        public static bool IsGuid(string value)
        {
            return Guid.TryParse(value, out _);
        }

        public static string EncodeBase64(byte[] data)
        {
            return data == null ? string.Empty : Convert.ToBase64String(data);
        }

        public static byte[] DecodeBase64(string value)
        {
            return string.IsNullOrEmpty(value) ? new byte[0] : Convert.FromBase64String(value);
        }
    }
}
