namespace CloudStorage2
{
	internal sealed partial class ByteBuffer3
	{
		/// <summary>Makes room for at least capacity bytes (InBufferSize).</summary>
		public void EnsureCapacity(int capacity)
		{
			if (capacity > length) Ensure(capacity - length);
		}

		/// <summary>Whether the data starts with the prefix.</summary>
		public static bool HasPrefix(byte[] data, byte[] prefix)
		{
			if (data == null || prefix == null || data.Length < prefix.Length) return false;
			return BytesEqual(data, 0, prefix, 0, prefix.Length);
		}
	}
}
