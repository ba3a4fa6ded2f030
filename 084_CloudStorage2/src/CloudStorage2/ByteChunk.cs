/*
 * Holds a byte array with an offset and flags; the one-argument constructor leaves Offset at zero.
 */
using System;

namespace CloudStorage2
{
	internal sealed class ByteChunk
	{
		public ByteChunk(byte[] data)
		{
			this.Data = data;
		}

		public ByteChunk(byte[] data, long offset)
		{
			this.Data = data;
			this.Offset = offset;
		}

		public byte[] Data = null;

		public long Offset = 0L;

		public int Flags = 0;
	}
}
