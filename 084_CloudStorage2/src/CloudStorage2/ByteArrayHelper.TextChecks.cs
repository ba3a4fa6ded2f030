using System.Text;

namespace CloudStorage2
{
    internal static partial class ByteArrayHelper
    {
        // Whether the text is plain ASCII (a host name that needs no IDN form, a URL that needs no
        // encoding).
        public static bool IsAscii(string text)
        {
            foreach (char c in text ?? "") if (c > 127) return false;
            return true;
        }

        // Whether the bytes are well-formed UTF-8 (a URL-decoded query value is then read as UTF-8).
        public static bool IsUtf8(byte[] data)
        {
            try
            {
                new UTF8Encoding(false, true).GetString(data ?? new byte[0]);
                return true;
            }
            catch (DecoderFallbackException)
            {
                return false;
            }
        }
    }
}
