using System;
using System.Text;

namespace CloudStorage2
{
	/// <summary>
	/// Growable byte buffer with a read position, for the binary protocols (TLS records and
	/// handshakes, HTTP/2 and HTTP/3 frames, SSH blobs, DNS records). Writes append at the end,
	/// reads take from the read position; numbers are big-endian.
	/// </summary>
	internal partial class ByteReader
	{
		private byte[] data;
		private int length;
		private int position;
		protected int ReadOffset { get { return position; } set { position = value; } }
		protected int ContentLength { get { return length; } set { length = value; } }

		public ByteReader() : this(64)
		{
		}

		public ByteReader(int capacity)
		{
			data = new byte[Math.Max(capacity, 16)];
		}

		public ByteReader(byte[] source) : this(source, 0, source == null ? 0 : source.Length)
		{
		}

		public ByteReader(byte[] source, int offset, int count)
		{
			data = new byte[Math.Max(count, 16)];
			if (count > 0) Buffer.BlockCopy(source, offset, data, 0, count);
			length = count;
		}

		/// <summary>Empties the buffer.</summary>
		public virtual void Reset()
		{
			length = 0;
			position = 0;
		}

		/// <summary>Rewinds: reading starts again at the first byte.</summary>
		public void Rewind() { position = 0; }
		public void Clear() { Reset(); }

		/// <summary>Replaces the content with the bytes and reads from the start.</summary>
		public void SetContent(byte[] source)
		{
			Reset();
			WriteBytes(source);
		}

		// the content
		/// <summary>The content (its GetLength() bytes), as the callers that take the array whole need it.</summary>
		public byte[] GetContent() { return ToArray(); }
		public int GetLength() { return length; }
		public byte[] ToArray()
		{
			byte[] r = new byte[length];
			Buffer.BlockCopy(data, 0, r, 0, length);
			return r;
		}

		// writing
		private void Ensure(int more)
		{
			if (length + more <= data.Length) return;
			byte[] grown = new byte[Math.Max(data.Length * 2, length + more)];
			Buffer.BlockCopy(data, 0, grown, 0, length);
			data = grown;
		}

		public void AppendByte(byte value)
		{
			Ensure(1);
			data[length++] = value;
		}

		private void WriteNumber(long value, int bytes)
		{
			Ensure(bytes);
			for (int i = bytes - 1; i >= 0; i--) data[length++] = (byte)(value >> (8 * i));
		}

		public virtual void WriteUInt8(int value) { WriteNumber(value, 1); }
		public virtual void WriteUInt16(int value) { WriteNumber(value, 2); }
		public void WriteInt16(short value) { WriteNumber(value, 2); }
		public void WriteUInt24(int value) { WriteNumber(value, 3); }
		public virtual void WriteUInt32(int value) { WriteNumber(value, 4); }
		public void WriteLongAsUInt32(long value) { WriteNumber(value, 4); }
		public virtual void WriteUInt64(long value) { WriteNumber(value, 8); }

		public void WriteBytes(byte[] source)
		{
			if (source != null) WriteBytes(source, 0, source.Length);
		}

		public void WriteBytes(byte[] source, int offset, int count)
		{
			if (count <= 0) return;
			Ensure(count);
			Buffer.BlockCopy(source, offset, data, length, count);
			length += count;
		}

		/// <summary>Appends count random bytes.</summary>
		public void WriteRandomBytes(int count)
		{
			byte[] r = new byte[count];
			new RandomSource().NextBytes(r);
			WriteBytes(r);
		}

		/// <summary>Appends the text's bytes as they are (ASCII).</summary>
		public void WriteAscii(string text)
		{
			WriteBytes(Encoding.ASCII.GetBytes(text ?? ""));
		}

		/// <summary>Appends a length-prefixed (four bytes) string.</summary>
		public void WriteLengthPrefixedString(string text)
		{
			byte[] b = Encoding.UTF8.GetBytes(text ?? "");
			WriteUInt32(b.Length);
			WriteBytes(b);
		}

		/// <summary>Appends a length-prefixed (four bytes) block.</summary>
		public void WriteLengthPrefixedBytes(byte[] block)
		{
			WriteUInt32(block == null ? 0 : block.Length);
			WriteBytes(block);
		}

		// changing what is written
		public void SetByteAt(int at, byte value) { data[at] = value; }

		/// <summary>Whether numbers are read and put little-endian (ByteWriter) rather than big-endian.</summary>
		protected virtual bool LittleEndian { get { return false; } }

		private void PutNumber(int at, long value, int bytes)
		{
			for (int i = 0; i < bytes; i++) data[at + i] = (byte)(value >> (8 * (LittleEndian ? i : bytes - 1 - i)));
		}

		public void PutUInt16At(int at, long value) { PutNumber(at, value, 2); }
		public void PutUInt16At(int at, int value) { PutNumber(at, value, 2); }
		public void PutUInt24At(int at, int value) { PutNumber(at, value, 3); }
		public void PutUInt32At(int at, int value) { PutNumber(at, value, 4); }

		// reading at a place
		public byte ByteAt(int at) { return data[at]; }
		public int UInt16At(int at) { return (data[at] << 8) | data[at + 1]; }
		public int UInt24At(int at) { return (data[at] << 16) | (data[at + 1] << 8) | data[at + 2]; }
		public int UInt32At(int at) { return (data[at] << 24) | (data[at + 1] << 16) | (data[at + 2] << 8) | data[at + 3]; }

		public byte[] BytesAt(int at, int count)
		{
			byte[] r = new byte[count];
			Buffer.BlockCopy(data, at, r, 0, count);
			return r;
		}

		/// <summary>The bytes from the place to the end.</summary>
		public byte[] BytesFrom(int at) { return BytesAt(at, length - at); }

		// reading on
		public int GetPosition() { return position; }
		public void SetPosition(int at) { position = at; }
		/// <summary>Skips count bytes.</summary>
		public void Skip(int count) { position += count; }
		public int Remaining() { return length - position; }

		private long ReadNumber(int bytes)
		{
			if (position + bytes > length) throw new CryptoException(1, "Unexpected end of data.");
			long v = 0;
			for (int k = 0; k < bytes; k++) v = LittleEndian ? v | ((long)data[position++] << (8 * k)) : (v << 8) | data[position++];
			return v;
		}

		public byte ReadByte() { return (byte)ReadNumber(1); }
		public short ReadInt16() { return (short)ReadNumber(2); }
		public int ReadUInt16() { return (int)ReadNumber(2); }
		public int ReadUInt24() { return (int)ReadNumber(3); }
		public int ReadInt32() { return (int)ReadNumber(4); }
		public long ReadInt64() { return ReadNumber(8); }
		public long ReadInteger(int bytes) { return ReadNumber(bytes); }

		public byte[] ReadBytes(int count)
		{
			if (count < 0 || position + count > length) throw new CryptoException(1, "Unexpected end of data.");
			byte[] r = BytesAt(position, count);
			position += count;
			return r;
		}

		/// <summary>The rest of the bytes.</summary>
		public byte[] ReadRest() { return ReadBytes(length - position); }

		/// <summary>Reads an eight-byte signature, cut at its first zero byte.</summary>
		public string ReadSignature()
		{
			byte[] b = ReadBytes(8);
			int end = Array.IndexOf(b, (byte)0);
			return Encoding.ASCII.GetString(b, 0, end < 0 ? b.Length : end);
		}
	}
}
