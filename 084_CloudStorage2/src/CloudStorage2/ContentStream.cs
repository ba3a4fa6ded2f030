using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace CloudStorage2
{
	/// <summary>
	/// Byte stream of the engine's newer generation, read and write in one type. By default every
	/// operation works on the .NET stream UnderlyingStream that a subclass opens; subclasses that filter or
	/// generate data override the operations instead. Read returns 0 and ReadByte -1 at the end.
	/// </summary>
	internal abstract class ContentStream
	{
		/// <summary>The .NET stream under this one, or null.</summary>
		public Stream UnderlyingStream;

		protected ContentStream()
		{
		}

		protected ContentStream(Stream stream)
		{
			UnderlyingStream = stream;
		}

		private Stream Inner
		{
			get
			{
				if (UnderlyingStream == null) throw new NotSupportedException();
				return UnderlyingStream;
			}
		}

		// reading
		public virtual int ReadByte()
		{
			byte[] one = new byte[1];
			return Read(one, 0, 1) <= 0 ? -1 : one[0];
		}

		public virtual int Read(byte[] buffer)
		{
			return Read(buffer, 0, buffer.Length);
		}

		public virtual int Read(byte[] buffer, int offset, int count)
		{
			if (UnderlyingStream != null) return UnderlyingStream.Read(buffer, offset, count);
			int read = 0;
			while (read < count)
			{
				int value = ReadByte();
				if (value == -1) break;
				buffer[offset + read++] = (byte)value;
			}
			return read;
		}

		public virtual Task<int> ReadAsync(byte[] buffer, int offset, int count, CancellationToken cancellationToken)
		{
			if (UnderlyingStream != null) return UnderlyingStream.ReadAsync(buffer, offset, count, cancellationToken);
			return Task.FromResult(Read(buffer, offset, count));
		}

		public Task<int> ReadAsync(byte[] buffer, int offset, int count)
		{
			return ReadAsync(buffer, offset, count, CancellationToken.None);
		}

		public virtual Task<int> ReadAsync(byte[] buffer)
		{
			return ReadAsync(buffer, 0, buffer.Length, CancellationToken.None);
		}

		public virtual Task<int> ReadBufferAsync(byte[] buffer)
		{
			return ReadAsync(buffer, 0, buffer.Length, CancellationToken.None);
		}

		public virtual int ReadChunk(byte[] buffer)
		{
			return Read(buffer, 0, buffer.Length);
		}

		public virtual Task<int> ReadChunkAsync(byte[] buffer)
		{
			return ReadAsync(buffer, 0, buffer.Length, CancellationToken.None);
		}

		public Task<int> ReadChunkAsync(byte[] buffer, int offset, int count)
		{
			return ReadAsync(buffer, offset, count, CancellationToken.None);
		}

		/// <summary>Reads until count bytes are in or the stream ends; returns the bytes read.</summary>
		public int ReadFully(byte[] buffer, int offset, int count)
		{
			int total = 0;
			while (total < count)
			{
				int n = Read(buffer, offset + total, count - total);
				if (n <= 0) break;
				total += n;
			}
			return total;
		}

		public int ReadNextByte() { return ReadByte(); }
		public int ReadByteValue() { return ReadByte(); }
		public int ReadInto(byte[] buffer) { return Read(buffer); }
		public Task<int> ReadIntoAsync(byte[] buffer, int offset, int count) { return ReadAsync(buffer, offset, count, CancellationToken.None); }
		public Task<int> ReadIntoAsync(byte[] buffer) { return ReadAsync(buffer); }

		/// <summary>Bytes left to read without blocking.</summary>
		public virtual int Available()
		{
			if (UnderlyingStream != null && UnderlyingStream.CanSeek) return (int)Math.Min(int.MaxValue, Math.Max(0, UnderlyingStream.Length - UnderlyingStream.Position));
			return 0;
		}

		public virtual int BytesAvailable() { return Available(); }
		public int AvailableCount() { return Available(); }

		/// <summary>Moves count bytes on (back when negative); returns how far it moved.</summary>
		public virtual long Seek(long count)
		{
			if (UnderlyingStream != null && UnderlyingStream.CanSeek)
			{
				long before = UnderlyingStream.Position;
				long target = Math.Max(0, Math.Min(UnderlyingStream.Length, before + count));
				UnderlyingStream.Position = target;
				return target - before;
			}
			if (count <= 0) return 0;
			byte[] skip = new byte[4096];
			long moved = 0;
			while (moved < count)
			{
				int n = Read(skip, 0, (int)Math.Min(skip.Length, count - moved));
				if (n <= 0) break;
				moved += n;
			}
			return moved;
		}

		public long Skip(long count) { return Seek(count); }

		public virtual bool CanSeek() { return UnderlyingStream != null && UnderlyingStream.CanSeek; }
		public bool IsSeekable() { return CanSeek(); }

		// writing
		public virtual void WriteByte(int value)
		{
			Write(new byte[] { (byte)value }, 0, 1);
		}

		public virtual void Write(int value) { WriteByte(value); }
		public virtual void Write(char value) { WriteByte(value); }
		public virtual void Write(long value) { WriteByte((int)value); }
		public virtual void Write(string value) { Write(System.Text.Encoding.UTF8.GetBytes(value ?? "")); }

		public virtual void Write(byte[] buffer)
		{
			Write(buffer, 0, buffer.Length);
		}

		public virtual void Write(byte[] buffer, int offset, int count)
		{
			if (UnderlyingStream != null) { UnderlyingStream.Write(buffer, offset, count); return; }
			for (int i = 0; i < count; i++) WriteByte(buffer[offset + i]);
		}

		public virtual Task WriteAsync(byte[] buffer, int offset, int count, CancellationToken cancellationToken)
		{
			if (UnderlyingStream != null) return UnderlyingStream.WriteAsync(buffer, offset, count, cancellationToken);
			Write(buffer, offset, count);
			return Task.FromResult(0);
		}

		public Task WriteAsync(byte[] buffer, int offset, int count)
		{
			return WriteAsync(buffer, offset, count, CancellationToken.None);
		}

		public Task WriteBytesAsync(byte[] buffer, int offset, int count) { return WriteAsync(buffer, offset, count, CancellationToken.None); }
		public void WriteBytes(byte[] buffer, int offset, int count) { Write(buffer, offset, count); }
		public void Put(byte[] buffer) { Write(buffer); }
		public void Put(int value) { WriteByte(value); }
		public void Put(uint value) { WriteByte((int)value); }
		public void Put(byte value) { WriteByte(value); }

		public virtual void Flush()
		{
			if (UnderlyingStream != null) UnderlyingStream.Flush();
		}

		public virtual Task FlushAsync(CancellationToken cancellationToken)
		{
			Flush();
			return Task.FromResult(0);
		}

		public Task FlushAsync() { return FlushAsync(CancellationToken.None); }
		public Task FlushContentAsync() { return FlushAsync(CancellationToken.None); }
		public void FlushContent() { Flush(); }

		/// <summary>Ends the data: writes whatever a filter still holds.</summary>
		public virtual void Finish()
		{
			Flush();
		}

		public virtual void Close()
		{
			if (UnderlyingStream != null) UnderlyingStream.Close();
		}

		public void CloseStream() { Close(); }
		public void CloseContent() { Close(); }

		public static explicit operator Stream(ContentStream stream)
		{
			if (stream == null) return null;
			return new ContentStreamAdapter(stream);
		}

		public static explicit operator ContentStream(Stream stream)
		{
			if (stream == null) return null;
			ContentStreamAdapter view = stream as ContentStreamAdapter;
			if (view != null) return view.Source;
			return new StreamContent(stream);
		}

		private sealed class StreamContent : ContentStream
		{
			internal StreamContent(Stream stream) : base(stream)
			{
			}
		}
	}

	/// <summary>
	/// The .NET Stream view of a ContentStream.
	/// </summary>
	internal sealed class ContentStreamAdapter : Stream
	{
		internal readonly ContentStream Source;

		internal ContentStreamAdapter(ContentStream source)
		{
			Source = source;
		}

		public override bool CanRead { get { return true; } }
		public override bool CanSeek { get { return Source.UnderlyingStream != null && Source.UnderlyingStream.CanSeek; } }
		public override bool CanWrite { get { return true; } }
		public override long Length { get { if (Source.UnderlyingStream != null) return Source.UnderlyingStream.Length; throw new NotSupportedException(); } }

		public override long Position
		{
			get { if (Source.UnderlyingStream != null) return Source.UnderlyingStream.Position; throw new NotSupportedException(); }
			set { if (Source.UnderlyingStream != null) Source.UnderlyingStream.Position = value; else throw new NotSupportedException(); }
		}

		public override int Read(byte[] buffer, int offset, int count) { return Source.Read(buffer, offset, count); }
		public override int ReadByte() { return Source.ReadByte(); }
		public override void Write(byte[] buffer, int offset, int count) { Source.Write(buffer, offset, count); }
		public override void WriteByte(byte value) { Source.WriteByte(value); }
		public override void Flush() { Source.Flush(); }
		public override long Seek(long offset, SeekOrigin origin)
		{
			if (Source.UnderlyingStream != null) return Source.UnderlyingStream.Seek(offset, origin);
			throw new NotSupportedException();
		}
		public override void SetLength(long value) { if (Source.UnderlyingStream != null) Source.UnderlyingStream.SetLength(value); else throw new NotSupportedException(); }

		protected override void Dispose(bool disposing)
		{
			if (disposing) Source.Close();
			base.Dispose(disposing);
		}
	}

	/// <summary>
	/// Read-only file stream.
	/// </summary>
	internal sealed class FileChunkReader : ContentStream
	{
		internal FileChunkReader(string path)
		{
			try
			{
				UnderlyingStream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
			}
			catch (Exception ex)
			{
				throw new IOException(ex.Message, ex);
			}
		}

		internal FileChunkReader(LocalFileInfo source) : this(source.GetPath())
		{
		}
	}

	/// <summary>
	/// Collects writes in memory and hands them to the wrapped stream in blocks.
	/// </summary>
	internal sealed class BufferedOutputStream : ContentStream
	{
		private readonly ContentStream target;
		private readonly byte[] buffer = new byte[8192];
		private int count;

		internal BufferedOutputStream(ContentStream target)
		{
			this.target = target;
		}

		public override void WriteByte(int value)
		{
			if (count == buffer.Length) FlushBuffer();
			buffer[count++] = (byte)value;
		}

		public override void Write(byte[] data, int offset, int length)
		{
			if (length >= buffer.Length)
			{
				FlushBuffer();
				target.Write(data, offset, length);
				return;
			}
			if (length > buffer.Length - count) FlushBuffer();
			Buffer.BlockCopy(data, offset, buffer, count, length);
			count += length;
		}

		private void FlushBuffer()
		{
			if (count > 0)
			{
				target.Write(buffer, 0, count);
				count = 0;
			}
		}

		public override void Flush()
		{
			FlushBuffer();
			target.Flush();
		}

		public override void Close()
		{
			Flush();
			target.Close();
		}
	}

	/// <summary>
	/// Stream that writes into and reads from memory; GetWrittenBytes() and ToArray() give all that was written.
	/// </summary>
	internal sealed class MemoryBuffer : ContentStream
	{
		internal MemoryBuffer() : base(new MemoryStream())
		{
		}

		private MemoryStream Memory { get { return (MemoryStream)UnderlyingStream; } }

		public byte[] GetWrittenBytes() { return Memory.ToArray(); }
		public byte[] ToArray() { return Memory.ToArray(); }
		public long GetLongLength() { return Memory.Length; }
		public int GetLength() { return (int)Memory.Length; }
		public void Reset() { Memory.SetLength(0); }
		public void Clear() { Reset(); }

		public override void Close()
		{
		}
	}
}
