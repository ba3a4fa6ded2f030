using System;

namespace CloudStorage2
{
	// Help us to build the ASN.1 data element.
	internal sealed class AsnBuilder
	{
		// The ASN.1 data buffer.
		private ByteBuffer3 buffer = new ByteBuffer3();

		// The element stack.
		private AsnElement top = null;

		// Push a new element onto the element stack.
		private AsnElement PushElement()
		{
			AsnElement element = new AsnElement();
			if (this.top == null)
			{
				this.top = element;
			}
			else
			{
				this.top.Child = element;
				element.Parent = this.top;
				this.top = element;
			}
			return element;
		}

		// Pop the top element from the element stack.
		private AsnElement PopElement()
		{
			if (this.top == null) throw new CodecException(446, "CAsnBuilder: no more element to pop.");
			AsnElement element = this.top;
			this.top = this.top.Parent;
			if (this.top != null)
			{
				this.top.Child = null;
			}
			return element;
		}

		private void AppendByte(int value)
		{
			// Only the low 8 bits are written, so only single-byte tags can be produced.
			this.buffer.AppendByte((byte)(value & 0xff));
			this.AddConsumed(1);
		}


		private void Append(byte[] bytes)
		{
			this.buffer.Write(bytes);
			this.AddConsumed(bytes.Length);
		}

		private void Insert(byte[] bytes, int position)
		{
			this.buffer.InsertAt(bytes, position);
			// Inserted bytes are added to Consumed on the elements still open, so the parents
			// count the child's length bytes too.
			this.AddConsumed(bytes.Length);
		}

		// Add the written bytes to every element on the stack.
		private void AddConsumed(int count)
		{
			for (AsnElement element = this.top; element != null; element = element.Parent)
			{
				element.Consumed += count;
			}
		}

		// Encode the length bytes.
		private byte[] EncodeLength(long length)
		{
			if (length < 128)
			{
				// Just single byte.
				return new byte[] { (byte)(length & 0xff) };
			}
			else
			{
				// More bytes.
				byte[] arr = new byte[9];
				// Fills from the right; for example 300 gives 0x82 0x01 0x2C.
				int i = 8;
				while (length > 0)
				{
					arr[i] = (byte)(length & 0xff);
					length >>= 8;
					i--;
				}
				arr[i] = (byte)(0x80 | (8 - i)); // since in last step we have 
				//  decrease the "i" one more time.
				return StringUtil.SliceBytes(arr, i, 9 - i);
			}
		}

		// Start a new element with the given tag.
		public void BeginElement(int tag)
		{
			this.AppendByte(tag);
			AsnElement element = this.PushElement();
			element.Tag = tag;
			// Records the position just after the tag, which is where EndElement inserts the
			// length.
			element.ContentStart = this.buffer.Size();
		}

		// End the current element.
		public void EndElement()
		{
			AsnElement element = this.PopElement();
			

			// A new AsnElement starts with Length 0, so unless this is set to -1 the length is
			// computed from Consumed.
			if (element.Length == -1)
			{
				// Indeterminated, append "0x00, 0x00" as paddings.

				byte[] padding = new byte[] { 0, 0 };
				this.Append(padding);
			}
			else
			{
				// The element has already been popped, so its own length bytes are counted only by
				// its parents.
				this.Insert(this.EncodeLength(element.Consumed), element.ContentStart); // insert the length after the tag
			}
		}


		// Start a new SEQUENCE.
		public void BeginSequence()
		{
			this.BeginElement(0x30); // Sequence
		}

		// End the current SEQUENCE.
		public void EndSequence()
		{
			if (this.top != null && !(this.top.Tag == 48)) throw new CodecException(445, "CAsnBuilder: expect Sequence tag to end");
			this.EndElement();
		}

		// Start a new SET.
		public void BeginSet()
		{
			this.BeginElement(0x31); // Set
		}

