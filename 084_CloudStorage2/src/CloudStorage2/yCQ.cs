namespace CloudStorage2
{
	/// <summary>
	/// Reads another stream through a buffer of the given size, so a decoder can take input in
	/// blocks; wrapping a stream that is already one of these is not needed.
	/// </summary>
	internal sealed class yCQ : ContentStream
	{
		private readonly ContentStream source;
		private readonly byte[] buffer;
		private int position;
		private int count;

		public yCQ(ContentStream source, int size)
		{
			this.source = source;
			buffer = new byte[size > 0 ? size : 4096];
		}

		public override int Read(byte[] target, int offset, int length)
		{
			if (position == count)
			{
				count = source.Read(buffer, 0, buffer.Length);
				position = 0;
				if (count <= 0)
				{
					count = 0;
					return 0;
				}
			}
			int n = System.Math.Min(length, count - position);
			System.Buffer.BlockCopy(buffer, position, target, offset, n);
			position += n;
			return n;
		}

		public override int ReadByte()
		{
			byte[] one = new byte[1];
			return Read(one, 0, 1) <= 0 ? -1 : one[0];
		}

		public override int Available()
		{
			return (count - position) + source.Available();
		}

		public override void Close()
		{
			source.Close();
		}
	}
}
