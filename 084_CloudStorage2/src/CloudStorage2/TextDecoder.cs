using System;
using System.Text;

namespace CloudStorage2
{
    /// <summary>
    /// Byte and text forms of a component's data and event fields in the charset the component is set to.
    /// An empty charset means UTF-8.
    /// </summary>
    internal static class TextDecoder
    {
        internal static Encoding GetEncoding(string charset)
        {
            return string.IsNullOrEmpty(charset) ? Encoding.UTF8 : Encoding.GetEncoding(charset);
        }

        public static string Decode(byte[] data, string charset)
        {
            return data == null ? "" : GetEncoding(charset).GetString(data);
        }

        public static string Decode(byte[] data, string charset, bool lenient)
        {
            return Decode(data, charset);
        }

        public static string Decode(byte[] data, int codePage)
        {
            return data == null ? "" : (codePage == 0 ? Encoding.UTF8 : Encoding.GetEncoding(codePage)).GetString(data);
        }

        public static string DecodeText(byte[] data, string charset) { return Decode(data, charset); }

        public static string BytesToString(byte[] data, string charset) { return Decode(data, charset); }

        public static string ToString(byte[] data, string charset) { return Decode(data, charset); }

        public static string DecodeUtf8(byte[] data) { return Decode(data, null); }

        public static byte[] Encode(string text, string charset)
        {
            return text == null ? new byte[0] : GetEncoding(charset).GetBytes(text);
        }

        public static byte[] EncodeText(string text, string charset) { return Encode(text, charset); }
    }
}
