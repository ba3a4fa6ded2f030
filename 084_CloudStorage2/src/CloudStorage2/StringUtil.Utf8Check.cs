namespace CloudStorage2
{
    internal partial class StringUtil
    {
        public static bool tP(byte[] data) { return ByteArrayHelper.IsUtf8(data); }
    }
}
