using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace CloudStorage2
{
	/// <summary>
	/// Reads deflate data from the source stream and gives the decoded bytes. Subclasses read their
	/// format's header from CompressedSource first and check its trailer in VerifyTrailer / VerifyChecksum, which
	/// run once the deflate data ends; the trailer bytes are read with ReadSourceBytes, ReadRaw, ReadSourceByteCounted and ReadLittleEndianInt.
	/// </summary>
	internal class CodecTransform : ContentStream
	{
		/// <summary>The compressed source.</summary>
		protected internal ContentStream CompressedSource;
		/// <summary>Compressed bytes used so far, header and trailer included.</summary>
		protected internal long CompressedBytesUsed;
		protected internal long BytesRead { get { return CompressedBytesUsed; } set { CompressedBytesUsed = value; } }
		/// <summary>Closed.</summary>
		protected internal bool closed;
		/// <summary>CRC-32 of the decoded bytes, when a subclass sets it.</summary>
		protected internal Crc32 crc;
		/// <summary>An expected CRC-32, 0 for none.</summary>
		protected internal int expectedCrc;
		/// <summary>Close the source with this stream.</summary>
		protected internal bool closeSource = true;

		private readonly Inflater inflater;
		private readonly byte[] buffer;
		private byte[] pushback = new byte[0];
		private int pushbackPosition;
		private bool done;
		private bool partialInput;
		private bool innerFlag;
		private bool raw;

		public CodecTransform(ContentStream source) : this(source, new Inflater(), 4096)
		{
		}

		public CodecTransform(ContentStream source, Inflater inflater, int bufferSize)
		{
			CompressedSource = source;
			this.inflater = inflater;
			buffer = new byte[bufferSize > 0 ? bufferSize : 4096];
		}

		public ContentStream Source { get { return CompressedSource; } }

		public void SetInnerFlag(bool value) { innerFlag = value; }
		public void SetKeepOpen(bool keep) { closeSource = !keep; }
		/// <summary>With partial input the source may run dry for now: reads give 0 and go on when it has more.</summary>
		public void SetPartialInput(bool value) { partialInput = value; }
		/// <summary>Marks the data as raw deflate, without a header of its own.</summary>
		protected internal void SetRawDeflate(bool rawDeflate) { raw = rawDeflate; }

		public override int Read(byte[] target, int offset, int count)
		{
			if (done || count == 0) return 0;
			while (true)
			{
				int n = inflater.Inflate(target, offset, count);
				if (n > 0)
				{
					if (crc != null) crc.Update(target, offset, n);
					return n;
				}
				if (inflater.Finished)
				{
					pushback = inflater.TakeRemaining();
					pushbackPosition = 0;
					CompressedBytesUsed -= pushback.Length;
					done = true;
					if (!partialInput)
					{
						VerifyTrailer();
						VerifyChecksum();
					}
					return 0;
				}
				if (inflater.NeedsInput)
				{
					int r = CompressedSource.Read(buffer, 0, buffer.Length);
					if (r <= 0)
					{
						if (partialInput) return 0;
						throw new IOException("Unexpected end of compressed data.");
					}
					CompressedBytesUsed += r;
					inflater.SetInput(buffer, 0, r);
				}
			}
		}

		public override int ReadByte()
		{
			byte[] one = new byte[1];
			return Read(one, 0, 1) <= 0 ? -1 : one[0];
		}

		public override Task<int> ReadAsync(byte[] target, int offset, int count, CancellationToken cancellationToken)
		{
			return Task.FromResult(Read(target, offset, count));
		}

		/// <summary>1 while decoded bytes may follow without waiting, 0 otherwise.</summary>
		public override int Available()
		{
			if (done) return 0;
			return !inflater.NeedsInput || CompressedSource.Available() > 0 ? 1 : 0;
		}

		/// <summary>Checks the format's trailer once the deflate data has ended.</summary>
		protected internal virtual void VerifyTrailer()
		{
		}

		protected internal virtual void VerifyChecksum()
		{
		}

		private int ReadSourceByte()
		{
			if (pushbackPosition < pushback.Length) return pushback[pushbackPosition++];
			return CompressedSource.ReadByte();
		}

		/// <summary>Reads one byte of the source (header or trailer), -1 at its end.</summary>
		protected internal int ReadSourceByteCounted()
		{
			int value = ReadSourceByte();
			if (value >= 0) CompressedBytesUsed++;
			return value;
		}

		/// <summary>Reads a 4-byte little-endian number from the source.</summary>
		protected internal int ReadLittleEndianInt()
		{
			byte[] b = ReadSourceBytes(4);
			return (int)LittleEndianValue(b, 0, 4);
		}

		/// <summary>Reads count bytes of the source.</summary>
		protected internal byte[] ReadSourceBytes(int count)
		{
			byte[] result = new byte[count];
			for (int i = 0; i < count; i++)
			{
				int value = ReadSourceByteCounted();
				if (value < 0) throw new IOException("Unexpected end of compressed data.");
				result[i] = (byte)value;
			}
			return result;
		}

		protected internal byte[] ReadRaw(int count)
		{
			return ReadSourceBytes(count);
		}

		/// <summary>A little-endian number from the bytes.</summary>
		protected internal long LittleEndianValue(byte[] data, int offset, int length)
		{
			long v = 0;
			for (int i = length - 1; i >= 0; i--) v = (v << 8) | data[offset + i];
			return v;
		}

		public override void Close()
		{
			if (closed) return;
			closed = true;
			if (closeSource) CompressedSource.CloseContent();
		}
	}
}
