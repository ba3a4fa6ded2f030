namespace CloudStorage2
{
	internal sealed partial class BitWriter
	{
		public static bool X(byte[] first, byte[] second) { return ByteArrayHelper.t(first, second); }
	}
}
