/*
 * Builds and parses HTTP/2 HEADERS frames (type 1) and implements the HPACK header compression
 * they carry. Serialize encodes the resolver's headers against the session's encoder table.
 * Deserialize decodes a block against the session's decoder table. Both calls add entries to those
 * shared dynamic tables, so frames must be encoded and decoded in the order they cross the
 * connection, or the tables fall out of step with the peer. The integer and string helpers follow
 * the HPACK prefix-integer and length-prefixed string formats.
 */
#pragma warning disable 1591

namespace CloudStorage2 {
using System;
using System.Security.Cryptography.X509Certificates;
using System.IO.Compression;
using System.Net.NetworkInformation;
using nsoftware.CloudStorage;

internal sealed class HeadersFrame : Http2Frame
	{
	/// <summary>
	/// Connection-specific header names that HTTP/2 does not allow in a header list.
	/// </summary>
	private static string[] forbiddenHeaders = new string[]
		{
		"connection",
		"keep-alive",
		"proxy-connection",
		"transfer-encoding",
		"upgrade"
		};
	private bool useHuffman = true;
	private int padLength = 0;
	private int weight = 0;
	private int streamDependency = 0;
	private ObjectList2 headers = new ObjectList2();
	private MessageResolver resolver = null;

	public HeadersFrame(MessageResolver resolver)
		{
		this.resolver = resolver;
		}

	public static bool IsForbiddenHeader(string name, string value)
		{
		for (int i = 0; i < forbiddenHeaders.Length; i++)
			{
			if (StringUtil.EqualsIgnoreCase(name, forbiddenHeaders[i]))
				{
				return true;
				}
			// TE is allowed only with the value trailers. Any other TE value is rejected.
			if (StringUtil.EqualsIgnoreCase(name, "te") && !StringUtil.EqualsIgnoreCase(value, "trailers"))
				{
				return true;
				}
			}
		return false;
		}

	public void SetUseHuffman(bool value)
		{
		this.useHuffman = value;
		}

	public ObjectList2 GetHeaders()
		{
		return this.headers;
		}

	public bool IsEndStream()
		{
		// Flags checked here: 0x1 END_STREAM, 0x4 END_HEADERS, 0x20 PRIORITY. 0x8 is PADDED.
		return (this.GetFlags() & 1) == 1;
		}

	public bool IsEndHeaders()
		{
		return (this.GetFlags() & 4) == 4;
		}

	public bool HasPriority()
		{
		return (this.GetFlags() & 32) == 32;
		}

	public void SetEndStream()
		{
		this.SetFlags(this.GetFlags() | 1);
		}

	public void SetEndHeaders()
		{
		this.SetFlags(this.GetFlags() | 4);
		}

	public override byte[] Serialize()
		{
		PacketBuffer packet;
		packet = new PacketBuffer();
		if (this.padLength > 0)
			{
			packet.WriteByteValue(this.padLength);
			this.SetFlags(this.GetFlags() | 8);
			}
		if (this.HasPriority())
			{
			packet.WriteInt32(this.streamDependency);
			packet.WriteByteValue(this.weight);
			}
		// The header list comes from the resolver, not from the headers field, and encoding it can
		// add entries to the session encoder table.
		packet.WriteBytes(HeadersFrame.EncodeHeaders(this.useHuffman, this.resolver.Headers, this.resolver.GetSession().GetEncoderTable(), this.resolver.GetSession().GetNeverIndexedHeaders()));
		if (this.padLength > 0)
			{
			packet.WriteBytes(new byte[this.padLength]);
			}
		base.SetFrameType(1);
		base.SetPayload(packet.ToArray());
		return base.Serialize();
		}

	public override void Deserialize(byte[] data)
		{
		base.Deserialize(data);
		PacketBuffer packet;
		packet = new PacketBuffer(this.GetPayload());
		if ((base.GetFlags() & 8) == 8)
			{
			this.padLength = packet.ReadByte() & 255;
			if (!(this.padLength < base.GetPayloadLength()))
				{
				throw new CodecException(1, "PROTOCOL_ERROR: Received HeadersFrame has padLength greater than dataLength");
				}
			}
		if (this.HasPriority())
			{
			this.streamDependency = packet.ReadInt32();
			this.weight = packet.ReadByte() & 255;
			}
		byte[] block = packet.ReadRemaining();
		// The decode length stops before the trailing padding.
		this.headers = DecodeHeaders(block, 0, block.Length - this.padLength, this.resolver);
		}

