using System;

namespace CloudStorage2
{
	internal sealed class InputBufferStream : ContentStream
	{
		private ByteBuffer3 data = new ByteBuffer3();

		private int position = -1;

		public InputBufferStream()
		{
		}

		public void AddBytes(byte[] bytes)
		{
			data.Append(bytes);
		}

		public void AddRange(byte[] bytes, int offset, int count)
		{
			data.Append(bytes, offset, count);
		}

		public void MarkComplete()
		{
			// position is -1 when nothing has been read yet; otherwise the bytes
			// up to and including position are removed and reading restarts at the front.
			if (this.position >= 0 && data.Count() > 0)
			{
				data.RemoveRange(0, this.position + 1);
				this.position = -1;
			}
		}

		public override int ReadByte()
		{
			this.position++;
			if (this.position >= 0 && this.position < data.Count())
			{
				return (int)(data.GetByte(this.position)) & 255;
			}
			else
			{
				// Reading past the end clears all data and returns -1.
				this.position = -1;
				data.Clear();
				return -1;
			}
		}

		public override int Available()
		{
			// position points at the last byte returned, hence the extra minus one.
			if (this.position < 0) return data.Count(); else return data.Count() - this.position - 1;
		}

		public override void Close()
		{
			data.Clear();
			this.position = -1;
		}
	}
}
