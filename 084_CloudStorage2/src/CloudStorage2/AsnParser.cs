using System;
using System.Text;

namespace CloudStorage2
{
	// Parse the ASN.1 object.
	internal sealed class AsnParser
	{

		// The ASN.1 data buffer.
		private byte[] data = CryptoProviderBase.emptyBytes;

		// The read cursor.
		// The data start at "data[offset]"
		// and it could contain end-offset bytes of effective data.
		private int offset = 0;

		// The end of the effective data in the buffer.
		private int end = 0;

		// Top of the element stack.
		private AsnElement top = null;

		// The start positions of the raw data sections.
		private int[] rawDataStarts = null;
		// The temporary buffer for collecting the raw byte data.
		// It is only created while raw data is being collected.
		private ByteBuffer3 rawData = null;

		// Construct the parser with an ASN.1 data buffer.
		public AsnParser(byte[] buffer)
		{
			// A null buffer is treated as empty, so the first read fails with "no more ASN.1 data"
			// rather than a null reference.
			if (buffer == null) buffer = CryptoProviderBase.emptyBytes;
			this.data = buffer;
			this.offset = 0;
			this.end = buffer.Length;
		}

		// Construct the parser by given data array and start position.
		public AsnParser(byte[] buffer, int start)
		{
			// Unlike the one-argument constructor, null is not replaced here, and "start" is not
			// checked against the buffer length.
			this.data = buffer;
			this.offset = start;
			this.end = buffer.Length;
		}

		// Assert there is still more ASN.1 data to read.
		private void EnsureAvailable(int count)
		{
			if (this.Remaining() < count) throw new CodecException(447, "CAsnParser: no more ASN.1 data to read.");
		}

		// Length of effective data remaining in the buffer
		private int Remaining()
		{
			return this.end - this.offset;
		}

		// Peek the next unsigned byte.
		private int PeekByte()
		{
			byte[] bytes = this.Peek(1);
			return bytes[0] & 0xff;
		}

		// Peek the n next bytes without moving the cursor.
		private byte[] Peek(int count)
		{
			return this.PeekAt(0, count);
		}

		private byte[] PeekAt(int start, int count)
		{
			// The check counts from the cursor, so "start" is an offset relative to "offset", not
			// an absolute index.
			this.EnsureAvailable(start + count);
			return StringUtil.SliceBytes(this.data, this.offset + start, count);
		}

		private byte[] PeekRange(int start, int count)
		{
			// Returns an empty array when "start" is at or past the end; the primitive search in
			// MeasureElement relies on this to stop with an exception.
			if (!(start < this.Remaining()))
			{
				return CryptoProviderBase.emptyBytes;
			}
			else
			{
				// The count is clipped so that a short tail is returned instead of failing the
				// availability check.
				if (start + count > this.Remaining()) count = this.Remaining() - start;
				return this.PeekAt(start, count);
			}
		}