	/// <summary>
	/// Values below 2^prefixBits - 1 fit in the prefix. Larger ones fill the prefix and continue in
	/// 7-bit groups, low bits first, with the high bit marking continuation. For example, 1337 with
	/// a 5-bit prefix gives 31, 154, 10. Callers OR the representation's pattern bits into the
	/// first byte.
	/// </summary>
	public static byte[] EncodeInteger(int value, int prefixBits)
		{
		ByteBuffer4 buffer;
		buffer = new ByteBuffer4();
		int maxPrefix;
		maxPrefix = (1 << prefixBits) - 1;
		if (value < maxPrefix)
			{
			buffer.WriteByte((byte)(value & 255));
			}
		else
			{
			buffer.WriteByte((byte)(maxPrefix & 255));
			value = value - maxPrefix;
			while (!(value < 128))
				{
				buffer.WriteByte((byte)((value % 128) + 128 & 255));
				value = value / 128;
				}
			buffer.WriteByte((byte)(value & 255));
			}
		return buffer.ToArray();
		}

	public static int DecodeInteger(PacketBuffer packet, int prefixBits)
		{
		int maxPrefix;
		maxPrefix = (1 << prefixBits) - 1;
		int value;
		// Masks off the pattern bits above the prefix. Decoding 31, 154, 10 with a 5-bit prefix
		// gives 31 + 26 + 10*128 = 1337.
		value = packet.ReadByte() & 255 & maxPrefix;
		if (value < maxPrefix)
			return value;
		int shift = 0;
		int next;
		do
			{
			next = packet.ReadByte() & 255;
			value = value + (next & 127) * (1 << shift);
			shift = shift + 7;
			}
		while ((next & 128) == 128);
		return value;
		}

	public static byte[] EncodeHeaders(bool huffman, ObjectList2 headerList, DynamicTable table, string sensitiveHeaders)
		{
		string[] sensitiveNames;
		// The sensitive names come as a comma-separated list, and a name matches ignoring case.
		sensitiveNames = sensitiveHeaders.Length > 0 ? StringUtil.Split(sensitiveHeaders, ",", true) : new string[0];
		PacketBuffer packet;
		packet = new PacketBuffer();
		for (int i = 0; i < headerList.Count; i++)
			{
			bool neverIndex;
			neverIndex = false;
			string name = ((HeaderField)headerList[i]).Name().ToLower(System.Globalization.CultureInfo.InvariantCulture);
			string value = ((HeaderField)headerList[i]).Value();
			int index;
			for (int n = 0; n < sensitiveNames.Length; n++)
				{
				if (StringUtil.EqualsIgnoreCase(name, sensitiveNames[n]))
					{
					neverIndex = true;
					break;
					}
				}
			// An exact name-and-value match is sent as a single indexed field, with the high bit
			// set.
			index = table.IndexOf(new HeaderField(name, value));
			if (index != -1)
				{
				byte[] indexed;
				indexed = HeadersFrame.EncodeInteger(index, 7);
				indexed[0] |= 128;
				packet.WriteBytes(indexed);
				}
			else
				{
				index = table.IndexOfName(name);
				if (index != -1)
					{
					byte[] nameIndex;
					nameIndex = null;
					// For sensitive names the index goes into a 4-bit prefix with the top four
					// bits cleared. Other names use the 6-bit literal-with-indexing form (0x40).
					if (neverIndex)
						{
						nameIndex = HeadersFrame.EncodeInteger(index, 4);
						nameIndex[0] &= 0x0f;
						}
					else
						{
						nameIndex = HeadersFrame.EncodeInteger(index, 6);
						nameIndex[0] |= 64;
						}
					packet.WriteBytes(nameIndex);
					}
				else
					{
					// A zero index in the first byte means the name follows as a literal string.
					if (neverIndex)
						packet.WriteByte(0);
					else
						packet.WriteByte(64);
					if (huffman)
						{
						byte[] nameBytes;
						nameBytes = TextCodec.Encode(name);
						int nameLength;
						nameLength = nameBytes.Length;
						byte[] nameLengthBytes;
						nameLengthBytes = HeadersFrame.EncodeInteger(nameLength, 7);
						// Bit 0x80 of the length byte marks the string as Huffman-coded.
						nameLengthBytes[0] |= 128;
						packet.WriteBytes(nameLengthBytes);
						packet.WriteRange(nameBytes, 0, nameLength);
						}
					else
						{
						byte[] rawNameLength;
						rawNameLength = HeadersFrame.EncodeInteger(name.Length, 7);
						packet.WriteBytes(rawNameLength);
						packet.WriteBytes(StringUtil.GetBytes(name));
						}
					}
				if (huffman)
					{
					byte[] valueBytes;
					valueBytes = TextCodec.Encode(value);
					int valueLength;
					valueLength = valueBytes.Length;
					byte[] valueLengthBytes;
					valueLengthBytes = HeadersFrame.EncodeInteger(valueLength, 7);
					valueLengthBytes[0] |= 128;
					packet.WriteBytes(valueLengthBytes);
					packet.WriteRange(valueBytes, 0, valueLength);
					}
				else
					{
					byte[] rawValueLength;
					rawValueLength = HeadersFrame.EncodeInteger(value.Length, 7);
					packet.WriteBytes(rawValueLength);
					packet.WriteBytes(StringUtil.GetBytes(value));
					}
				// Only non-sensitive literals enter the encoder table, which is then trimmed to
				// 4096.
				if (!neverIndex)
					{
					table.Add(name, value);
					table.Evict(4096);
					}
				}
			}
		return packet.ToArray();
		}

