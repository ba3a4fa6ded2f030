namespace CloudStorage2
{
	internal sealed partial class BitWriter
	{
		/// <summary>Whether count bytes of a from aOffset equal count bytes of b from bOffset.</summary>
		public static bool RangesEqual(byte[] a, int aOffset, byte[] b, int bOffset, int count) { return ByteBuffer3.BytesEqual(a, aOffset, b, bOffset, count); }
	}
}
