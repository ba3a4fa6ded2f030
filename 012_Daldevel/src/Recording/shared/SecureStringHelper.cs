/*
 * Converts passwords from UTF-8 bytes or strings into SecureString, and back to a plain string
 * when a request needs it.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;

namespace Daldevel.Recording.shared
{
    public static class SecureStringHelper
    {
        /// <summary>
        /// A null array gives null. Otherwise each decoded UTF-8 character is appended, so the
        /// three bytes for "pé" yield a two-character string.
        /// </summary>
        public static SecureString CreateSecureString(byte[] array)
        {
            if (array == null)
            {
                return null;
            }

            var secureString = new SecureString();
            var chars = Encoding.UTF8.GetChars(array);

            foreach (char c in chars)
            {
                secureString.AppendChar(c);
            }

            return secureString;
        }

        public static SecureString CreateSecureString(string password)
        {
            return CreateSecureString(Encoding.UTF8.GetBytes(password));
        }

        internal static string GetString(SecureString value)
        {
            if (value == null)
            {
                return null;
            }

            // An empty SecureString and a disposed one both give an empty string, since reading
            // Length on a disposed one throws.
            try
            {
                if (value.Length == 0)
                {
                    return string.Empty;
                }
            }
            catch (ObjectDisposedException)
            {
                return string.Empty;
            }

            // The BSTR is an unmanaged plaintext copy, so it is freed in finally even if the
            // conversion throws.
            IntPtr ptr = Marshal.SecureStringToBSTR(value);
            try
            {
                return Marshal.PtrToStringBSTR(ptr);
            }
            finally
            {
                Marshal.FreeBSTR(ptr);
            }
        }
    }
}
