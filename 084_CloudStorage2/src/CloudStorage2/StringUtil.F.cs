namespace CloudStorage2
{
    internal partial class StringUtil
    {
        public static string X(long value, int byteCount, bool upperCase) { return ByteArrayHelper.E(value, byteCount, upperCase); }
    }
}
