namespace CloudStorage2
{
	internal sealed partial class ByteBuffer3
	{
		public static bool u(byte[] first, byte[] second) { return ByteArrayHelper.t(first, second); }
	}
}