		// Measure the element at the given offset from the cursor.
		// This method will not move the cursor.
		// "headerLength[0]" receives the length of the tag and length bytes,
		// "contentLength[0]" the length of the content,
		// and "paddingLength[0]" the length of the ending 0x00, 0x00 of an indefinite-length element.
		private void MeasureElement(int start, int[] headerLength, int[] contentLength, int[] paddingLength)
		{
			// Only single-byte tags are handled; the second byte is always taken as the first
			// length byte.
			byte[] tag_and_total_length = PeekAt(start, 2); 

			int lenh = tag_and_total_length[1] & 0xff;
			if (lenh < 128)
			{ 
				// It is the actual total length. Definite-length Encoding.
				headerLength[0] = 2;
				paddingLength[0] = 0;
				contentLength[0] = lenh;
				return;
			}

			// the content length encoded in the following bytes.
			int len_need_read = lenh & 127;
			if (len_need_read == 0)
			{
				// Indefinite length.
				headerLength[0] = 2;
				// The padding is counted apart from the content, so the total of an indefinite
				// element is header + content + 2.
				paddingLength[0] = 2;  // the padding 0x00, 0x00

				if ((tag_and_total_length[0] & 0x20) == 0x20)
				{
					// Constructed: sum up the children until the 0x00, 0x00.
					int childOffset = start + 2; // skip the tag and length-mark byte we've read.
					byte[] childHeader = PeekAt(childOffset, 2); // get first child's tag and length
					int[] childHeaderLength = new int[1];
					int[] childContentLength = new int[1];
					int[] childPaddingLength = new int[1];
					// Each child is measured recursively, so nested indefinite elements are summed
					// before this loop moves on.
					while (childHeader[0] != 0 || childHeader[1] != 0)
					{ // look for first two bytes "0x00, 0x00". 
						childHeaderLength[0] = 0;
						childContentLength[0] = 0;
						childPaddingLength[0] = 0;
						MeasureElement(childOffset, childHeaderLength, childContentLength, childPaddingLength);
						int childLength = childHeaderLength[0] + childContentLength[0] + childPaddingLength[0]; // the total length of the child

						contentLength[0] += childLength;

						childOffset += childLength;
						// Fails through EnsureAvailable if the data ends before the closing 0x00,
						// 0x00 is found.
						childHeader = PeekAt(childOffset, 2);
					}
				}
				else
				{
					// Primitive: search for the 0x00, 0x00.
					int searchOffset = start + 2; // skip the tag and length-mark byte we've read.
					int[] chunkSize = new int[] { 128 };
					byte[] body = this.PeekRange(searchOffset, chunkSize[0]);
					bool found = false;
					while (!found)
					{
						// A chunk shorter than 2 bytes means the data ran out without a
						// terminator.
						if (body.Length < 2)
						{
							throw new CodecException(446, "CAsnParser: Can not find the 0x00, 0x00.");
						}
						for (int i = 0; i < body.Length - 1; i++)
						{
							if (body[i] == 0 && body[i + 1] == 0)
							{
								contentLength[0] += i;
								found = true;
								break;
							}
						}
						if (!found)
						{
							// Consecutive reads overlap by one byte so that
							// a pair split across two reads is still found.
							contentLength[0] += body.Length - 1;
							searchOffset += body.Length - 1;
							chunkSize[0] = 128;
							body = this.PeekRange(searchOffset, chunkSize[0]);
						}

					}
				}
				return;
			}

			// More than four length bytes could not fit in an int, so they are rejected here,
			// while ReadLength allows up to eight.
			if (len_need_read > 4)
			{
				throw new CodecException(446, "CAsnParser: Element is too long.");
			}

			tag_and_total_length = PeekAt(start, 2 + len_need_read);
			lenh = StringUtil.ReadBigEndianInt(tag_and_total_length, 2, len_need_read);

			// A negative value or a length reaching past the end of the data is rejected before
			// any caller reads the content.
			if (lenh < 0 || lenh > this.Remaining() - start - (2 + len_need_read))
			{
				throw new CodecException(446, "CAsnParser: Invalid encoding for the element length.");
			}

			headerLength[0] = 2 + len_need_read;
			paddingLength[0] = 0;
			contentLength[0] = lenh;
		}

		// Peek the total length of the current element
		private int PeekElementLength()
		{
			int[] headerLength = new int[1];
			int[] contentLength = new int[1];
			int[] paddingLength = new int[1];

			this.MeasureElement(0, headerLength, contentLength, paddingLength);

			return headerLength[0] + contentLength[0] + paddingLength[0];
		}

		// Move ASN.1 data read cursor by n byte.
		private void Skip(int count)
		{
			// Skip goes through Read, so skipped bytes still count toward Consumed and are copied
			// into any raw-data capture.
			this.Read(count);
		}

		// Read the next unsigned byte from current position. The bytes will treated as raw data
		// if raw data set is actived.
		private int ReadByte()
		{
			byte[] bytes = this.Read(1);
			return bytes[0] & 0xff;
		}

		// Read the n next bytes from current position. The bytes will treated as raw data
		// if raw data set is actived.
		private byte[] Read(int count)
		{
			this.EnsureAvailable(count);
			byte[] bytes = StringUtil.SliceBytes(this.data, this.offset, count);
			this.offset += count;

			// Every read has to update the enclosing elements, or HasMoreChildren would compare
			// against stale counts.
			AddConsumed(count);

			if (rawData != null)
			{
				rawData.Write(bytes);
			}

			return bytes;
		}

		// Read the content of a primitive indefinite-length element up to the ending 0x00, 0x00.
		private byte[] ReadUntilEndOfContents()
		{
			// Searches from the cursor, so the first 0x00, 0x00 pair ends the content; a primitive
			// value that contains such a pair is cut short.
			for (int i = this.offset; i < this.end - 1; i++)
			{
				if (this.data[i] == 0 && this.data[i + 1] == 0)
				{
					// Reads through Read so that Consumed and the raw-data capture stay in step.
					byte[] ret = this.Read(i - this.offset);
					this.Skip(2); // skip the pair of ending '0x00,0x00'  
					return ret;
				}
			}
			throw new CodecException(446, "CAsnParser: Can not find the 0x00, 0x00.");
		}

