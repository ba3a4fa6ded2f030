namespace CloudStorage2
{
    internal partial class StringUtil
    {
        public static string X(long value, int byteCount, bool upperCase) { return ByteArrayHelper.ToHexDigits(value, byteCount, upperCase); }

        /// <summary>A slice encoded (encode true) or decoded in a numbered format, e.g. 8 hexadecimal.</summary>
        public static byte[] v(int format, byte[] data, int offset, int count, bool encode) { return ByteArrayHelper.Transcode(format, data, offset, count, encode); }
    }
}
