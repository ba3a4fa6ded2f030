using System;

namespace CloudStorage2
{
    /// <summary>The async components' names for the charset forms of TextDecoder.</summary>
    internal static class TextEncoding
    {
        public static string DecodeText(byte[] data, string charset) { return TextDecoder.Decode(data, charset); }

        public static string Decode(byte[] data, string charset) { return TextDecoder.Decode(data, charset); }

        public static string ByteToString(byte[] data, string charset) { return TextDecoder.Decode(data, charset); }

        public static string GetString(byte[] data, string charset) { return TextDecoder.Decode(data, charset); }

        public static byte[] GetBytes(string text, string charset) { return TextDecoder.Encode(text, charset); }

        public static byte[] EncodeText(string text, string charset) { return TextDecoder.Encode(text, charset); }
    }
}