		// Add the consumed bytes to every element on the stack.
		private void AddConsumed(int count)
		{
			for (AsnElement element = this.top; element != null; element = element.Parent)
			{
				// Consumed is counted from the first byte after the element's length, because
				// BeginElement reads the tag and length before pushing.
				element.Consumed += count;
			}
		}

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
			if (this.top == null) throw new CodecException(446, "CAsnParser: no more element to pop.");
			AsnElement element = this.top;
			this.top = this.top.Parent;
			if (this.top != null)
			{
				// Only the links are cleared; the popped element keeps its Parent reference.
				this.top.Child = null;
			}
			return element;
		}

		// Get the current read position.
		public int Position()
		{
			return offset;
		}

		// Start collecting the bytes read as raw data.
		public void BeginRawData()
		{
			if (this.rawData == null)
			{
				this.rawData = new ByteBuffer3();
				// The first section starts at offset 0 of the new buffer.
				this.rawDataStarts = new int[1];
			}
			else
			{
				int[] starts = new int[rawDataStarts.Length + 1];
				for (int k = 0; k < rawDataStarts.Length; k++) starts[k] = rawDataStarts[k];
				// A nested section starts at the current size of the shared buffer, so an inner
				// EndRawData returns only its own bytes while the outer one still collects them.
				starts[rawDataStarts.Length] = this.rawData.Size();
				this.rawDataStarts = starts;
			}
		}

		// Stop collecting raw data and return the bytes read since the matching BeginRawData().
		public byte[] EndRawData()
		{
			// Calls must pair as a stack; the last start recorded is the one consumed.
			if (rawData == null) throw new CodecException(446, "CAsnParser: beginRawData() is missing.");
			int start = rawDataStarts[rawDataStarts.Length - 1];
			byte[] ret = rawData.BytesFrom(start);
			// pop the raw data start
			int[] starts = new int[rawDataStarts.Length - 1];
			for (int k = 0; k < rawDataStarts.Length - 1; k++) starts[k] = rawDataStarts[k];
			rawDataStarts = starts;
			if (rawDataStarts.Length == 0)
			{
				rawDataStarts = null;
				// The buffer is dropped when the outermost section ends, so Read stops copying
				// bytes.
				rawData = null;
			}
			return ret;
		}

		// Peek the tag of the next element.
		public int PeekTag()
		{
			return this.PeekByte();
		}

		// Read the tag of the next element.
		public int ReadTag()
		{
			return this.ReadByte();
		}

		// Read the length of the next element. A "-1" return is for Indeterminate-length.
		public long ReadLength()
		{
			long ret = 0;
			int tmp = this.ReadByte();
			if ((tmp & 0x80) > 0)
			{
				tmp &= 0x7f;
				if (tmp == 0) return -1; // for Indeterminate-length

				// Up to eight length bytes are accepted; a value with the top bit set turns
				// negative and is rejected below.
				if (tmp > 8)
				{
					throw new CodecException(446, "CAsnParser: Invalid encoding for the element length.");
				}

				ret = 0;

				byte[] buf = this.Read(tmp);
				for (int i = 0; i < tmp; i++)
				{
					ret = (ret << 8) | (buf[i] & 0xff);
				}

			}
			else
			{
				ret = tmp;
			}

			if (ret < 0)
			{
				throw new CodecException(446, "CAsnParser: Invalid encoding for the element length.");
			}

			return ret;
		}

		// Check whether the cursor is at an end-of-contents marker (0x00, 0x00).
		public bool AtEndOfContents()
		{
			if (this.Remaining() < 2) return false;
			if (data[offset] == 0 && data[offset + 1] == 0) return true;
			return false;
		}

		// Start a new element with the given tag.
		public void BeginElement(int tag)
		{
			// Compares only the next byte, so only single-byte tags match.
			if (!(this.PeekByte() == tag)) 
			{
				throw new CodecException(446, "CAsnParser: expect '" + tag.ToString() + "' but get '" + this.PeekByte().ToString() + "'");
			}

			this.ReadByte();
			long l = this.ReadLength();

			// Pushed after the tag and length are read, so those bytes are not counted in this
			// element's Consumed.
			AsnElement element = this.PushElement();
			element.Tag = tag;
			element.Length = l;
		}

		// Pop top element.
		public void EndElement()
		{
			AsnElement element = this.PopElement();
			if (element.IsIndefinite())
			{
				// Uses Read so that the terminator counts toward each parent's Consumed.
				this.Read(2); // skip the ending "0x00,0x00"
			}
		}

		// Start a new Sequence.
		public void BeginSequence()
		{
			this.BeginElement(0x30); // Sequence
		}

