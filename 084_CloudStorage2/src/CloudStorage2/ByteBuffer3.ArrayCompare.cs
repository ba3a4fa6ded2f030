namespace CloudStorage2
{
	internal sealed partial class ByteBuffer3
	{
		public static bool SameBytes(byte[] first, byte[] second) { return ByteArrayHelper.BytesEqual(first, second); }
	}
}
