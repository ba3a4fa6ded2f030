using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace CloudStorage2
{
	/// <summary>
	/// Reads deflate data from the source stream and gives the decoded bytes. Subclasses read their
	/// format's header from S first and check its trailer in VerifyTrailer / VerifyChecksum, which
	/// run once the deflate data ends; the trailer bytes are read with M, ReadRaw, D and y.
	/// </summary>
	internal class CodecTransform : ContentStream
	{
		/// <summary>The compressed source.</summary>
		protected internal new ContentStream S;
		/// <summary>Compressed bytes used so far, header and trailer included.</summary>
		protected internal long L;
		protected internal long BytesRead { get { return L; } set { L = value; } }
		/// <summary>Closed.</summary>
		protected internal bool jci;
		/// <summary>CRC-32 of the decoded bytes, when a subclass sets it.</summary>
		protected internal Crc32 jcj;
		/// <summary>An expected CRC-32, 0 for none.</summary>
		protected internal int jck;
		/// <summary>Close the source with this stream.</summary>
		protected internal bool d = true;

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
			S = source;
			this.inflater = inflater;
			buffer = new byte[bufferSize > 0 ? bufferSize : 4096];
		}

		public ContentStream Source { get { return S; } }

		public void SetInnerFlag(bool value) { innerFlag = value; }
		public void SetKeepOpen(bool keep) { d = !keep; }
		/// <summary>With partial input the source may run dry for now: reads give 0 and go on when it has more.</summary>
		public void SetPartialInput(bool value) { partialInput = value; }
		/// <summary>Marks the data as raw deflate, without a header of its own.</summary>
		protected internal void o(bool rawDeflate) { raw = rawDeflate; }

		public override int Read(byte[] target, int offset, int count)
		{
			if (done || count == 0) return 0;
			while (true)
			{
				int n = inflater.Inflate(target, offset, count);
				if (n > 0)
				{
					if (jcj != null) jcj.Update(target, offset, n);
					return n;
				}
				if (inflater.Finished)
				{
					pushback = inflater.TakeRemaining();
					pushbackPosition = 0;
					L -= pushback.Length;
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
					int r = S.Read(buffer, 0, buffer.Length);
					if (r <= 0)
					{
						if (partialInput) return 0;
						throw new IOException("Unexpected end of compressed data.");
					}
					L += r;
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
			return !inflater.NeedsInput || S.Available() > 0 ? 1 : 0;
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
			return S.ReadByte();
		}

		/// <summary>Reads one byte of the source (header or trailer), -1 at its end.</summary>
		protected internal int D()
		{
			int value = ReadSourceByte();
			if (value >= 0) L++;
			return value;
		}

		/// <summary>Reads a 4-byte little-endian number from the source.</summary>
		protected internal int y()
		{
			byte[] b = M(4);
			return (int)o(b, 0, 4);
		}

		/// <summary>Reads count bytes of the source.</summary>
		protected internal byte[] M(int count)
		{
			byte[] result = new byte[count];
			for (int i = 0; i < count; i++)
			{
				int value = D();
				if (value < 0) throw new IOException("Unexpected end of compressed data.");
				result[i] = (byte)value;
			}
			return result;
		}

		protected internal byte[] ReadRaw(int count)
		{
			return M(count);
		}

		/// <summary>A little-endian number from the bytes.</summary>
		protected internal long o(byte[] data, int offset, int length)
		{
			long v = 0;
			for (int i = length - 1; i >= 0; i--) v = (v << 8) | data[offset + i];
			return v;
		}

		public override void Close()
		{
			if (jci) return;
			jci = true;
			if (d) S.CloseContent();
		}
	}
}
