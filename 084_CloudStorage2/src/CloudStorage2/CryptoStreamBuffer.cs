/*
 * Keeps separate read and write chunk lists, each seeded at construction with one chunk of eight
 * random bytes, and the getters expose those chunks' bytes. SetWriteData swaps the current write
 * chunk's bytes, and InsertChunk adds further write chunks ordered by offset.
 */
namespace CloudStorage2
{
	internal sealed class CryptoStreamBuffer
	{
		public CryptoStreamBuffer()
		{
			this.readChunk = this.CreateChunk();
			this.writeChunk = this.CreateChunk();
			this.readChunks.Add(this.readChunk);
			this.writeChunks.Add(this.writeChunk);
		}

		public byte[] GetReadData()
		{
			return this.readChunk.Data;
		}

		public byte[] GetWriteData()
		{
			return this.writeChunk.Data;
		}

		public byte[] GetReadSnapshot()
		{
			return this.readChunk.Data;
		}

		public byte[] GetPreviousData()
		{
			return this.previousData;
		}

		public void SetWriteData(byte[] data)
		{
			// Equal bytes change nothing, so previousData keeps the last value that actually
			// differed.
			if (!ByteBuffer3.SameBytes(data, this.writeChunk.Data))
			{
				this.previousData = this.writeChunk.Data;
				this.writeChunk.Data = data;
			}
		}

		public void InsertChunk(byte[] data, long offset)
		{
			// The scan stops at the first chunk whose Offset is strictly greater and passes the
			// new chunk and that index to S; with no such chunk the new one is appended after all
			// others, including any of equal offset.
			for (int i = 0; i < this.writeChunks.Count; i++)
			{
				ByteChunk chunk = (ByteChunk)this.writeChunks[i];
				if (chunk.Offset > offset)
				{
					this.writeChunks.S(new ByteChunk(data, offset), i);
					return;
				}
			}
			this.writeChunks.Add(new ByteChunk(data, offset));
		}

		private ByteChunk CreateChunk()
		{
			return new ByteChunk(CryptoHelpers.GenerateRandomBytes(8));
		}

		private ObjectList2 writeChunks = new ObjectList2();

		private ObjectList2 readChunks = new ObjectList2();

		private ByteChunk readChunk = null;

		private ByteChunk writeChunk = null;

		private long offset = 0L;

		private byte[] previousData = CryptoProviderBase.emptyBytes;
	}
}