		// End the current Sequence.
		public void EndSequence()
		{
			// When the stack is empty, EndElement throws through PopElement.
			if (top != null && !(top.Tag == 48)) throw new CodecException(446, "CAsnParser: expect Sequence tag to end");
			this.EndElement();
		}

		// Start a new Set.
		public void BeginSet()
		{
			this.BeginElement(0x31); // Set
		}

		// End the current SET.
		public void EndSet()
		{
			if (top != null && !(top.Tag == 49)) throw new CodecException(446, "CAsnParser: expect Set tag to end");
			this.EndElement();
		}

		// Return true if there are more element in the current SEQUENCE/SET element.
		public bool HasMoreChildren()
		{
			if (top == null) throw new CodecException(446, "CAsnParser: hasMoreChild() must been invoked after beginElement().");

			if (top.IsIndefinite())
			{
				byte[] bytes = this.Peek(2); // return first two bytes
				// Checks the next two bytes for the 0x00, 0x00 end marker; it throws if fewer than
				// two bytes remain.
				return bytes[0] != 0 || bytes[1] != 0;
			}
			else
			{
				// Relies on Consumed counting only the content bytes of this element.
				return top.Consumed < top.Length;
			}
		}

		// Read a whole element, including its tag and length.
		public byte[] ReadElementBytes()
		{
			int length = this.PeekElementLength();
			return this.Read(length);
		}

		// Read the content of the next element.
		public byte[] ReadContent()
		{

			int tag = this.ReadByte();
			long length = this.ReadLength();

			if (length == -1L)
			{
				// A constructed indefinite element cannot be read as one block; it has to be
				// walked with BeginElement.
				if ((tag & 0x20) != 0) throw new CodecException(446, "CAsnParser: Indefinite element contains children.");
				return this.ReadUntilEndOfContents();
			}
			else
			{
				// A 64-bit length is narrowed to an int for the buffer read; anything larger than
				// int.MaxValue is refused.
				if (length <= 0x7fffffffL)
				{
					return this.Read((int)length);
				}
				else
				{
					throw new CodecException(446, "CAsnParser: Element is too long (>0x7FFFFFFF).");
				}
			}
		}

		// Read an INTEGER value.
		public int ReadInteger()
		{
			return this.ReadInt32();
		}

		// Read a bit string.
		// The first byte shows how many bits are unused at the end of the bitstring; it is dropped.
		public byte[] ReadBitString()
		{
			byte[] content = this.ReadContent();
			// The unused-bit count must be 0 to 7; the count itself is not returned, so the caller
			// loses the trailing bit padding.
			if (content.Length == 0 || content[0] > 0x07)
			{
				throw new CodecException(446, "CAsnParser: invalid bitString.");
			}

			if (content.Length == 1) return CryptoProviderBase.emptyBytes;

			byte[] bits = new byte[content.Length - 1];
			Array.Copy(content, 1, bits, 0, bits.Length);
			return bits;
		}

		// Read an Int32, sign-extending values shorter than four bytes.
		public int ReadInt32()
		{
			byte[] content = this.ReadContent();

			if (content.Length > 4) throw new CodecException(446, "CAsnParser: Int32 value is too long (> 4 bytes).");

			// An empty INTEGER content makes content[0] throw an index exception instead of a
			// CodecException.
			if (!(content.Length >= 4) && content[0] >= 128)
			{
				byte[] padded = new byte[4];
				for (int k = 0; k < 4 - content.Length; k++)
				{
					// Sign extension: for example the content 0x80 becomes FF FF FF 80, which is
					// -128.
					padded[k] = (byte)0xff;
				}
				for (int k = 4 - content.Length, i = 0; k < padded.Length; k++, i++)
				{
					padded[k] = content[i];
				}

				content = padded;
			}

			return StringUtil.ReadInt32(content);
		}

		// Read a BOOLEAN element.
		public bool ReadBoolean()
		{
			// Checks the whole three-byte TLV before consuming, so a bad bool leaves the cursor
			// unchanged.
			byte[] bytes = this.Peek(3);

			if (!(bytes[0] == 0x01))
			{
				throw new CodecException(446, "CAsnParser: Expect bool.");
			}

			if (!(bytes[1] == 0x01))
			{
				throw new CodecException(446, "CAsnParser: Invalid length for bool.");
			}

			// Only 0x00 and 0xFF are accepted; other non-zero values are rejected rather than read
			// as true.
			if (!(bytes[2] == 0x00 || (bytes[2] & 0xff) == 0xff))
			{
				throw new CodecException(446, "CAsnParser: Invalid value for bool.");
			}

			Skip(3);
			return ((bytes[2] & 0xff) == 0xff);
		}