		// End the current SET.
		public void EndSet()
		{
			if (this.top != null && !(this.top.Tag == 49)) throw new CodecException(445, "CAsnBuilder: expect Set tag to end");
			this.EndElement();
		}

		// Append an element in general encoding.
		public void WriteTagged(int tag, byte[] content)
		{
			this.AppendByte(tag);
			this.Append(EncodeLength(content.Length));
			this.Append(content);
		}

		// Append raw data to the ASN.1 builder.
		public void WriteRaw(byte[] bytes)
		{
			this.Append(bytes);
		}

		// Append an INTEGER element from its bytes.
		public void WriteIntegerBytes(byte[] bytes)
		{
			this.WriteTagged(2, bytes);
		}

		// Append an Int32 element.
		public void WriteInteger(int value)
		{
			this.WriteTagged(2, EncodeInteger(value));
		}

		// Append a single bool type value.
		public void WriteBoolean(bool value)
		{
			if (value)
			{
				this.Append(new byte[] { 0x01, 0x01, 0xff });
			}
			else
			{
				this.Append(new byte[] { 0x01, 0x01, 0x00 });
			}
		}

		// Append a NULL element.
		public void WriteNull()
		{
			this.Append(new byte[] { 0x05, 0x00 });
		}

		// append a bit string, preceded by a byte of zero unused bits.
		public void WriteBitString(byte[] bits)
		{
			this.WriteBitStringTagged(3, bits);
		}

		public void WriteBitStringTagged(int tag, byte[] bits)
		{
			byte[] content = new byte[bits.Length + 1];
			content[0] = 0;
			Array.Copy(bits, 0, content, 1, bits.Length);

			this.WriteTagged(tag, content);
		}

		// append an octet string
		public void WriteOctetString(byte[] bytes)
		{
			this.WriteTagged(4, bytes);
		}

		// Append an octet string from text.
		public void WriteOctetStringFromText(string text)
		{
			this.WriteTagged(4, StringUtil.Utf8Bytes(text));
		}

		// Append an UTF8String.
		public void WriteUtf8String(string text)
		{
			this.WriteTagged(12, StringUtil.BytesOf(text));
		}

		// Append an IA5String.
		public void WriteIA5String(string text)
		{
			this.WriteTagged(22, StringUtil.Utf8Bytes(text));
		}

		// Append a T61String.
		public void WriteT61String(string text)
		{
			this.WriteTagged(20, StringUtil.Utf8Bytes(text));
		}

		// Append an BMP string.
		public void WriteBmpString(string text)
		{
			byte[] bytes = new byte[(text.Length * 2)];
			for (int i = 0; i < text.Length; i++)
			{
				int ch = (int)text[i];
				bytes[i * 2] = (byte)((ch >> 8) & 0xff);
				bytes[i * 2 + 1] = (byte)((ch) & 0xff);
			}
			this.WriteTagged(30, bytes);
		}

		// Append an Printable string.
		public void WritePrintableString(string text)
		{
			if (!IsPrintable(text)) throw new CodecException(445, "CAsnBuilder: invalid printable string '" + text + "'");
			this.WriteTagged(19, StringUtil.Utf8Bytes(text));
		}

		// Append a time.
		//   a 13-character value is written as UTCTime,
		//   any other value as GeneralizedTime.
		public void WriteTime(string time)
		{
			if (time.Length == 13)
			{ // UTCTime 
				WriteUtcTime(time);
			}
			else { // "GeneralizedTime"
				WriteGeneralizedTime(time);
			}
		}

		public void WriteUtcTime(string time)
		{
			this.WriteTagged(23, StringUtil.Utf8Bytes(time));
		}

		public void WriteGeneralizedTime(string time)
		{
			this.WriteTagged(24, StringUtil.Utf8Bytes(time));
		}

		// append an oid
		public void WriteOid(string oid)
		{
			this.WriteOidWithTag(6, oid);
		}

