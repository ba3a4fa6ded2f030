namespace CloudStorage2
{
	internal sealed partial class BitWriter
	{
		public static bool SameBytes(byte[] first, byte[] second) { return ByteArrayHelper.BytesEqual(first, second); }
	}
}
