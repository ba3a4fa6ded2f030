using System;
using System.Text;
using System.IO;

namespace CloudStorage2
{
	/// <summary>
	///  Asn1 stream reader and writer.
	/// </summary>
	sealed class AsnCodec
	{
		internal static byte[] Cache = null;
		/// <summary>
		/// The Asn1 byte stream.
		/// </summary>
		protected internal byte[] Data = CryptoProviderBase.emptyBytes;
		/// <summary>
		/// index to next read from stream.
		/// </summary>
		protected internal int Offset = 0;
		private int skipOffset = 0;
		private int skipCount = 0;
		/// <summary>
		/// End of block. An index to the end of this reader's portion of the stream.
		/// </summary>
		protected internal int Limit = 0;
		/// <summary>
		/// The tag of this data element.
		/// </summary>
		protected internal int Tag = 0;
		/// <summary>
		/// The length of this data element.
		/// </summary>
		protected internal int Length = 0;
		/// <summary>
		/// A flag to indicate whether the data element is indefinite in length.
		/// </summary>
		protected internal bool IsIndefinite = false;
		/// <summary>
		/// A flag to indicate whether the parent data element is indefinite in length.
		/// </summary>
		protected internal bool ParentIndefinite = false;
		/// <summary>
		/// A flag to indicate whether the data element encountered is an EOC.
		/// </summary>
		protected internal bool IsEndOfContents = false;
		/// <summary>
		/// Outer tag.
		/// </summary>
		private int outerTag = 0;
		/// <summary>
		/// Encoder stream.
		/// </summary>
		private MemoryBuffer output = null;
		/// <summary>
		/// Parent object.
		/// </summary>
		protected internal AsnCodec Parent = null;
		/// <summary>
		/// Definite length encoding flag.
		/// </summary>
		internal bool DefiniteLengths = true;
		/// <summary>
		/// Number of bytes for CER indefinite length padding.
		/// </summary>
		internal int PrefixLength = 0;
		ObjectList2 positions = new ObjectList2();
		ObjectList2 children = null;

		/// <summary>
		/// Construct a reader.
		/// </summary>
		internal AsnCodec( byte[] stream, int index, AsnCodec parent)
		{
			Data = stream;
			outerTag = index;
			ParentIndefinite = parent.IsIndefinite;
			this.Limit = stream.Length;
			this.Parent = parent;
		}

		/// <summary>
		/// Construct a reader.
		/// </summary>
		/// <param name="stream"></param>
		/// <param name="index"></param>
		internal AsnCodec( byte[] stream, int index)
		{
			Data = stream;
			outerTag = index;
			this.Limit = stream.Length;
		}

		/// <summary>
		/// Construct a reader.
		/// </summary>
		/// <param name="stream"></param>
		internal AsnCodec( byte[] stream)
		{
			Data = stream;
			this.Limit = stream.Length;
		}

		/// <summary>
		/// Reset the object.
		/// </summary>
		internal void  Reset()
		{
			output = new MemoryBuffer();
		
			Data = CryptoProviderBase.emptyBytes;
			outerTag = 0;
		
			this.Parent = null;
			Offset = 0;
			skipOffset = 0;
			skipCount = 0;
		
			this.Limit = 0;
			Tag = 0;
			Length = 0;
		
			positions.Clear();
		}

		internal int GetOuterTag(){ return(outerTag); }
		internal int GetTag(){ return(Tag); }
		internal byte[] GetBuffer(){ return(Data); }

		/// <summary>
		/// Has the end of this buffer been reached?
		/// </summary>
		/// <returns></returns>
		internal bool IsAtEnd()
		{
			return !HasNext();
		}

		/// <summary>
		/// Is there more to the buffer being decoded?
		/// </summary>
		/// <returns></returns>
		protected internal bool HasNext()
		{
			// IsEndOfContents and IsIndefinite are not restored, so they keep the values set by
			// the look-ahead read.
			int savedOffset = Offset;
			int savedLength = Length;
			int savedTag = Tag;
			bool result;
			try
			{
				if (Offset < this.Limit)
				{
					ReadTag();
					if (IsEndOfContents)
					{
						result = false;
					}
					else if (ParentIndefinite)
					{
						result = true;
					}
					else
					{
						// With a definite parent, an element counts only if its whole content,
						// Offset through Offset + Length - 1, lies inside Data.
						result = Offset + Length - 1 < Data.Length;
					}			
				}
				else
				{
					result = false;
				}
			}
			catch (CodecException s)
			{
				// Code 447 means the stream ran out while reading the header, which counts as no
				// next element rather than an error.
				if (s.GetCode() == 447)
				{
					result = false;
				}
				else
				{
					throw s;
				}
			}

			// The look-ahead must leave the reader unchanged, so the position, length and tag are
			// restored whatever ReadTag did.
			Offset = savedOffset;
			Length = savedLength;
			Tag = savedTag;

			return result;
		}

		/// <summary>
		/// Conduct stream maintenance.
		/// </summary>
		internal void  Compact()
		{
			this.Limit -= Offset;
		
			byte[] old = Data;
			Data = new byte[this.Limit];
		
			System.Array.Copy((System.Array)old, Offset, (System.Array)Data, 0, this.Limit);
		
			Offset = 0;
		}