		// append an oid with the given tag
		public void WriteOidWithTag(int tag, string oid)
		{
			string[] parts = StringUtil.SplitText(oid, ".", true);
			long[] arcs = new long[parts.Length];
			for (int i = 0; i < parts.Length; i++)
			{
				try
				{
					arcs[i] = StringUtil.ParseLong(parts[i]);
				}
				catch (Exception)
				{
					throw new CodecException(445, "CAsnBuilder: invalid OID string \"" + oid + "\"");
				}
			}

			ByteBuffer3 encoded = new ByteBuffer3();
			// Packs the first two arcs into one byte, for example 1.2 gives 42; at least two arcs
			// are required.
			encoded.AppendByte((byte)(arcs[0] * 40 + arcs[1] & 0xff));
			for (int index = 2; index < arcs.Length; index++)
			{
				long value = arcs[index];
				long divisor = 1;
				// Finds the largest power of 128 not above the value, to emit base-128 digits with
				// the high bit set on all but the last.
				while (divisor * 128 <= value)
				{
					divisor *= 128;
				}
				while (divisor > 1)
				{
					encoded.AppendByte((byte)((value / divisor) | 128)); // each digit is less than 128.
					value %= divisor;
					divisor /= 128;
				}
				encoded.AppendByte((byte)(value & 0xff));
			}


			byte[] bytes = encoded.ToBytes();
			this.WriteTagged(tag, bytes);
		}

		// Read the ASN.1 data elements which have been added.
		public byte[] GetEncoded()
		{
			return this.buffer.ToBytes();
		}

		// check whether a string is valid printable string.
		public static bool IsPrintable(string text)
		{
			for (int index = 0; index < text.Length; index++)
			{
				char ch = text[index];
				// '*', '&' and '@' are accepted beyond the standard PrintableString set.
				if (!(IsPrintableChar(ch) || ch == '*' || ch == '&' || ch == '@')) return false;
			}
			return true;
		}

		// is legal printable string char?
		private static bool IsPrintableChar(char ch)
		{
			if (('a' <= ch && ch <= 'z') || ('A' <= ch && ch <= 'Z') || ('0' <= ch && ch <= '9'))
				return true;
			switch (ch)
			{
				case ' ':
				case '\'':
				case '(':
				case ')':
				case '+':
				case ',':
				case '.':
				case '/':
				case ':':
				case '=':
				case '?':
				case '-':
					return true;
				default:
					return false;
			}
		}

		private static byte[] EncodeInteger(long value)
		{
			byte[] bytes = new byte[16];
			if (value < 0)
			{
				for (int i = 0; i < 8; i++)
				{
					// Writes the 8-byte two's-complement form big-endian.
					bytes[i] = (byte) ((value >> ((8 - i - 1) * 8)) & 0xff);
				}
				// remove preceding '0xFF's. 
				int skip = 0;
				for (int i = 0; i < 7; i++)
				{
					// Drops a leading 0xFF only while the next byte keeps the sign bit, for
					// example -1 becomes the single byte FF.
					if (bytes[i] == 0xff && (bytes[i + 1] & 0x80) == 0x80)
					{
						skip++;
					}
					else
					{
						break;
					}
				}
				return StringUtil.SliceBytes(bytes, skip, 8 - skip);
			}
			else if (value < 128)
			{
				return new byte[] { (byte)(value & 0xff) };
			}
			else
			{
				int i = 8;
				while (value > 0)
				{
					bytes[i] = (byte)(value & 0xff);
					value >>= 8;
					i--;
				}
				// Adds a leading zero when the top bit is set, so that positive values are not
				// read back as negative, for example 128 becomes 00 80.
				if ((bytes[i + 1] & (byte)0x80) != 0)
				{
					bytes[i] = 0;
					i--;
				}
				return StringUtil.SliceBytes(bytes, i + 1, 8 - i);
			}
		}
	}
}
