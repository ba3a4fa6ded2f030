using System;

namespace CloudStorage2
{
	internal partial class ByteReader
	{
		/// <summary>Removes count bytes at offset; a reading place after them moves back with the bytes.</summary>
		public void RemoveRange(int offset, int count)
		{
			if (count <= 0) return;
			Buffer.BlockCopy(data, offset + count, data, offset, length - offset - count);
			length -= count;
			if (position >= offset + count) position -= count;
			else if (position > offset) position = offset;
		}
	}
}