		/// <summary>
		/// Fit the object to just what it decoded (contains).
		/// </summary>
		internal void  TrimToElement()
		{
			ReadTag();
			if (Offset + Length > Data.Length)
			{
                throw new CodecException(447, "No more data.");
			}
			byte[] b = new byte[Length];
			System.Array.Copy((System.Array)Data, Offset, (System.Array)b, 0, Length);
			Data = b;
			this.Limit = Length;
			skipCount = skipOffset = Offset = 0;
		}

		/// <summary>
		/// Converts an array of subidentifiers to an array of digits separated
		/// by '.'s.
		/// </summary>
		/// <param name="value">The subidentifier array to convert</param>
		/// <returns></returns>
		internal static string FormatOid(int[] value)
		{
			System.Text.StringBuilder builder = new System.Text.StringBuilder();
			int count = value.Length;
			for (int i = 0; i < count; i++)
			{
				// Each subidentifier is printed as unsigned, so a stored -1 prints as 4294967295.
				builder.Append(4294967295L & value[i]);
				if (i < count - 1)
				{
					builder.Append('.');
				}
			}
			return builder.ToString();
		}
						
		/// <summary>
		/// Retrieves the bytes of the next element including its type and length fields
		/// and removes them from the buffer.
		/// </summary>
		/// <returns>the bytes of the next element, or null if there is none</returns>
		internal byte[] ExtractElement()
		{		
			if (HasNext())
			{
				SkipElements(1);
				// After skipping one element from the start, skipOffset is that element's full
				// size including tag and length bytes.
				byte[] b = new byte[skipOffset];
				System.Array.Copy((System.Array)Data, 0, (System.Array)b, 0, b.Length);
				// Compact drops the extracted element so the next call starts at the following
				// element.
				Compact();
				skipOffset = Offset;
				skipCount = 0;
				Tag = 0;
				Length = 0;
				outerTag = 0;
				return b;
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Returns a new object containing the content of the next data element.
		/// </summary>
		internal AsnCodec GetContentReader()
		{
			return new AsnCodec(this.ReadContent(), Tag);
		}

		/// <summary>
		/// Returns a new object containing the content of the element at the given position.
		/// </summary>
		/// <param name="index">number of stream elements to skip</param>
		/// <returns></returns>
		internal AsnCodec ReadSubReader(int index)
		{
			return new AsnCodec(this.ReadBytesAt(index), Tag);
		}

		/// <summary>
		/// Read a short integer.
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		internal int ReadIntegerAt(int index)
		{
			SkipElements(index);
			return this.ReadInteger();
		}

		/// <summary>
		/// Read an integer.
		/// </summary>
		/// <returns></returns>
		internal int ReadInteger()
		{
			ReadTag();
		
			// Lengths over four bytes are accepted only when the extra leading bytes are zero, so
			// the value still fits in an int.
			if (Length > 4)
			{
				for (int i = 0; i < (Length - 4); i++)
				{
					if (this.ReadByte() != 0) throw new CodecException(446, "Error decoding.");
				}
			}
			int j;
			// The first content byte sets the sign: seeding with -1 sign-extends, so the single
			// byte 0xFF reads as -1 and 0x7F reads as 127.
			if (((this.PeekByte()) & 128) != 0)
			{
				j = -1;
			}
			else
			{
				j = 0;
			}
			for (int k = 0; k < (Length > 4 ? 4 : Length); k++)
			{
				j = j << 8 | this.ReadByte();
			}
			return j;
		}

		/// <summary>
		/// Read a short data element.
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		internal byte[] ReadBytesAt(int index)
		{
			SkipElements(index);
			return this.ReadContent();
		}

		/// <summary>
		/// Creates a reader for the content of the next element.
		/// </summary>
		/// <returns></returns>
		protected internal AsnCodec CreateChildReader()
		{
			ReadTag();
		
			AsnCodec child = null;
			child = new AsnCodec(Data, Tag, this);
			child.Offset = Offset;
		
			if (!IsIndefinite)
				child.Limit = Offset + Length;
		
			return child;
		}

		protected internal void  SkipEndMarker()
		{
			if (!this.IsAtEnd())
			{
				throw new CodecException(446, "Error decoding.");
			}
			if (ParentIndefinite)
			{
				Offset += 2;
			}
		
			if (this.Parent != null)
			{
				this.Parent.Offset = Offset;
			}
		}

		/// <summary>
		/// Read a data element.
		/// </summary>
		/// <returns></returns>
		internal byte[] ReadContent()
		{
			ReadTag();
			if (!IsIndefinite)
			{
				if (Offset + Length > Data.Length)
				{
					throw new CodecException(447, "No more data.");
				}
				byte[] bytes = new byte[Length];
				System.Array.Copy((System.Array)Data, Offset, (System.Array)bytes, 0, Length);
				Offset += Length;
				return bytes;
			}
			// Only constructed elements (bit 32 set) may use an indefinite length; their content
			// is the joined content of each nested chunk.
			if ((Tag & 32) == 0)
			{
				throw new CodecException(446, "Error decoding.");
			}
			// An indefinite header is the tag plus the 0x80 byte, so stepping back two bytes lets
			// the child reader parse the same header again.
			Offset -= 2;
			AsnCodec child = CreateChildReader();
			ByteBuffer3 buffer = new ByteBuffer3();
			while (!child.IsAtEnd())
				buffer.Write(child.ReadContent());
			child.SkipEndMarker();
			return buffer.ToBytes();
		}

		/// <summary>
		/// Read a bit string.
		/// </summary>
		/// <returns></returns>
		internal byte[] ReadBitString()
		{
			byte[] b = this.ReadContent();
			// The first content byte counts the unused bits in the last byte and must be 0 to 7;
			// it is stripped from the result.
			if ((Length == 0) || (b[0] > 7))
			{
				throw new CodecException(446, "Error decoding.");
			}
			if (b.Length == 1)
				return CryptoProviderBase.emptyBytes;
			byte[] c = new byte[b.Length - 1];
			System.Array.Copy((System.Array)b, 1, (System.Array)c, 0, c.Length);
			return c;
		}

		/// <summary>
		/// read a short object identifier.
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		internal int[] ReadOidAt(int index)
		{
			SkipElements(index);
			return ReadOid();
		}

		/// <summary>
		/// read an object identifier.
		/// </summary>
		/// <returns></returns>
		internal string ReadOidString()
		{
			return FormatOid(ReadOid());
		}

		/// <summary>
		/// read a subidentifier array.
		/// </summary>
		/// <returns></returns>
		internal int[] ReadOid()
		{
			int i;
			int j = 1;
			// Slot 0 is left free so the first encoded subidentifier lands in slot 1 and can be
			// split into two arcs afterwards.
			int[] k = new int[255];
		
			ReadTag();
			// An empty content reads as a single zero arc.
			if (Length == 0)
			{
				return new int[1];
			}
		
			int p = Length;
			while (p > 0)
			{
				i = 0;
				int s;
				do
				{
					s = this.ReadByte();
					// The check stops the shift once any of the top seven bits is set, so adding
					// seven more bits could not overflow 32 bits.
					if ((i & 4261412864L) != 0L)
					{
						throw new CodecException(446, "Error decoding: subidentifier too long.");
					}
					i = (i << 7) + (s & (-129));
					p--;
				}
				while ((s & 128) != 0);
				if (j == 255)
				{
					throw new CodecException(446, "Error decoding: MaxObjID value (" + 255.ToString() + ") has been reached.");
				}
				k[j++] = i;
			}
		
			int[] x = new int[j];
			System.Array.Copy((System.Array)k, 0, (System.Array)x, 0, j);

			// The first encoded value holds two arcs as 40 * first + second; for example 42 splits
			// into 1 and 2.
			i = x[1];
			x[0] = (i/40);
			x[1] = (i % 40);
			return x;
		}

		/// <summary>
		/// Read an object identifier at the given position.
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		internal string ReadOidStringAt(int index)
		{
			return FormatOid(this.ReadOidAt(index));
		}
		
		/// <summary>
		/// Read a tag and its length.
		/// </summary>
		internal void  ReadTag()
		{
			Tag = this.ReadByte();
			// A low five-bit tag number of 31 marks a multi-byte tag, which this reader refuses.
			if ((Tag & 31) == 31)
			{
				throw new CodecException(305, "Unsupported version.");
			}
			ReadLength();
		}

		/// <summary>
		/// Read a length.
		/// </summary>
		internal void  ReadLength()
		{
			int i = this.ReadByte();
			// The end-of-contents marker is a zero tag byte followed by a zero length byte; bit 32
			// is masked off both so a constructed-bit zero is also accepted.
			IsEndOfContents = ((Tag & -33) == 0) && ((i & -33) == 0);
			if (IsEndOfContents)
				return;
			if ((i & 128) > 0)
			{
				// The low seven bits count the length bytes that follow; zero means indefinite and
				// up to four are accepted, so lengths fit in an int.
				i = (byte) (i & (-129));
				IsIndefinite = (i == 0);
				if (IsIndefinite) return;
				if (i > 4)
				{
					throw new CodecException(446, "Error decoding.");
				}
				Length = 0;
				for (int j = 0; j < i; j++)
				{
					Length = Length << 8 | this.ReadByte();
				}
			}
			else
			{
				IsIndefinite = false;
				Length = i;
			}
			// Four length bytes with the top bit set shift into a negative int, which is refused
			// here.
			if (Length < 0)
			{
				throw new CodecException(446, "Error decoding.");
			}
		}

		/// <summary>
		/// Look-ahead byte from input.
		/// </summary>
		/// <returns></returns>
		protected internal int PeekByte()
		{
			if (Offset < this.Limit)
			{
				return (Data[Offset] & 255);
			}
			else throw new CodecException(447, "No more data.");
		}

		/// <summary>
		/// Return the stream index.
		/// </summary>
		/// <returns></returns>
		internal int GetPosition()
		{
			return Offset;
		}

		/// <summary> Read a byte from input.
		/// </summary>
		internal int ReadByte()
		{
			if (Offset < this.Limit)
			{
				return (Data [Offset++] & 255);
			}
			else
				throw new CodecException(447, "No more data.");
		}

		/// <summary>
		/// Jump ahead to a specific element in the stream.
		/// </summary>
		/// <param name="count"></param>
		internal void  SkipElements(int count)
		{
			// Skipping resumes from the last skip position; a smaller count restarts from the
			// start of the buffer.
			if (count < skipCount)
			{
				skipCount = skipOffset = 0;
			}
			Offset = skipOffset;
			while (skipCount  < count)
			{
				ReadTag();
				// Skipping by Length assumes definite lengths; an indefinite element is not
				// stepped over by its content.
				Offset += Length;
				skipCount++;
			}
		
			skipOffset = Offset;
		}

		/// <summary>
		/// Initialize an Asn1 encoding stream. The parameters for the header are
		/// initialized to null.
		/// </summary>
		internal AsnCodec()
		{
			output = new MemoryBuffer();
		}

		/// <summary>
		/// returns an int array decoded from str.
		/// </summary>
		/// <param name="str"></param>
		/// <returns></returns>
		internal static int[] ParseOid(string str)
		{
			int[] c = new int[255];
			int d = 0;
			int h = 0;
			int j = 0;
			int k = str.Length;
		
			while (j < k)
			{
				h = j;
				while ((h < k) && !char.IsDigit(str[h]))
				{
					h++;
				}
				j = h;
				while ((j < k) && char.IsDigit(str[j]))
				{
					j++;
				}
				// Any run of non-digits separates arcs, so "1.2.840" and "1 2 840" parse the same;
				// at most 255 arcs fit.
				if (h != j)
				{
					c[d++] = (int) (long) System.Int64.Parse(StringUtil.Slice(str, h, j));
				}
			}
			int[] p = new int[d];
			System.Array.Copy((System.Array)c, 0, (System.Array)p, 0, d);
			return p;
		}
		
		/// <summary>
		/// Set the outer tag (case CONTEXT_SPECIFIC = 128).
		/// </summary>
		/// <param name="value"></param>
		internal void SetOuterTag(int value){ outerTag = value; }

		/// <summary>
		/// Append an encoded block to the stream.
		/// </summary>
		internal void  WriteBlock(EncodedBlock block)
		{
			if (block.PrefixLength > 0)
			{
				PrefixLength = block.PrefixLength + (int) output.GetLongLength();
			}
			try
			{
				output.Put(block.Content);
			}
			catch (System.IO.IOException e)
			{
				throw new CodecException(e);
			}
		}
		
		/// <summary>
		///  Append Asn1 data to this object.
		/// </summary>
		/// <param name="data"></param>
		internal void  WriteRaw(byte[] data)
		{
			try
			{
				output.Put(data);
			}
			catch (System.IO.IOException e)
			{
				throw new CodecException(e);
			}
		}

		/// <summary>
		/// Append an octet string in ASN1 typed format to this object.
		/// </summary>
		/// <param name="data"></param>
		internal void  WriteOctetString(byte[] data)
		{
			WriteTaggedBytes(data, 4);
		}
		
		/// <summary>
		/// Append an integer value in ASN1 typed format to this object.
		/// </summary>
		/// <param name="value"></param>
		internal void  WriteInteger(int value)
		{
			this.WriteIntegerWithTag(value, 2);
		}
		
		/// <summary>
		/// Encode a tagged integer.
		/// </summary>
		/// <param name="tag"></param>
		/// <param name="value"></param>
		internal void  WriteTaggedInteger(int tag, int value)
		{
			BeginContext(tag);
			this.WriteInteger(value);
			CloseDefiniteElement();
		}
		
		/// <summary>
		/// Append an integer value in ASN1 typed format to this object.
		/// </summary>
		/// <param name="value"></param>
		internal void  WriteInt64(long value)
		{
			WriteLongWithTag(value, 2);
		}
		
		/// <summary>
		/// Append a boolean value in ASN1 typed format to this object.
		/// </summary>
		/// <param name="value"></param>
		/// <param name="tag"></param>
		internal void  WriteBooleanWithTag(bool value, int tag)
		{
			try
			{
				WriteHeader(output, tag, 1);
				output.Put((value)?255:0);
			}
			catch (System.IO.IOException e)
			{
				throw new CodecException(e);
			}
		}
		
		/// <summary>
		/// Append a boolean value in ASN1 typed format to this object.
		/// </summary>
		/// <param name="value"></param>
		internal void  WriteBoolean(bool value)
		{
			this.WriteBooleanWithTag(value, 1);
		}
		
		/// <summary>
		/// Encode a tagged boolean.
		/// </summary>
		/// <param name="tag"></param>
		/// <param name="value"></param>
		internal void  WriteTaggedBoolean(int tag, bool value)
		{
			BeginContext(tag);
			WriteBoolean(value);
			CloseDefiniteElement();
		}
		
		/// <summary>
		/// Append a byte string in ASN1 typed format to this object.
		/// </summary>
		/// <param name="data"></param>
		/// <param name="tag"></param>
		internal void  WriteBytes(byte[] data, int tag)
		{
			WriteTaggedBytes(data, tag);
		}
		
		/// <summary>
		/// Append a null value.
		/// </summary>
		internal void  WriteNull()
		{
			WriteEmptyElement(5);
		}
		
		/// <summary>
		/// Append an object identifier in dotted notation in ASN1 typed format
		/// to this object.
		/// </summary>
		/// <param name="oid"></param>
		/// <param name="tag"></param>
		internal void  WriteOidTagged(string oid, int tag)
		{
			WriteOid(ParseOid(oid), tag);
		}
		
		/// <summary>
		/// Append an object identifier in dotted notation in ASN1 typed format
		/// to this object.
		/// </summary>
		/// <param name="oid"></param>
		internal void  WriteOidString(string oid)
		{
			WriteOid(ParseOid(oid), 6);
		}
		
		/// <summary>
		/// Set the outer tag to SEQUENCE.
		/// </summary>
		internal void  SetSequenceTag()
		{
			outerTag = 48;
		}
		
		/// <summary>
		/// Append a short integer value in ASN1 typed format to this object.
		/// </summary>
		/// <param name="value"></param>
		/// <param name="tag"></param>
		internal void  WriteIntegerWithTag(int value, int tag)
		{
			// The loop drops leading bytes that are pure sign extension, keeping at least one; for
			// 127 one byte remains, for 128 two remain (0x00 0x80).
			uint i = 4286578688u;
			int j = 4;
			while (((value & i) == 0 || (value & i) == i) && j > 1)
			{
				j--;
				value <<= 8;
			}

			try
			{
				WriteHeader(output, tag, j);
			}
			catch (System.IO.IOException e)
			{
				throw new CodecException(e);
			}
		
			i = 4278190080u;
			while (j > 0)
			{
				output.Put((byte) ((uint) (value & (int) i) >> 24));
				value <<= 8;
				j--;
			}
		}
		
		/// <summary>
		/// Append a long integer value in ASN1 typed format to this object.
		/// </summary>
		/// <param name="value"></param>
		/// <param name="tag"></param>
		internal void  WriteLongWithTag(long value, int tag)
		{
			bool flag = false;
			int j = 8;
			uint k = (uint) value & 0xffffffff;
			uint l = (uint) ((ulong) value >> 32);
			uint mask = 4278190080u;
			// A set top bit in the high byte would read back as negative, so a leading zero byte
			// is added and nine bytes are written.
			if (((l & mask) >> 24 & 128) != 0)
			{
				flag = true;
				j++;
			}
			try
			{
				WriteHeader(output, tag, j);
			}
			catch (System.IO.IOException e)
			{
				throw new CodecException(e);
			}
			if (flag)
			{
				output.Put(0);
				j--;
			}
			while (j > 0)
			{
				output.Put((byte) ((l & mask) >> 24));
				l = (l << 8) | ((k & mask) >> 24);
				k <<= 8;
				j--;
			}
		}
		
		/// <summary>
		/// Append an octet string in ASN1 typed format to this object.
		/// </summary>
		/// <param name="data"></param>
		/// <param name="tag"></param>
		internal void  WriteTaggedBytes(byte[] data, int tag)
		{
			if (data == null)
			{
				throw new CodecException(445, "Error encoding.");
			}
			try
			{
				WriteHeader(output, tag, data.Length);
				output.Put(data);
			}
			catch (System.IO.IOException e)
			{
				throw new CodecException(e);
			}
		}

		internal void  WriteIntegerBytes(byte[] data)
		{
			this.WriteIntegerBytesWithTag(data, 2);
		}
		
		internal void  WriteIntegerBytesWithTag(byte[] data, int tag)
		{
			if (data == null)
			{
				throw new CodecException(445, "Error encoding.");
			}
			// A leading byte of 128 or more on data longer than one byte gets a zero prefix so the
			// integer reads as non-negative.
			bool flag = (data.Length > 1) && !((data[0] & 255) < 128);
			try
			{
		
				WriteHeader(output, tag, data.Length + (flag ? 1 : 0));
				if (flag)
					output.Put(0);
				output.Put(data);
			}
			catch (System.IO.IOException e)
			{
				throw new CodecException(e);
			}
		}
		
		internal void  WriteUnsignedInteger(byte[] data, int tag)
		{
			if (data == null || data.Length == 0)
			{
				throw new CodecException(445, "Error encoding.");
			}
			byte[] bs = new byte[data.Length + 1];
			bs[0] = 0;
			System.Array.Copy((System.Array)data, 0, (System.Array)bs, 1, data.Length);
			WriteTaggedBytes(bs, tag);
		}
		
		internal void  WriteBitString(byte[] data, int tag)
		{
			if (data == null || data.Length == 0 || data[0] > 7)
			{
				throw new CodecException(445, "Error encoding.");
			}
			WriteTaggedBytes(data, tag);
		}

		internal void  WriteEmptyElement(int tag)
		{
			try
			{
				WriteHeader(output, tag, 0);
			}
			catch (System.IO.IOException e)
			{
				throw new CodecException(e);
			}
		}
		
		private void  WriteOid(int[] oid, int tag)
		{
			int count = oid.Length;
			int j = 0;
			MemoryBuffer buffer = new MemoryBuffer();
			if (count < 2)
			{
				buffer.Put(0);
				j++;
			}
			else
			{
				// The first two arcs are packed into one value, 40 * first + second, as the reader
				// splits it.
				buffer.Put(40 * oid[0] + oid[1]);
				j += 2;
			}
			while (j < count)
			{
				uint value = (uint) oid[j++];
				if (0 <= value && value < 127)
				{
					buffer.Put(value);
				}
				else
				{
					uint mask = 127u;
					int shift = 0;
					// This finds the highest seven-bit group that holds any bit, so the value is
					// written with no leading empty groups.
					for (uint probe = 127u, probeShift = 0; probe != 0; probe <<= 7, probeShift += 7)
					{
						if ((value & probe) != 0)
						{
							mask = probe;
							shift = (int) probeShift;
						}
					}
					for (; mask != 127; mask >>= 7, shift -= 7)
					{
						// Here the mask moves from the group at bit 21 to the top group at bit 28,
						// whose seven bits reach past 32; the mask is cut to the remaining four
						// bits.
						if( mask == 31457280u )
						{
							mask = 266338304u;
						}
						// Every group but the last has bit 128 set to mark that more groups
						// follow.
						buffer.Put((value & mask) >> shift | 128);
					}
					buffer.Put((value & mask));
				}
			}
			byte[] newBuf = buffer.GetWrittenBytes();
			try
			{
				WriteHeader(output, tag, newBuf.Length);
				output.Put(newBuf);
			}
			catch (System.IO.IOException e)
			{
				throw new CodecException(e);
			}
		}
		
		/// <summary>
		/// Append an ASN1 typed data block (with T and L).
		/// </summary>
		/// <param name="child"></param>
		internal void  WriteEncodedChild(AsnCodec child)
		{
			try
			{
				if (child.outerTag != 0)
				{
					WriteHeader(output, child.outerTag, (int) child.output.GetLongLength());
				}
				output.Put(child.output.GetWrittenBytes());
			}
			catch (System.IO.IOException e)
			{
				throw new CodecException(e);
			}
		}

		private static void  WriteHeader(MemoryBuffer buffer, int tag, int length)
		{
			buffer.Put(tag);
			WriteLengthBytes(buffer, length);
		}

		private static void  WriteIndefiniteHeader(MemoryBuffer buffer, int tag)
		{
			buffer.Put(tag);
			buffer.Put(128);
		}
		
		private static void  WriteLengthBytes(MemoryBuffer buffer, int length)
		{
			if (length < 128)
			{
				buffer.Put(length);
			}
			else
			{
				int i = 0;
				// This counts the bytes needed for the length; for example 300 needs two, written
				// as 0x82 0x01 0x2C.
				for (int j = 0; j < 4; j++)
					if ((length >> 8 * j) != 0)
						i = j + 1;
				buffer.Put(i | 128);
				for (int k = i; k > 0; k--)
					buffer.Put((uint) ((length >> (8 * k - 8)) & 255));
			}
		}

		/// <summary>
		/// Set the Asn1 encoding to either DER or CER.
		/// </summary>
		/// <param name="definite"></param>
		internal void  SetDefiniteLength(bool definite)
		{
			DefiniteLengths = definite;
		}
		
		internal byte[] GetEncodedBytes()
		{
			EncodedBlock block = this.BuildEncoded();
			return block.Content;
		}
		
		internal EncodedBlock BuildEncoded()
		{
			EncodedBlock block = new EncodedBlock();
			if (outerTag != 0)
			{
				MemoryBuffer stream = new MemoryBuffer();
				try
				{
					// A child with indefinite padding, or a request for indefinite lengths, is
					// wrapped with an indefinite header and closed with two zero bytes.
					if (PrefixLength > 0 || DefiniteLengths == false)
					{
						WriteIndefiniteHeader(stream, outerTag);
						// PrefixLength grows by the two header bytes so an outer block can track
						// where indefinite content starts.
						block.PrefixLength = PrefixLength + 2;
					}
					else
					{
						WriteHeader(stream, outerTag, (int) output.GetLongLength());
					}
					stream.Put(output.GetWrittenBytes());
					if (block.PrefixLength != 0)
					{
						stream.Put(new byte[2]);
					}
					block.Content = stream.GetWrittenBytes();
				}
				catch (System.IO.IOException e)
				{
					throw new CodecException(e);
				}
			}
			else
			{
				block.Content = output.GetWrittenBytes();
				block.PrefixLength = PrefixLength;
			}
			return block;
		}
		
		/// <summary>
		/// Is the byte array buffer exactly contained in one and only one
		/// TLV triplet? (Can be 0 length). Indefinites are supported.
		/// </summary>
		/// <param name="buffer"></param>
		/// <returns></returns>
		public static bool IsValid(byte[] buffer)
		{
			return IsValidElement(buffer, false);
		}
		
		/// <summary>
		/// Does byte array, buffer, contain a valid T L V at its start?
		/// </summary>
		/// <param name="buffer"></param>
		/// <param name="allowTrailing">whether data may follow the element</param>
		/// <returns></returns>
		public static bool IsValidElement(byte[] buffer, bool allowTrailing)
		{
			int start = 0;
			int end = buffer.Length;
			int[] tag = new int[1];
			int[] contentStart = new int[1];
			int[] contentEnd = new int[1];
			int[] elementStart = new int[1];
			int[] elementEnd = new int[1];
			if (!ScanElement(buffer, start, end, tag, contentStart, contentEnd, elementStart, elementEnd))
				return false;
			if (allowTrailing)
				return elementStart[0] == start && !(elementEnd[0] > end);
			// Unless trailing data is allowed, the element must fill the buffer exactly.
			return elementStart[0] == start && elementEnd[0] == end;
		}

		/// <summary>
		/// Results come back through one-slot arrays: h gets the tag, j and k the content start and
		/// end, and p and s the element start and end.
		/// </summary>
		private static bool ScanElement(byte[] b, int c, int d, int[] h, int[] j, int[] k, int[] p, int[] s)
		{
			int l = c;
			int length = 0;
			bool indefinite = false;
			p[0] = l;
			if (l + 2 > d)
				return false;
			h[0] = (b[l++] & 255);
			int k1 = (b[l++] & 255);
			// A zero tag with a zero length is an end-of-contents marker, two bytes with empty
			// content.
			if (h[0] == 0 && k1 == 0)
			{
				j[0] = l;
				k[0] = l;
				s[0] = l;
				return true;
			}
			if ((k1 & 128) > 0)
			{
				k1 = (byte) (k1 & (-129));
				if ((k1) > 4)
					return false;
				else if (k1 == 0) indefinite = true;
				else
				{
					for (int l1 = 0; l1 < k1; l1++)
					{
						if (l >= d)
							return false;
						length = (length << 8) | ((b[l++] & 255));
					}
				}
			}
			else
			{
				length = k1;
			}
			if (length < 0)
				return false;
			else
			{
				j[0] = l;
				if (indefinite)
				{
					if ((h[0] & 32) == 32)
					{
						int[] tmpHold1 = new int[1];
						int[] tmpHold2 = new int[1];
						int[] tmpHold3 = new int[1];
						int[] tmpHold4 = new int[1];
						int[] tmpHold5 = new int[1];
						for (int z = l, end = d; z < end && ScanElement(b, z, end, tmpHold1, tmpHold2, tmpHold3, tmpHold4, tmpHold5); z = tmpHold5[0] )
						{
							// A nested end-of-contents marker, a zero tag spanning two bytes,
							// closes the indefinite element.
							if ((tmpHold1[0] == 0) && ((tmpHold5[0] - tmpHold4[0]) == 2))
							{
								k[0] = tmpHold5[0] - 2;
								s[0] = tmpHold5[0];
								return true;
							}
						}
						return false;
					}
					else
					{
						// A primitive indefinite element ends at the first pair of zero bytes,
						// with bit 32 masked off.
						for (int z = l; z < (d - 1); z++)
						{
							byte b1 = b[z];
							byte b2 = b[z + 1];
							if ((b1 & -33) == 0
								&& (b2 & -33) == 0)
							{
								k[0] = z;
								s[0] = z + 2;
								return true;
							}
						}
						return false;
					}
				}
				else
				{
					if ((l + length > d))
						return false;
					else
					{
						k[0] = (l + length);
						s[0] = (l + length);
						return true;
					}
				}
			}
		}
		
		public void  ParseChildren()
		{
			int[] tag = new int[1];
			int[] contentStart = new int[1];
			int[] contentEnd = new int[1];
			int[] elementStart = new int[1];
			int[] elementEnd = new int[1];
			if (!ScanElementAt(Offset, this.Limit, tag, contentStart, contentEnd, elementStart, elementEnd))
			    throw new CodecException(446, "No more data.");
			// The element must reach exactly to Limit; extra bytes after it are refused.
			if (!(elementEnd[0] == this.Limit))
				throw new CodecException(446, "Too much data.");
			Tag = tag[0];
			if ((Tag & 32) == 32)
			{
				children = new ObjectList2();
				int z = contentStart[0];
				int length = contentEnd[0];
				while (z < length)
				{
					if (!ScanElementAt(z, length, tag, contentStart, contentEnd, elementStart, elementEnd))
			            throw new CodecException(446, "No more data.");
					// Each child gets its own copy of its whole element, so children do not share
					// Data with the parent.
					AsnCodec next = new AsnCodec(StringUtil.SliceBytes(Data, elementStart[0], elementEnd[0] - elementStart[0]));
					next.Tag = tag[0];
					children.Add(next);
					z = elementEnd[0];
				}
			}
		}
		
		public void  ParseRecursive()
		{
			ParseChildren();
			for (int i = 0; i < GetChildCount(); i++)
				GetChild(i).ParseRecursive();
		}
		
		public int GetChildCount()
		{
			return (children == null) ? 0 : children.Count;
		}
		
		public AsnCodec GetChild(int i)
		{
			return (AsnCodec)children[i];
		}
		
		public AsnCodec FindChildByTag(int i)
		{
			for (int j = 0; j < GetChildCount(); j++)
			{
				if (GetChild(j).GetTag() == i)
					return GetChild(j);
			}
			return null;
		}
		
		private bool ScanElementAt(int b, int c, int[] d, int[] h, int[] j, int[] k, int[] p)
		{
			int s = b;
			int length = 0;
			bool indefinite = false;
			k[0] = s;
			d[0] = (Data[s++] & 255);
			int ab = (Data[s++] & 255);
			if (d[0] == 0 && ab == 0)
			{
				h[0] = s;
				j[0] = s;
				p[0] = s;
				return true;
			}
			if ((ab & 128) > 0)
			{
				ab = (byte) (ab & (-129));
				if ((ab) > 4)
					throw new CodecException(446, "Error decoding.");
				else if (ab == 0) indefinite = true;
				else
				{
					for (int ag = 0; ag < ab; ag++)
					{
						length = (length << 8) | ((Data[s++] & 255));
					}
				}
			}
			else
			{
				length = ab;
			}
			if (length < 0)
				throw new CodecException(446, "Error decoding.");
			h[0] = s;
			if (indefinite)
			{
				if ((d[0] & 32) == 32)
				{
					int[] tmpHold1 = new int[1];
					int[] tmpHold2 = new int[1];
					int[] tmpHold3 = new int[1];
					int[] tmpHold4 = new int[1];
					int[] tmpHold5 = new int[1];
					for (int z = s, end = c; z < end && ScanElementAt(z, end, tmpHold1, tmpHold2, tmpHold3, tmpHold4, tmpHold5); z = tmpHold5[0] )
					{
						if ((tmpHold1[0] == 0) && ((tmpHold5[0] - tmpHold4[0]) == 2))
						{
							j[0] = tmpHold5[0] - 2;
							p[0] = tmpHold5[0];
							return true;
						}
					}
					return false;
				}
				else
				{
					for (int z = s; z < (c - 1); z++)
					{
						byte b1 = Data[z];
						byte b2 = Data[z + 1];
						if ((b1 & -33) == 0
							&& (b2 & -33) == 0)
						{
							j[0] = z;
							p[0] = z + 2;
							return true;
						}
					}
					return false;
				}
			}
			else
			{
				if ((s + length > c))
					return false;
				else
				{
					j[0] = (s + length);
					p[0] = (s + length);
					return true;
				}
			}
		}
		
		public void BeginContext(int tag)
		{
		    // The start of the header is saved so CloseElement can patch the length byte later.
		    PushPosition((int)output.GetLongLength());
        	try
        	{
				// The 128 placeholder length byte is overwritten on a definite close and kept as
				// the indefinite marker otherwise.
				output.Put(new byte[]{(byte)tag, 128});
            }
            catch (Exception e)
            {
				throw new CodecException(e);
            }
        }
		
		public void CloseDefiniteElement()
		{
			CloseElement(false);
		}
		
		public void CloseElement(bool indefinite)
		{
			int start = PopPosition();
			if (indefinite)
			{
				try
	        	{
					output.Put(new byte[]{0, 0});
	            }
	            catch (Exception e)
	            {
					throw new CodecException(e);
	            }
			}
			else
			{
				int contentStart = (start + 2);
				int end = (int)(output.GetLongLength()); 
				int len = (end - contentStart);
				byte[] tmp = output.GetWrittenBytes();
				if (len < 128)
				{
					// A short length fits in the placeholder byte in place, so no bytes are moved.
					tmp[start + 1] = (byte) len;
				}
				else
				{
					byte[] lenBytes = new byte[4];
					int lenCount = 0;
					int tmpLen = len;
					while (tmpLen > 0)
					{
						lenBytes[3-lenCount] = (byte)(tmpLen&255);
						tmpLen>>=8;
						lenCount++;
					}
					// Longer lengths turn the placeholder into the count byte, and the length
					// bytes are inserted after it, shifting the content right.
					tmp[start + 1] = (byte)(lenCount | 128);
					byte[] newTmp = new byte[tmp.Length + lenCount];
					System.Array.Copy(tmp, 0, newTmp, 0, start+2);
					System.Array.Copy(lenBytes, 4-lenCount, newTmp, start+2, lenCount);
					System.Array.Copy(tmp, start+2, newTmp, start + 2 + lenCount, tmp.Length - start - 2);
					tmp = newTmp;
				}
				// The buffer is refilled with the patched bytes because the length was fixed up in
				// a copy.
				output.Clear();
				try
	        	{
					output.Put(tmp);
	            }
	            catch (Exception e)
	            {
					throw new CodecException(e);
	            }
			}
		}
		
		public void BeginSequence()
		{
			BeginContext(48);
		}
		
		public void EndSequence()
		{
			EndSequenceWith(false);
		}
		
		public void EndSequenceWith(bool indefinite)
		{
			CloseElement(indefinite);
		}
		
		private void PushPosition(int position)
		{
			positions.Add(position);
		}

		private int PopPosition()
		{
			// Every close must match an earlier BeginContext; an unmatched close is an encoding
			// error.
			if (!(positions.Count > 0))
				throw new CodecException(445, "Asn encoding error.");
			int position = (int)(HeaderAccess.Last(positions));
			positions.RemoveAt(positions.Count-1);
			return position;
		}
	}
}
