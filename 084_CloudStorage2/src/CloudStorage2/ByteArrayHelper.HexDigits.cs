namespace CloudStorage2
{
    internal static partial class ByteArrayHelper
    {
        /// <summary>
        /// The low byteCount bytes of value as hex digits, two per byte (0x50 with 4 bytes gives
        /// 00000050), in upper case when upperCase is set.
        /// </summary>
        public static string ToHexDigits(long value, int byteCount, bool upperCase)
        {
            if (byteCount < 8) value &= (1L << (byteCount * 8)) - 1;
            return value.ToString(upperCase ? "X" : "x").PadLeft(byteCount * 2, '0');
        }
    }
}
