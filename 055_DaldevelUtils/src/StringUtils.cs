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

        public static bool IsNullOrEmpty(SecureString value)
        {
            return value == null || value.Length == 0;
        }

        public static string XmlEncode(string value)
        {
            return System.Security.SecurityElement.Escape(value ?? string.Empty);
        }

        /// <summary>
        /// The text without the double quotes around it.
        /// </summary>
        public static string RemoveQuotes(string value)
        {
            return value != null && value.Length >= 2 && value[0] == '"' && value[value.Length - 1] == '"' ? value.Substring(1, value.Length - 2) : value;
        }

        /// <summary>
        /// The text up to its first line break.
        /// </summary>
        public static string FirstLine(string value)
        {
            return (value ?? string.Empty).Split(new[] { '\r', '\n' }, 2)[0];
        }

        public static string Concat(string[] values, string separator)
        {
            return string.Join(separator, values ?? new string[0]);
        }

        public static bool AreCaseInsensitiveEquals(string first, string second)
        {
            return string.Equals(first, second, StringComparison.OrdinalIgnoreCase);
        }

        public static SecureString ToSecureString(string value)
        {
            var secure = new SecureString();
            foreach (var c in value ?? string.Empty)
            {
                secure.AppendChar(c);
            }

            return secure;
        }

        public static string FromSecureString(SecureString value)
        {
            if (value == null)
            {
                return null;
            }

            var pointer = System.Runtime.InteropServices.Marshal.SecureStringToGlobalAllocUnicode(value);
            try
            {
                return System.Runtime.InteropServices.Marshal.PtrToStringUni(pointer);
            }
            finally
            {
                System.Runtime.InteropServices.Marshal.ZeroFreeGlobalAllocUnicode(pointer);
            }
        }

        public static string NullToEmpty(string value)
        {
            return value ?? string.Empty;
        }

        public static byte[] HexStringToByteArray(string value)
        {
            var bytes = new byte[(value ?? string.Empty).Length / 2];
            for (var i = 0; i < bytes.Length; i++)
            {
                bytes[i] = Convert.ToByte(value.Substring(i * 2, 2), 16);
            }

            return bytes;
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
