namespace CloudStorage2
{
	internal sealed partial class ByteBuffer3
	{
		/// <summary>Whether count bytes of a from aOffset equal count bytes of b from bOffset.</summary>
		public static bool BytesEqual(byte[] a, int aOffset, byte[] b, int bOffset, int count)
		{
			if (a == null || b == null || aOffset + count > a.Length || bOffset + count > b.Length) return false;
			for (int i = 0; i < count; i++)
			{
				if (a[aOffset + i] != b[bOffset + i]) return false;
			}
			return true;
		}

		public static bool RangesEqual(byte[] a, int aOffset, byte[] b, int bOffset, int count) { return BytesEqual(a, aOffset, b, bOffset, count); }
	}
}
