using System;
using System.Text;

namespace CloudStorage2
{
	/// <summary>
	/// Growable byte buffer for encoders and protocol parsers: append, look at, cut and read back.
	/// Text is read back in the buffer's charset, Latin-1 unless one is set.
	/// </summary>
	internal sealed partial class ByteBuffer3
	{
		private byte[] data;
		private int length;

		/// <summary>Where pattern first lies wholly inside data[start..end), or -1.</summary>
		public static int IndexOf(byte[] data, byte[] pattern, int start, int end) { return BitWriter.IndexIn(data, pattern, start, end); }

		private void Ensure(int more)
		{
			if (length + more <= data.Length) return;
			byte[] grown = new byte[Math.Max(Math.Max(data.Length * 2, 16), length + more)];
			Buffer.BlockCopy(data, 0, grown, 0, length);
			data = grown;
		}

		private void AppendRange(byte[] source, int offset, int count)
		{
			if (source == null || count <= 0) return;
			Ensure(count);
			Buffer.BlockCopy(source, offset, data, length, count);
			length += count;
		}

		private void AppendOne(byte value)
		{
			Ensure(1);
			data[length++] = value;
		}

		private byte[] Copy(int offset, int count)
		{
			if (offset < 0) offset = 0;
			if (offset > length) offset = length;
			if (count > length - offset) count = length - offset;
			byte[] r = new byte[Math.Max(count, 0)];
			if (count > 0) Buffer.BlockCopy(data, offset, r, 0, count);
			return r;
		}

		private void RemoveFront(int offset, int count)
		{
			if (offset < 0 || count <= 0 || offset >= length) return;
			if (count > length - offset) count = length - offset;
			Buffer.BlockCopy(data, offset + count, data, offset, length - offset - count);
			length -= count;
		}

		private Encoding charset = Encoding.GetEncoding(28591);

		public ByteBuffer3() : this(64)
		{
		}

		public ByteBuffer3(int capacity)
		{
			data = new byte[Math.Max(capacity, 16)];
		}

		public ByteBuffer3(byte[] source) : this(source == null ? 16 : source.Length)
		{
			Write(source);
		}

		// reading
		public byte[] ToBytes() { return Copy(0, length); }
		/// <summary>The array under the content, changed in place by callers; the content is its first Size() bytes.</summary>
		public byte[] RawBuffer() { return data; }
		public byte[] ToArray() { return Copy(0, length); }
		public byte[] GetBytes() { return Copy(0, length); }
		/// <summary>The array under the content; the content is its first GetLength() bytes.</summary>
		public byte[] GetBuffer() { return data; }
		public byte[] ToArrayFrom(int offset) { return Copy(offset, length - offset); }
		public byte[] BytesFrom(int offset) { return Copy(offset, length - offset); }
		public byte[] BytesAt(int offset, int count) { return Copy(offset, count); }
		public int Size() { return length; }
		public int GetLength() { return length; }
		public int Count() { return length; }
		public byte ByteAt(int index) { return data[index]; }
		public byte GetByte(int index) { return data[index]; }
		public string GetText() { return charset.GetString(data, 0, length); }
		public string Text() { return GetText(); }

		/// <summary>The position where the pattern last starts, or -1.</summary>
		public int LastIndexOf(byte[] pattern)
		{
			for (int i = length - pattern.Length; i >= 0; i--)
			{
				int k = 0;
				while (k < pattern.Length && data[i + k] == pattern[k]) k++;
				if (k == pattern.Length) return i;
			}
			return -1;
		}

		// changing
		public void Empty() { length = 0; }
		public void Discard() { length = 0; }
		public void Clear() { length = 0; }
		public void Reset() { length = 0; }
		/// <summary>Cuts the content to count bytes.</summary>
		public ByteBuffer3 TruncateTo(int count) { if (count >= 0 && count < length) length = count; return this; }
		/// <summary>Removes count bytes from the offset.</summary>
		public ByteBuffer3 Remove(int offset, int count) { RemoveFront(offset, count); return this; }
		public void RemoveRange(int offset, int count) { RemoveFront(offset, count); }
		/// <summary>Puts the bytes in at the position.</summary>
		public void InsertAt(byte[] value, int position)
		{
			if (value == null) return;
			Ensure(value.Length);
			Buffer.BlockCopy(data, position, data, position + value.Length, length - position);
			Buffer.BlockCopy(value, 0, data, position, value.Length);
			length += value.Length;
		}
		/// <summary>Replaces the content with the first count bytes.</summary>
		public void ReplaceWith(byte[] value, int count) { length = 0; AppendRange(value, 0, Math.Min(count, value.Length)); }
		/// <summary>Sets the charset that text is read back in.</summary>
		public void SetCharset(string name) { charset = Encoding.GetEncoding(name); }
		/// <summary>Appends the text, one byte per char (a header's "Name: " that the value is folded after).</summary>
		public void AppendLatin1(string text) { Write(Encoding.GetEncoding(28591).GetBytes(text)); }

		// appending
		public ByteBuffer3 Write(byte[] value) { if (value != null) AppendRange(value, 0, value.Length); return this; }
		public void Write(byte[] value, int offset, int count) { AppendRange(value, offset, count); }
		public void Write(byte[] value, byte offset, byte count) { AppendRange(value, offset, count); }
		public void WriteRange(byte[] value, int offset, int count) { AppendRange(value, offset, count); }
		public void AppendBytes(byte[] value, int offset, int count) { AppendRange(value, offset, count); }
		public void Append(byte[] value, int offset, int count) { AppendRange(value, offset, count); }
		public void Append(byte[] value) { Write(value); }
		public void Add(byte[] value) { Write(value); }
		public void Put(byte[] value) { Write(value); }
		public void AddBytes(byte[] value) { Write(value); }
		public void Append(byte value) { AppendOne(value); }
		public void Append(int value) { AppendOne((byte)value); }
		public void AppendByte(byte value) { AppendOne(value); }
		public void WriteByte(int value) { AppendOne((byte)value); }
	}
}