	private static string DecodeString(PacketBuffer packet)
		{
		int first;
		// Peeks at the Huffman bit before DecodeInteger consumes the byte; the 7-bit prefix keeps
		// that bit out of the length.
		first = packet.GetByte(packet.GetPosition());
		bool huffman;
		huffman = (first & 128) == 128;
		int length;
		length = HeadersFrame.DecodeInteger(packet, 7);
		if (huffman)
			{
			return TextCodec.Decode(packet.ReadBytes(length));
			}
		else
			{
			return StringUtil.GetString(packet.ReadBytes(length));
			}
		}

	public static ObjectList2 DecodeHeaders(byte[] block, int offset, int length, MessageResolver resolver)
		{
		DynamicTable table;
		table = resolver.GetSession().GetDecoderTable();
		ObjectList2 result;
		result = new ObjectList2();
		PacketBuffer packet;
		packet = new PacketBuffer(block);
		while (packet.GetPosition() + offset < length)
			{
			int index, first;
			index = 0;
			string name, value;
			name = "";
			value = "";
			first = packet.GetByte(packet.GetPosition());
			// The patterns are tested in this order: 1xxxxxxx indexed, 01xxxxxx literal with
			// indexing, 0001xxxx never indexed, 0000xxxx without indexing, 001xxxxx table size
			// update. The 0000 test has to come before the 001 test.
			if ((first & 128) == 128)
				{
				index = HeadersFrame.DecodeInteger(packet, 7);
				name = table.GetEntry(index).Name();
				value = table.GetEntry(index).Value();
				}
			else if ((first & 64) == 64)
				{
				// A first byte of exactly 64 has index 0, so that byte is consumed and a literal
				// name follows.
				if (first != 64)
					{
					index = HeadersFrame.DecodeInteger(packet, 6);
					name = table.GetEntry(index).Name();
					}
				else
					{
					packet.ReadByte();
					name = HeadersFrame.DecodeString(packet);
					}
				value = HeadersFrame.DecodeString(packet);
				// Only this form adds to the decoder table, which is then trimmed to the session's
				// current table size.
				table.Add(name, value);
				table.Evict(resolver.GetSession().GetHeaderTableSize());
				}
			else if ((first & 48) == 16)
				{
				if (first != 16)
					{
					index = HeadersFrame.DecodeInteger(packet, 4);
					name = table.GetEntry(index).Name();
					}
				else
					{
					packet.ReadByte();
					name = HeadersFrame.DecodeString(packet);
					}
				value = HeadersFrame.DecodeString(packet);
				}
			else if ((first & 15) == first)
				{
				if (first != 0)
					{
					index = HeadersFrame.DecodeInteger(packet, 4);
					name = table.GetEntry(index).Name();
					}
				else
					{
					packet.ReadByte();
					name = HeadersFrame.DecodeString(packet);
					}
				value = HeadersFrame.DecodeString(packet);
				}
			else if ((first & 32) == 32)
				{
				// A size update changes the session limit and evicts entries right away. It yields
				// no header, hence the continue.
				int size = HeadersFrame.DecodeInteger(packet, 5);
				resolver.GetSession().SetHeaderTableSize(size);
				table.Evict(size);
				resolver.GetSession().Log("HTTP/2 Headers frame received. SETTINGS_HEADER_TABLE_SIZE : " + size + ".", "Info");
				continue;
				}
			result.Add(new HeaderField(name, value));
			}
		return result;
		}
	}
}