		// Read a NULL element.
		public void ReadNull()
		{
			byte[] bytes = this.Peek(2);
			if (!(bytes[0] == 0x05)) throw new CodecException(446, "CAsnParser: Expect NULL.");
			if (bytes[1] != 0) throw new CodecException(446, "CAsnParser: Invalid length for NULL.");
			this.Skip(2);
		}

		// Read an object identifier.
		public string ReadOid()
		{
			byte[] content = this.ReadContent();
			if (content.Length == 0) throw new CodecException(446, "CAsnParser: Invalid length for OID.");

			StringBuilder buff = new StringBuilder();
			// arcs[0] is left free because the first encoded value holds two arcs.
			int[] arcs = new int[255]; // arcs[0] is filled after parsing
			int count = 1;

			int value = 0;
			int current = 0;
			int index = 0;
			int total = content.Length;
			while (index < total)
			{
				value = 0;
				while (index < total)
				{
					current = content[index] & 0xff;
					value = (value << 7) + (current & 0x7f); // parse the value for this byte.   
					// Rejected when the top 7 bits are set, so that the next 7-bit shift cannot
					// overflow an int.
					if ((value & 0xFE000000) != 0)
					{  // the next shift would overflow.
						throw new CodecException(446, "CAsnParser: failed to parse ParseOID");
					}

					index++;
					if ((current & 0x80) == 0)
					{
						// It is the last byte.
						break;
					}
				}

				arcs[count] = value;

				count++;
				// Allows at most 254 encoded values.
				if (count == arcs.Length) throw new CodecException(446, "CAsnParser: failed to parse ParseOID (too many OID parts)");
			}

			// The first value is split as X*40+Y, for example 42 gives "1.2"; values of 80 and
			// above yield a first arc over 2.
			arcs[0] = arcs[1] / 40;
			arcs[1] = arcs[1] % 40;

			for (int arc = 0; arc < count; arc++)
			{
				if (arc > 0) 
				{
					buff.Append(".");
				}
				buff.Append(arcs[arc].ToString());
			}

			return buff.ToString();

		}


		public byte[] ReadOctetString()
		{
			return this.ReadContent();
		}

		public string ReadIA5String()
		{
			return ReadAsciiString();
		}

		public string ReadPrintableString()
		{
			return ReadAsciiString();
		}

		public string ReadAsciiString()
		{
			byte[] content = this.ReadContent();
			return StringUtil.DecodeUtf8Bytes(content);
		}

		public byte[] ReadAnyContent()
		{
			return this.ReadContent();
		}

		public string ReadUtf8String()
		{
			byte[] content = this.ReadContent();
			return StringUtil.Utf8Text(content);
		}

		public string ReadBmpString()
		{
			byte[] content = this.ReadContent();
			if (content.Length % 2 != 0) throw new CodecException(446, "CAsnParser: Invalid length for BMPString.");
			StringBuilder builder = new StringBuilder();
			for (int i = 0; i < content.Length; i += 2)
			{
				// Big-endian UTF-16 code units; surrogate pairs pass through as two chars.
				char ch = (char)(((content[i] & (int)0xff) << 8) | (content[i + 1] & (int)0xff));
				builder.Append(ch);
			}
			return builder.ToString();
		}

		public string ReadTimeString()
		{
			switch (this.PeekTag())
			{
				case 0x17:
					return this.ReadUtcTimeString();
				case 0x18:
					return this.ReadGeneralizedTimeString();
				default:
					throw new CodecException(446, "CAsnParser: Invalid tag for Time.");
			}
		}

		public FlexibleDateTime ReadTime()
		{
			switch (this.PeekTag())
			{
				case 0x17:
					// The flag tells FlexibleDateTime whether the string is UTCTime (true) or
					// GeneralizedTime (false).
					return FlexibleDateTime.FromAsn1Time(this.ReadUtcTimeString(), true);
				case 0x18:
					return FlexibleDateTime.FromAsn1Time(this.ReadGeneralizedTimeString(), false);
				default:
					throw new CodecException(446, "CAsnParser: Invalid tag for Time.");
			}
		}

		public string ReadUtcTimeString()
		{
			byte[] content = this.ReadContent();
			return StringUtil.DecodeUtf8Bytes(content);
		}

		public string ReadGeneralizedTimeString()
		{
			byte[] content = this.ReadContent();
			return StringUtil.DecodeUtf8Bytes(content);
		}

	}
}
