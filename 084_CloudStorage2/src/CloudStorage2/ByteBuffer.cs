using System;
using System.Globalization;
using System.Text;

namespace CloudStorage2
{
	/// <summary>
	/// Growable byte content of a request or upload (older generation): bytes and UTF-8 text are
	/// appended, the content is read back whole.
	/// </summary>
	internal sealed class ByteBuffer
	{
		private byte[] data;
		private int length;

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

		public ByteBuffer()
		{
			data = new byte[64];
		}

		public byte[] ToBytes() { return Copy(0, length); }
		public byte[] ToArray() { return Copy(0, length); }
		public byte[] GetBytes() { return Copy(0, length); }
		/// <summary>The array under the content; the content is its first GetLength() bytes.</summary>
		public byte[] GetBuffer() { return data; }
		/// <summary>The bytes from the offset to the end.</summary>
		public byte[] GetBufferAt(int offset) { return Copy(offset, length - offset); }
		public int Count() { return length; }
		public int GetLength() { return length; }
		public int Size() { return length; }

		public void Empty() { length = 0; }
		public void Clear() { length = 0; }
		public void SetBytes(byte[] value) { length = 0; SetContent(value); }
		public void SetData(byte[] value) { SetBytes(value); }
		public void ReplaceWith(byte[] value, int count) { length = 0; Append(value, count); }
		public void Assign(byte[] value, int count) { ReplaceWith(value, count); }
		public void SetText(string value) { length = 0; AppendText(value); }
		/// <summary>Makes the content count bytes long, for a read into GetBuffer().</summary>
		public void SetLength(int count) { if (count > length) Ensure(count - length); length = Math.Max(count, 0); }
		/// <summary>Drops the first count bytes.</summary>
		public void Discard(int count) { RemoveFront(0, count); }

		/// <summary>Makes the content the given bytes (the setter of every engine's data property).</summary>
		public void SetContent(byte[] value) { length = 0; if (value != null) AppendRange(value, 0, value.Length); }
		public void Append(byte[] value, int count) { AppendRange(value, 0, value == null ? 0 : Math.Min(count, value.Length)); }
		public void AppendByte(byte value) { AppendOne(value); }
		public void AppendText(string text) { byte[] bytes = Encoding.UTF8.GetBytes(text ?? ""); AppendRange(bytes, 0, bytes.Length); }
		public void AppendNumber(int value) { AppendText(value.ToString(CultureInfo.InvariantCulture)); }
	}
}
