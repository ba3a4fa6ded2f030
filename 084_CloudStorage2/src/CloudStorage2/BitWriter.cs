using System;
using System.Text;

namespace CloudStorage2
{
	/// <summary>
	/// Growable byte buffer of the engine's older generation (protocol lines, DNS and ASN.1
	/// encoding, compression output). Besides whole bytes it takes bit fields, least significant
	/// bit first, as deflate writes them; a started byte is part of the content, padded with zeros.
	/// </summary>
	internal sealed partial class BitWriter
	{
		private byte[] data;
		private int length;
		private int bitCount;
		private Encoding charset = Encoding.GetEncoding(28591);

		public BitWriter() : this(64)
		{
		}

		public BitWriter(int capacity)
		{
			data = new byte[Math.Max(capacity, 16)];
		}

		public BitWriter(byte[] source) : this(source == null ? 16 : source.Length)
		{
			Add(source);
		}

		private void Ensure(int more)
		{
			if (length + more <= data.Length) return;
			byte[] grown = new byte[Math.Max(data.Length * 2, length + more)];
			Buffer.BlockCopy(data, 0, grown, 0, length);
			data = grown;
		}

		private BitWriter AppendRange(byte[] source, int offset, int count)
		{
			bitCount = 0;
			if (source == null || count <= 0) return this;
			Ensure(count);
			Buffer.BlockCopy(source, offset, data, length, count);
			length += count;
			return this;
		}

		private byte[] Copy(int offset, int count)
		{
			offset = Math.Max(0, Math.Min(offset, length));
			count = Math.Max(0, Math.Min(count, length - offset));
			byte[] r = new byte[count];
			Buffer.BlockCopy(data, offset, r, 0, count);
			return r;
		}

		// bits
		/// <summary>Writes the low count bits of value, least significant first.</summary>
		public void WriteBits(int value, int count)
		{
			for (int k = 0; k < count; k++)
			{
				if (bitCount == 0)
				{
					Ensure(1);
					data[length++] = 0;
				}
				if (((value >> k) & 1) != 0) data[length - 1] |= (byte)(1 << bitCount);
				bitCount = (bitCount + 1) & 7;
			}
		}

		/// <summary>Whether the data begins with the prefix's bytes.</summary>
		public static bool StartsWith(byte[] data, byte[] prefix) { return ByteBuffer3.HasPrefix(data, prefix); }
		public static bool HasPrefix(byte[] data, byte[] prefix) { return StartsWith(data, prefix); }

		/// <summary>Where pattern first lies wholly inside data[start..end), or -1.</summary>
		public static int IndexIn(byte[] data, byte[] pattern, int start, int end)
		{
			for (int i = Math.Max(start, 0); i + pattern.Length <= end; i++)
			{
				int k = 0;
				while (k < pattern.Length && data[i + k] == pattern[k]) k++;
				if (k == pattern.Length) return i;
			}
			return -1;
		}

		/// <summary>True when no whole byte is waiting; a started bit byte does not count.</summary>
		public bool IsEmpty() { return (bitCount == 0 ? length : length - 1) <= 0; }

		/// <summary>Closes a started bit byte, so that it is taken out with the others.</summary>
		public void FlushBits() { bitCount = 0; }

		/// <summary>Moves up to count whole bytes from the front into output.</summary>
		public int Drain(byte[] output, int offset, int count)
		{
			int n = Math.Min(bitCount == 0 ? length : length - 1, count);
			if (n <= 0) return 0;
			Buffer.BlockCopy(data, 0, output, offset, n);
			Buffer.BlockCopy(data, n, data, 0, length - n);
			length -= n;
			return n;
		}

		// appending bytes
		public BitWriter Add(byte[] value) { return AppendRange(value, 0, value == null ? 0 : value.Length); }
		public BitWriter Add(byte[] value, int offset, int count) { return AppendRange(value, offset, count); }
		public BitWriter Put(byte[] value) { return Add(value); }
		public void Put(byte[] value, int offset, int count) { AppendRange(value, offset, count); }
		public void WriteRange(byte[] value, int offset, int count) { AppendRange(value, offset, count); }
		public void Append(byte[] value) { Add(value); }
		public void Append(byte[] value, int offset, int count) { AppendRange(value, offset, count); }
		public void Write(byte[] value) { Add(value); }
		public void Write(byte[] value, int offset, int count) { AppendRange(value, offset, count); }
		public void WriteAll(byte[] value) { Add(value); }
		public BitWriter AddByte(byte value) { bitCount = 0; Ensure(1); data[length++] = value; return this; }
		public void WriteByte(int value) { AddByte((byte)value); }
		/// <summary>Appends the text in the buffer's charset.</summary>
		public void WriteText(string text) { Add(charset.GetBytes(text ?? "")); }

		/// <summary>Puts the bytes in at the position.</summary>
		public void InsertAt(byte[] value, int position)
		{
			if (value == null) return;
			bitCount = 0;
			Ensure(value.Length);
			Buffer.BlockCopy(data, position, data, position + value.Length, length - position);
			Buffer.BlockCopy(value, 0, data, position, value.Length);
			length += value.Length;
		}

		// replacing and cutting
		public void Replace(byte[] value) { length = 0; Add(value); }
		public void ReplaceWith(byte[] value, int count) { length = 0; AppendRange(value, 0, Math.Min(count, value.Length)); }
		public void Reset() { length = 0; bitCount = 0; }
		public void Empty() { Reset(); }
		public void Clear() { Reset(); }
		/// <summary>Keeps room for count bytes.</summary>
		public void Reserve(int count) { if (count > length) Ensure(count - length); }
		/// <summary>Removes count bytes from the offset.</summary>
		public BitWriter RemoveRange(int offset, int count)
		{
			if (offset >= 0 && offset < length && count > 0)
			{
				count = Math.Min(count, length - offset);
				Buffer.BlockCopy(data, offset + count, data, offset, length - offset - count);
				length -= count;
			}
			return this;
		}
		/// <summary>Sets the charset that text is written and read in (none: one char per byte).</summary>
		public void SetCharset(string name) { charset = Encoding.GetEncoding(name.Length == 0 ? "iso-8859-1" : name); }

		// reading
		public byte[] GetBytes() { return Copy(0, length); }
		public byte[] ToBytes() { return Copy(0, length); }
		public byte[] ToArray() { return Copy(0, length); }
		public byte[] BytesAt(int offset, int count) { return Copy(offset, count); }
		public byte[] BytesFrom(int offset) { return Copy(offset, length - offset); }
		public int GetLength() { return length; }
		public int Count() { return length; }
		public byte ByteAt(int index) { return data[index]; }
		public string GetText() { return charset.GetString(data, 0, length); }
		public string AsText() { return GetText(); }

		/// <summary>The position where the pattern first starts, or -1.</summary>
		public int IndexOf(byte[] pattern)
		{
			for (int p = 0; p + pattern.Length <= length; p++)
			{
				int k = 0;
				while (k < pattern.Length && data[p + k] == pattern[k]) k++;
				if (k == pattern.Length) return p;
			}
			return -1;
		}
	}
}
