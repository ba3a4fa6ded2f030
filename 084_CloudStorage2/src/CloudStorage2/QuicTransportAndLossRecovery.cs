/*
 * Keeps the bookkeeping for a QUIC connection: a name/value header table, encoding and decoding of
 * transport parameters, and per-space tracking of sent and received packet numbers. LossDetector
 * and AckManager each own three spaces, indexed by packet type or encryption level 0, 1 and 2, and
 * each space reaches the shared QuicConnection through its owner's connection field. On the send
 * side, OnPacketSent records packets, OnAckReceived matches ACK frames against them and reports
 * acked and lost packets, and SetLossDetectionTimer stores a single deadline that
 * OnLossDetectionTimeout acts on. On the receive side, AckSpace folds packet numbers into a
 * PacketRangeSet and decides when BuildAckFrame may emit an ACK. Both managers push the largest
 * acked or received number back into the current handshake through SetPacketNumber.
 */
using CloudStorage2;
using System;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace CloudStorage2
{
	/// <summary>
	/// Holds header fields in an ObjectList. A field's position is the index that the lookups
	/// return and that GetEntry accepts.
	/// </summary>
	internal sealed class HeaderTable
	{
		/// <summary>
		/// Read only by the constructor, to decide whether the fixed entries are loaded.
		/// </summary>
		private bool isDynamic;

		private ObjectList entries = new ObjectList();

		public long MaxDynamicSize = 0L;

		private long insertCount = 0L;

		private long capacity = 0L;

		/// <summary>
		/// Grows by the entry size in AddEntry. Entries loaded by LoadStaticTable are not counted.
		/// </summary>
		public long TableSize = 0L;

		public long PendingSize = 0L;

		/// <summary>
		/// A non-dynamic table is filled with the fixed entries at construction. A dynamic one
		/// starts empty and grows only through AddEntry.
		/// </summary>
		public HeaderTable(bool dynamic)
		{
			this.isDynamic = dynamic;
			if (!this.isDynamic)
			{
				this.LoadStaticTable();
			}
		}

		public long Capacity()
		{
			return this.capacity;
		}

		/// <summary>
		/// Only stores the value; AddEntry neither reads nor enforces it.
		/// </summary>
		public void Capacity(long value)
		{
			this.capacity = value;
		}

		/// <summary>
		/// Counts AddEntry calls since construction. Static entries are not included.
		/// </summary>
		public long GetInsertCount()
		{
			return this.insertCount;
		}

		/// <summary>
		/// Returns the lowest index whose name and value both match, or -1 when there is none.
		/// Names are compared through ByteArrayHelper.SameIgnoringCase; values use ordinal string equality.
		/// </summary>
		public int FindExact(string name, string value)
		{
			for (int i = 0; i < this.entries.Count; i++)
			{
				HeaderField entry = (HeaderField)this.entries[i];
				if (ByteArrayHelper.SameIgnoringCase(entry.Name(), name) && entry.Value().Equals(value))
				{
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// Returns the lowest matching index, or -1. Many names appear several times with different
		/// values (":status", "content-type"), so the first of them wins.
		/// </summary>
		public int FindByName(string name)
		{
			for (int i = 0; i < this.entries.Count; i++)
			{
				HeaderField entry = (HeaderField)this.entries[i];
				if (ByteArrayHelper.SameIgnoringCase(entry.Name(), name))
				{
					return i;
				}
			}
			return -1;
		}

		public HeaderField GetEntry(int index)
		{
			return (HeaderField)this.entries[index];
		}

		public bool IsFull(string name, string value)
		{
			return false;
		}

		/// <summary>
		/// Appends without evicting and returns the new entry's position. Size is the name and
		/// value character counts plus 32, so "content-type" (12) with "text/plain" (10) adds 54 to
		/// TableSize.
		/// </summary>
		public int AddEntry(string name, string value)
		{
			this.entries.Add(new HeaderField(name, value));
			this.TableSize += name.Length + value.Length + 32;
			this.insertCount++;
			return this.entries.Count - 1;
		}

		/// <summary>
		/// Replaces entries with a fixed list. Each entry's position is its index, so inserting,
		/// removing or reordering a line shifts every index after it.
		/// </summary>
		private void LoadStaticTable()
		{
			this.entries = new ObjectList();
			this.entries.Add(new HeaderField(":authority", ""));
			this.entries.Add(new HeaderField(":path", "/"));
			this.entries.Add(new HeaderField("age", "0"));
			this.entries.Add(new HeaderField("content-disposition", ""));
			this.entries.Add(new HeaderField("content-length", "0"));
			this.entries.Add(new HeaderField("cookie", ""));
			this.entries.Add(new HeaderField("date", ""));
			this.entries.Add(new HeaderField("etag", ""));
			this.entries.Add(new HeaderField("if-modified-since", ""));
			this.entries.Add(new HeaderField("if-none-match", ""));
			this.entries.Add(new HeaderField("last-modified", ""));
			this.entries.Add(new HeaderField("link", ""));
			this.entries.Add(new HeaderField("location", ""));
			this.entries.Add(new HeaderField("referer", ""));
			this.entries.Add(new HeaderField("set-cookie", ""));
			this.entries.Add(new HeaderField(":method", "CONNECT"));
			this.entries.Add(new HeaderField(":method", "DELETE"));
			this.entries.Add(new HeaderField(":method", "GET"));
			this.entries.Add(new HeaderField(":method", "HEAD"));
			this.entries.Add(new HeaderField(":method", "OPTIONS"));
			this.entries.Add(new HeaderField(":method", "POST"));
			this.entries.Add(new HeaderField(":method", "PUT"));
			this.entries.Add(new HeaderField(":scheme", "http"));
			this.entries.Add(new HeaderField(":scheme", "https"));
			this.entries.Add(new HeaderField(":status", "103"));
			this.entries.Add(new HeaderField(":status", "200"));
			this.entries.Add(new HeaderField(":status", "304"));
			this.entries.Add(new HeaderField(":status", "404"));
			this.entries.Add(new HeaderField(":status", "503"));
			this.entries.Add(new HeaderField("accept", "*/*"));
			this.entries.Add(new HeaderField("accept", "application/dns-message"));
			this.entries.Add(new HeaderField("accept-encoding", "gzip, deflate, br"));
			this.entries.Add(new HeaderField("accept-ranges", "bytes"));
			this.entries.Add(new HeaderField("access-control-allow-headers", "cache-control"));
			this.entries.Add(new HeaderField("access-control-allow-headers", "content-type"));
			this.entries.Add(new HeaderField("access-control-allow-origin", "*"));
			this.entries.Add(new HeaderField("cache-control", "max-age=0"));
			this.entries.Add(new HeaderField("cache-control", "max-age=2592000"));
			this.entries.Add(new HeaderField("cache-control", "max-age=604800"));
			this.entries.Add(new HeaderField("cache-control", "no-cache"));
			this.entries.Add(new HeaderField("cache-control", "no-store"));
			this.entries.Add(new HeaderField("cache-control", "public, max-age=31536000"));
			this.entries.Add(new HeaderField("content-encoding", "br"));
			this.entries.Add(new HeaderField("content-encoding", "gzip"));
			this.entries.Add(new HeaderField("content-type", "application/dns-message"));
			this.entries.Add(new HeaderField("content-type", "application/javascript"));
			this.entries.Add(new HeaderField("content-type", "application/json"));
			this.entries.Add(new HeaderField("content-type", "application/x-www-form-urlencoded"));
			this.entries.Add(new HeaderField("content-type", "image/gif"));
			this.entries.Add(new HeaderField("content-type", "image/jpeg"));
			this.entries.Add(new HeaderField("content-type", "image/png"));
			this.entries.Add(new HeaderField("content-type", "text/css"));
			this.entries.Add(new HeaderField("content-type", "text/html;charset=utf-8"));
			this.entries.Add(new HeaderField("content-type", "text/plain"));
			this.entries.Add(new HeaderField("content-type", "text/plain;charset=utf-8"));
			this.entries.Add(new HeaderField("range", "bytes=0-"));
			this.entries.Add(new HeaderField("strict-transport-security", "max-age=31536000"));
			this.entries.Add(new HeaderField("strict-transport-security", "max-age=31536000;includesubdomains"));
			this.entries.Add(new HeaderField("strict-transport-security", "max-age=31536000;includesubdomains;preload"));
			this.entries.Add(new HeaderField("vary", "accept-encoding"));
			this.entries.Add(new HeaderField("vary", "origin"));
			this.entries.Add(new HeaderField("x-content-type-options", "nosniff"));
			this.entries.Add(new HeaderField("x-xss-protection", "1; mode-block"));
			this.entries.Add(new HeaderField(":status", "100"));
			this.entries.Add(new HeaderField(":status", "204"));
			this.entries.Add(new HeaderField(":status", "206"));
			this.entries.Add(new HeaderField(":status", "302"));
			this.entries.Add(new HeaderField(":status", "400"));
			this.entries.Add(new HeaderField(":status", "403"));
			this.entries.Add(new HeaderField(":status", "421"));
			this.entries.Add(new HeaderField(":status", "425"));
			this.entries.Add(new HeaderField(":status", "500"));
			this.entries.Add(new HeaderField("accept-language", ""));
			this.entries.Add(new HeaderField("access-control-allow-credentials", "FALSE"));
			this.entries.Add(new HeaderField("access-control-allow-credentials", "TRUE"));
			this.entries.Add(new HeaderField("access-control-allow-headers", "*"));
			this.entries.Add(new HeaderField("access-control-allow-methods", "get"));
			this.entries.Add(new HeaderField("access-control-allow-methods", "get, post, options"));
			this.entries.Add(new HeaderField("access-control-allow-methods", "options"));
			this.entries.Add(new HeaderField("access-control-expose-headers", "content-length"));
			this.entries.Add(new HeaderField("access-control-request-headers", "content-type"));
			this.entries.Add(new HeaderField("access-control-request-method", "get"));
			this.entries.Add(new HeaderField("access-control-request-method", "post"));
			this.entries.Add(new HeaderField("alt-svc", "clear"));
			this.entries.Add(new HeaderField("authorization", ""));
			this.entries.Add(new HeaderField("content-security-policy", "script-src 'none';object-src 'none';base-uri 'none'"));
			this.entries.Add(new HeaderField("early-data", "1"));
			this.entries.Add(new HeaderField("expect-ct", ""));
			this.entries.Add(new HeaderField("forwarded", ""));
			this.entries.Add(new HeaderField("if-range", ""));
			this.entries.Add(new HeaderField("origin", ""));
			this.entries.Add(new HeaderField("purpose", "prefetch"));
			this.entries.Add(new HeaderField("server", ""));
			this.entries.Add(new HeaderField("timing-allow-origin", "*"));
			this.entries.Add(new HeaderField("upgrade-insecure-requests", "1"));
			this.entries.Add(new HeaderField("user-agent", ""));
			this.entries.Add(new HeaderField("x-forwarded-for", ""));
			this.entries.Add(new HeaderField("x-frame-options", "deny"));
			this.entries.Add(new HeaderField("x-frame-options", "sameorigin"));
		}
	}
	/// <summary>
	/// QUIC transport parameters, with the values this side advertises as defaults. Encode and
	/// Decode use the numeric parameter ids 0 to 15.
	/// </summary>
	internal sealed class TransportParameters
	{
		/// <summary>
		/// An empty array means the parameter is absent. Encode skips it, and ToString prints it as
		/// empty hex.
		/// </summary>
		public byte[] OriginalDestinationConnectionId = CryptoBase.EmptyBytes;

		public int MaxIdleTimeout = 30000;

		public byte[] StatelessResetToken = CryptoBase.EmptyBytes;

		/// <summary>
		/// Decode accepts only 1200 through 65527 for the peer's value. This default lies inside
		/// that range.
		/// </summary>
		public int MaxUdpPayloadSize = 1252;

		public int InitialMaxData = 786432;

		public int InitialMaxStreamDataBidiLocal = 524288;

		public int InitialMaxStreamDataBidiRemote = 524288;

		public int InitialMaxStreamDataUni = 524288;

		public int InitialMaxStreamsBidi = 100;

		public int InitialMaxStreamsUni = 100;

		public int AckDelayExponent = 3;

		/// <summary>
		/// This default differs from 25, so Encode always writes parameter 11 unless the field is
		/// changed to 25.
		/// </summary>
		public int MaxAckDelay = 26;

		public bool DisableActiveMigration = false;

		public int Reserved = 0;

		public int ActiveConnectionIdLimit = 4;

		public byte[] InitialSourceConnectionId = CryptoBase.EmptyBytes;

		public byte[] RetrySourceConnectionId = CryptoBase.EmptyBytes;

		/// <summary>
		/// Writes a sequence of id, length and value entries into a VarIntBuffer. Optional
		/// parameters are written only when they differ from the default or are present.
		/// </summary>
		public byte[] Encode()
		{
			VarIntBuffer buffer = new VarIntBuffer();
			// QUIC reserves ids of the form 31*N+27 for greasing, so a peer must ignore this
			// parameter. Its content is random bytes whose length comes from
			// HexEncoder.ToStorageIndex(16).
			int greaseId = 27 + 31 * HexEncoder.ToStorageIndex(100);
			int greaseLength = HexEncoder.ToStorageIndex(16);
			buffer.WriteVarInt(greaseId);
			buffer.WriteVarInt(greaseLength);
			buffer.WriteBytes(CryptoUtilities.GenerateRandomBytes(greaseLength));
			buffer.WriteVarIntPair(5L, this.InitialMaxStreamDataBidiLocal);
			buffer.WriteVarIntPair(6L, this.InitialMaxStreamDataBidiRemote);
			buffer.WriteVarIntPair(7L, this.InitialMaxStreamDataUni);
			buffer.WriteVarIntPair(4L, this.InitialMaxData);
			buffer.WriteVarIntPair(8L, this.InitialMaxStreamsBidi);
			buffer.WriteVarIntPair(9L, this.InitialMaxStreamsUni);
			buffer.WriteVarIntPair(1L, this.MaxIdleTimeout);
			buffer.WriteVarIntPair(3L, this.MaxUdpPayloadSize);
			// 25 is the value a peer assumes when the parameter is missing, so it is left out in
			// that case.
			if (this.MaxAckDelay != 25)
			{
				buffer.WriteVarIntPair(11L, this.MaxAckDelay);
			}
			// 3 is the value a peer assumes when the parameter is missing, so it is left out in
			// that case.
			if (this.AckDelayExponent != 3)
			{
				buffer.WriteVarIntPair(10L, this.AckDelayExponent);
			}
			// This flag has no value, so the entry is its id followed by a zero length.
			if (this.DisableActiveMigration)
			{
				buffer.WriteVarInt(12L);
				buffer.WriteVarInt(0L);
			}
			// Only a token of exactly 16 bytes is written. Any other length is silently left out.
			if (this.StatelessResetToken.Length == 16)
			{
				buffer.WriteVarInt(2L);
				buffer.WriteVarInt(16L);
				buffer.WriteBytes(this.StatelessResetToken);
			}
			if (this.OriginalDestinationConnectionId.Length != 0)
			{
				buffer.WriteVarInt(0L);
				buffer.WriteBytesWithLength(this.OriginalDestinationConnectionId);
			}
			// Always written, even at its default of 4.
			buffer.WriteVarIntPair(14L, this.ActiveConnectionIdLimit);
			if (this.InitialSourceConnectionId.Length != 0)
			{
				buffer.WriteVarInt(15L);
				buffer.WriteBytesWithLength(this.InitialSourceConnectionId);
			}
			return buffer.ToArray();
		}

		/// <summary>
		/// Overwrites this instance from a peer's encoded parameters. It throws CryptoException on
		/// any out-of-range value or short data.
		/// </summary>
		public void Decode(byte[] data)
		{
			VarIntBuffer buffer = new VarIntBuffer(data);
			// Limits are reset so that any parameter the peer omits reads as 0, or as 65527 for
			// the payload size. AckDelayExponent, MaxAckDelay and the connection-id fields keep
			// their previous values when absent.
			this.MaxIdleTimeout = 0;
			this.MaxUdpPayloadSize = 65527;
			this.InitialMaxData = 0;
			this.InitialMaxStreamDataBidiLocal = 0;
			this.InitialMaxStreamDataBidiRemote = 0;
			this.InitialMaxStreamDataUni = 0;
			this.InitialMaxStreamsBidi = 0;
			this.InitialMaxStreamsUni = 0;
			this.ActiveConnectionIdLimit = 0;
			while (buffer.Remaining() > 0)
			{
				// The id is cast to int before the switch, so ids beyond the int range wrap. Any
				// id without a case is skipped like an unknown one.
				int id = (int)buffer.ReadVarInt();
				switch (id)
				{
				case 0:
					this.OriginalDestinationConnectionId = TransportParameters.ReadLengthPrefixed(buffer);
					break;
				case 1:
					this.MaxIdleTimeout = (int)buffer.ReadLengthAndVarInt();
					break;
				case 2:
					this.StatelessResetToken = TransportParameters.ReadLengthPrefixed(buffer);
					break;
				case 3:
				{
					// Example: 1199 or 70000 throws, while 1200 is stored.
					long payloadSize = buffer.ReadLengthAndVarInt();
					if (payloadSize < 1200L || payloadSize > 65527L)
					{
						throw new CryptoException(-1, "invalid max_udp_payload_size");
					}
					this.MaxUdpPayloadSize = (int)payloadSize;
					break;
				}
				case 4:
					this.InitialMaxData = (int)buffer.ReadLengthAndVarInt();
					break;
				case 5:
					this.InitialMaxStreamDataBidiLocal = (int)buffer.ReadLengthAndVarInt();
					break;
				case 6:
					this.InitialMaxStreamDataBidiRemote = (int)buffer.ReadLengthAndVarInt();
					break;
				case 7:
					this.InitialMaxStreamDataUni = (int)buffer.ReadLengthAndVarInt();
					break;
				case 8:
					this.InitialMaxStreamsBidi = (int)buffer.ReadLengthAndVarInt();
					break;
				case 9:
					this.InitialMaxStreamsUni = (int)buffer.ReadLengthAndVarInt();
					break;
				case 10:
				{
					// The exponent must lie between 0 and 20 inclusive.
					long exponent = buffer.ReadLengthAndVarInt();
					if (exponent < 0L || exponent > 20L)
					{
						throw new CryptoException(-1, "invalid ack_delay_exponent");
					}
					this.AckDelayExponent = (int)exponent;
					break;
				}
				case 11:
				{
					// The delay must be below 16384; larger values throw.
					long ackDelay = buffer.ReadLengthAndVarInt();
					if (ackDelay < 0L || ackDelay >= 16384L)
					{
						throw new CryptoException(-1, "invalid max_ack_delay");
					}
					this.MaxAckDelay = (int)ackDelay;
					break;
				}
				case 12:
					// The length that follows id 12 must be zero. A non-zero length throws instead
					// of being skipped.
					if (buffer.ReadVarInt() != 0L)
					{
						throw new CryptoException(-1, "wrong length for disable_active_migration");
					}
					this.DisableActiveMigration = true;
					break;
				case 13:
					// Parameter 13 is read past and its bytes are discarded, so it never reaches a
					// field.
					TransportParameters.ReadLengthPrefixed(buffer);
					break;
				case 14:
					this.ActiveConnectionIdLimit = (int)buffer.ReadLengthAndVarInt();
					break;
				default:
					// Unknown ids are skipped by their length prefix. This includes 15 and 16, so
					// InitialSourceConnectionId and RetrySourceConnectionId are not filled by
					// Decode.
					TransportParameters.ReadLengthPrefixed(buffer);
					break;
				}
			}
		}

		/// <summary>
		/// Reads a variable-length length and then that many bytes. It throws CryptoException when
		/// the length is negative or larger than what remains, so a truncated parameter fails
		/// instead of reading past the end.
		/// </summary>
		private static byte[] ReadLengthPrefixed(VarIntBuffer buffer)
		{
			long length = buffer.ReadVarInt();
			if (length < 0L || length > buffer.Remaining())
			{
				throw new CryptoException(-1, "transport parameter length exceeds available data");
			}
			return buffer.ReadBytes((int)length);
		}

		/// <summary>
		/// Prints every field in a fixed order. preferred_address appears only as a literal
		/// placeholder because no field stores it.
		/// </summary>
		public override string ToString()
		{
			return string.Concat(new string[]
			{
				"original_destination_connection_id(",
				HexEncoder.ToHexString(this.OriginalDestinationConnectionId),
				") max_idle_timeout(",
				this.MaxIdleTimeout.ToString(),
				") stateless_reset_token(",
				HexEncoder.ToHexString(this.StatelessResetToken),
				") max_udp_payload_size(",
				this.MaxUdpPayloadSize.ToString(),
				") initial_max_data(",
				this.InitialMaxData.ToString(),
				") initial_max_stream_data_bidi_local(",
				this.InitialMaxStreamDataBidiLocal.ToString(),
				") initial_max_stream_data_bidi_remote(",
				this.InitialMaxStreamDataBidiRemote.ToString(),
				") initial_max_stream_data_uni(",
				this.InitialMaxStreamDataUni.ToString(),
				") initial_max_streams_bidi(",
				this.InitialMaxStreamsBidi.ToString(),
				") initial_max_streams_uni(",
				this.InitialMaxStreamsUni.ToString(),
				") ack_delay_exponent(",
				this.AckDelayExponent.ToString(),
				") max_ack_delay(",
				this.MaxAckDelay.ToString(),
				") disable_active_migration(",
				this.DisableActiveMigration.ToString(),
				") preferred_address(...) active_connection_id_limit(",
				this.ActiveConnectionIdLimit.ToString(),
				") initial_source_connection_id(",
				HexEncoder.ToHexString(this.InitialSourceConnectionId),
				") retry_source_connection_id(",
				HexEncoder.ToHexString(this.RetrySourceConnectionId),
				")"
			});
		}
	}
	/// <summary>
	/// Holds send and receive chunks. Each side's current chunk starts as 8 random bytes and is
	/// also the first element of its list.
	/// </summary>
	internal sealed class CryptoStream
	{
		private ObjectList sendChunks = new ObjectList();

		private ObjectList receiveChunks = new ObjectList();

		private StreamChunk sendChunk = null;

		private StreamChunk receiveChunk = null;

		private long receivedOffset = 0L;

		/// <summary>
		/// Holds the receive bytes that UpdateReceived last replaced. It stays empty until the
		/// first change.
		/// </summary>
		private byte[] previousData = CryptoBase.EmptyBytes;

		public CryptoStream()
		{
			this.sendChunk = this.CreateChunk();
			this.receiveChunk = this.CreateChunk();
			this.sendChunks.Add(this.sendChunk);
			this.receiveChunks.Add(this.receiveChunk);
		}

		public byte[] GetSendChunkData()
		{
			return this.sendChunk.Data;
		}

		public byte[] GetReceiveChunkData()
		{
			return this.receiveChunk.Data;
		}

		public byte[] GetPreviousData()
		{
			return this.previousData;
		}

		/// <summary>
		/// The receive chunk is replaced only when the new bytes differ per BitWriter.SameBytes. The
		/// replaced bytes become previousData.
		/// </summary>
		public void UpdateReceived(byte[] data)
		{
			if (!BitWriter.SameBytes(data, this.receiveChunk.Data))
			{
				this.previousData = this.receiveChunk.Data;
				this.receiveChunk.Data = data;
			}
		}

		/// <summary>
		/// Keeps receiveChunks sorted by offset. The new chunk goes before the first chunk with a
		/// strictly greater offset, so a chunk with an equal offset lands after the existing ones.
		/// The initial chunk has offset 0.
		/// </summary>
		public void InsertChunk(byte[] data, long offset)
		{
			for (int i = 0; i < this.receiveChunks.Count; i++)
			{
				StreamChunk chunk = (StreamChunk)this.receiveChunks[i];
				if (chunk.Offset > offset)
				{
					this.receiveChunks.InsertAt(new StreamChunk(data, offset), i);
					return;
				}
			}
			this.receiveChunks.Add(new StreamChunk(data, offset));
		}

		private StreamChunk CreateChunk()
		{
			return new StreamChunk(CryptoUtilities.GenerateRandomBytes(8));
		}
	}
	/// <summary>
	/// A byte array with its stream offset. Retries is not changed by the code here.
	/// </summary>
	internal sealed class StreamChunk
	{
		public byte[] Data = null;

		public long Offset = 0L;

		public int Retries = 0;

		public StreamChunk(byte[] data)
		{
			this.Data = data;
		}

		public StreamChunk(byte[] data, long offset)
		{
			this.Data = data;
			this.Offset = offset;
		}
	}
	/// <summary>
	/// A doubly linked list of disjoint packet-number ranges, ascending from head to tail. Adjacent
	/// ranges never touch, because AddPacket merges them when a gap closes.
	/// </summary>
	internal sealed class PacketRangeSet
	{
		private PacketRange head = null;

		private PacketRange tail = null;

		public bool IsEmpty()
		{
			return this.head == null;
		}

		/// <summary>
		/// Returns the tail, which is the range holding the highest packet numbers, or null when
		/// the set is empty.
		/// </summary>
		public PacketRange GetFirstRange()
		{
			if (this.IsEmpty())
			{
				return null;
			}
			return this.tail;
		}

		/// <summary>
		/// Returns a snapshot in ascending order, lowest range first. Removing ranges later does
		/// not alter the list already returned.
		/// </summary>
		public ObjectList GetRanges()
		{
			ObjectList ranges = new ObjectList();
			for (PacketRange range = this.head; range != null; range = range.Next)
			{
				ranges.Add(range);
			}
			return ranges;
		}

		/// <summary>
		/// Returns false only for a duplicate. Example with [1-3] and [7-9]: adding 6 extends the
		/// tail to [6-9]. Adding 4 walks back and extends [1-3] to [1-4]. Adding 5 grows [6-9]
		/// downward to [5-9], and MergeWithPrevious then joins it into [1-9].
		/// </summary>
		public bool AddPacket(long packetNumber)
		{
			if (this.tail == null)
			{
				this.tail = new PacketRange(packetNumber);
				this.head = this.tail;
				return true;
			}
			PacketRange range = null;
			PacketRange next = null;
			PacketRange current = this.tail;
			while (current != null)
			{
				// The walk starts at the tail because new packet numbers are usually at or near
				// the top.
				if (packetNumber < current.Start - 1L)
				{
					current = current.Previous;
				}
				else
				{
					// The number is just below this range, so the range is extended downward. It
					// may now touch the previous range, which is why MergeWithPrevious follows.
					if (packetNumber == current.Start - 1L)
					{
						current.Start--;
						this.MergeWithPrevious(current);
						return true;
					}
					if (packetNumber >= current.Start && packetNumber <= current.End)
					{
						return false;
					}
					// The number is just above this range. It is reached only when no higher range
					// sits next to it, since the walk came down from above.
					if (packetNumber == current.End + 1L)
					{
						current.End++;
						this.MergeWithNext(current);
						return true;
					}
					// The number sits in a gap above current and not next to it, so a one-packet
					// range is linked right after current. It becomes the tail if current was the
					// tail.
					range = new PacketRange(packetNumber);
					next = current.Next;
					range.Previous = current;
					range.Next = next;
					current.Next = range;
					if (next != null)
					{
						next.Previous = range;
					}
					else
					{
						this.tail = range;
					}
					return true;
				}
			}
			// The walk passed below the head, so the number is lower than every range and becomes
			// the new head.
			range = new PacketRange(packetNumber);
			next = this.head;
			range.Next = next;
			next.Previous = range;
			this.head = range;
			return true;
		}

		/// <summary>
		/// Removes the given packet numbers from the set. ranges must be flat low,high pairs in
		/// ascending order, as ToAscendingPairs produces. Returns flat start,end pairs of what was
		/// removed. Example: with [1-10], subtracting [3,5] returns 3,5 and leaves [1-2] and
		/// [6-10].
		/// </summary>
		public ObjectList Subtract(long[] ranges)
		{
			ObjectList removed = new ObjectList();
			PacketRange current = this.head;
			int index = 0;
			while (current != null && index < ranges.Length)
			{
				long low = ranges[index];
				long high = ranges[index + 1];
				// The pair starts below this range. If it also ends below the range, it cannot
				// touch any later range either and is consumed.
				if (low < current.Start)
				{
					if (high < current.Start)
					{
						index += 2;
					}
					else if (high < current.End)
					{
						// The pair cuts off the bottom of this range. The pair is then done,
						// because it ends inside this range.
						removed.Add(current.Start);
						removed.Add(high);
						current.Start = high + 1L;
						index += 2;
					}
					else
					{
						// The pair covers this whole range. The index is not advanced, because the
						// same pair may also cover following ranges.
						removed.Add(current.Start);
						removed.Add(current.End);
						PacketRange done = current;
						current = current.Next;
						this.RemoveRange(done);
					}
				}
				else if (low <= current.End)
				{
					// The pair starts inside this range and ends before the range's end.
					if (high < current.End)
					{
						if (low == current.Start)
						{
							removed.Add(current.Start);
							removed.Add(high);
							current.Start = high + 1L;
							index += 2;
						}
						else
						{
							// The pair is strictly inside this range, so the range splits. The
							// lower part is linked in before it and current keeps the upper part.
							removed.Add(low);
							removed.Add(high);
							PacketRange lower = new PacketRange(current.Start, low - 1L);
							current.Start = high + 1L;
							this.InsertBefore(current, lower);
							index += 2;
						}
					}
					else
					{
						// The pair runs from this range's start past its end, so the range is
						// removed. The pair stays, to be checked against the next range.
						if (low == current.Start)
						{
							removed.Add(current.Start);
							removed.Add(current.End);
							PacketRange done = current;
							current = current.Next;
							this.RemoveRange(done);
						}
						else
						{
							// The pair trims the top of this range and may still reach into the
							// next range, so the index stays.
							removed.Add(low);
							removed.Add(current.End);
							current.End = low - 1L;
							current = current.Next;
						}
					}
				}
				else
				{
					// The pair starts above this range, so the walk moves on to the next range.
					current = current.Next;
				}
			}
			return removed;
		}

		/// <summary>
		/// Unlinks a range and fixes head and tail when they point at it. Clearing its links keeps
		/// stale neighbours from being reached through it.
		/// </summary>
		private void RemoveRange(PacketRange range)
		{
			if (this.head == range)
			{
				this.head = range.Next;
			}
			if (this.tail == range)
			{
				this.tail = range.Previous;
			}
			if (range.Previous != null)
			{
				range.Previous.Next = range.Next;
			}
			if (range.Next != null)
			{
				range.Next.Previous = range.Previous;
			}
			range.Previous = null;
			range.Next = null;
		}

		/// <summary>
		/// Links newRange directly before range. The tail is never affected, because range stays
		/// after the new node.
		/// </summary>
		private void InsertBefore(PacketRange range, PacketRange newRange)
		{
			if (this.head == range)
			{
				this.head = newRange;
			}
			newRange.Previous = range.Previous;
			newRange.Next = range;
			if (range.Previous != null)
			{
				range.Previous.Next = newRange;
			}
			range.Previous = newRange;
		}

		/// <summary>
		/// Joins range into its predecessor when they have become adjacent, for example [1-4] and
		/// [5-9] into [1-9].
		/// </summary>
		private void MergeWithPrevious(PacketRange range)
		{
			if (range.Previous != null && range.Previous.End + 1L == range.Start)
			{
				range.Previous.End = range.End;
				this.RemoveRange(range);
			}
		}

		/// <summary>
		/// The following range absorbs this one when they touch. The survivor is the later node.
		/// </summary>
		private void MergeWithNext(PacketRange range)
		{
			if (range.Next != null && range.End + 1L == range.Next.Start)
			{
				range.Next.Start = range.Start;
				this.RemoveRange(range);
			}
		}
	}
	internal sealed class PacketRange
	{
		public long Start = -1L;

		public long End = -1L;

		public PacketRange Previous = null;

		public PacketRange Next = null;

		public PacketRange(long packetNumber)
		{
			this.Start = packetNumber;
			this.End = packetNumber;
		}

		public PacketRange(long start, long end)
		{
			this.Start = start;
			this.End = end;
		}

		/// <summary>
		/// Counts both ends inclusively, so [5-5] has length 1 and [3-7] has length 5.
		/// </summary>
		public long Length()
		{
			return this.End - this.Start + 1L;
		}
	}
	/// <summary>
	/// Captures a packet's number, payload length and ack flags at send time. It also keeps the
	/// packet itself, so its frames can be inspected later.
	/// </summary>
	internal sealed class SentPacket
	{
		private QuicPacket packet;

		internal long PacketNumber;

		internal long SendTime;

		internal int PacketSize;

		/// <summary>
		/// From ContainsAckEliciting. It decides whether an acked set may update RTT and whether
		/// TrackSentPacket refreshes LargestAckedSendTime.
		/// </summary>
		internal bool AckEliciting;

		/// <summary>
		/// From NeedsAck. Only such packets reach connection.PacketSent.
		/// </summary>
		internal bool Retransmittable;

		public SentPacket(QuicPacket packet, long sendTime)
		{
			this.packet = packet;
			this.PacketNumber = packet.GetPacketNumber();
			this.SendTime = sendTime;
			this.PacketSize = packet.GetPayloadLength();
			this.Retransmittable = packet.NeedsAck();
			this.AckEliciting = packet.ContainsAckEliciting();
		}

		/// <summary>
		/// True only for ShortHeaderPacket instances. OnAckReceived uses this to decide whether the
		/// peer's reported ack delay is applied.
		/// </summary>
		public bool IsPing()
		{
			return this.packet is ShortHeaderPacket;
		}

		public QuicPacket GetPacket()
		{
			return this.packet;
		}
	}
	/// <summary>
	/// Loss bookkeeping for one packet number space. It holds the packets still awaiting
	/// acknowledgement and derives acked and lost sets from ACK frames and elapsed time.
	/// </summary>
	internal sealed class LossSpace
	{
		/// <summary>
		/// Unacknowledged packets keyed by number. Every walk here starts at GetFirst and follows
		/// Previous in ascending packet-number order, which is the order the comparisons in
		/// FindAckedPackets and DetectLostPackets rely on.
		/// </summary>
		internal KeyedNodeIndex SentPackets = new KeyedNodeIndex();

		/// <summary>
		/// The highest number any ACK frame has reported, whether or not that packet was still
		/// tracked. -1 means no ACK has arrived yet.
		/// </summary>
		internal long LargestAcked = -1L;

		internal long LargestSent = -1L;

		/// <summary>
		/// The earliest time an outstanding packet will pass the time threshold. It is 0 when no
		/// packet is waiting on time. DetectLostPackets recomputes it on every run.
		/// </summary>
		internal long LossTime2 = 0L;

		/// <summary>
		/// Despite the name, TrackSentPacket sets this to the send time of the latest
		/// retransmittable, ack-eliciting packet. GetPtoTimeAndSpace measures the probe deadline
		/// from it.
		/// </summary>
		internal long LargestAckedSendTime = 0L;

		private LossDetector detector = null;

		/// <summary>
		/// Reused across calls and cleared at the start of each FindAckedPackets call. A list
		/// handed out earlier is emptied and refilled by the next call.
		/// </summary>
		private ObjectList ackedPackets = new ObjectList();

		private ObjectList lostPackets = new ObjectList();

		/// <summary>
		/// Multiplies the larger of the latest and smoothed RTT to give the time-threshold loss
		/// delay.
		/// </summary>
		public static double TimeThresholdFactor = 1.125;

		public LossSpace(LossDetector detector)
		{
			this.detector = detector;
		}

		/// <summary>
		/// Timestamps the packet with the current millisecond time and indexes it by number.
		/// </summary>
		public void TrackSentPacket(QuicPacket packet)
		{
			long packetNumber = packet.GetPacketNumber();
			SentPacket sent = new SentPacket(packet, ArrayHelper.NowMillis());
			this.SentPackets.InsertByKey(packetNumber, sent);
			if (packetNumber > this.LargestSent)
			{
				this.LargestSent = packetNumber;
			}
			// Only retransmittable packets are reported to connection.PacketSent. Only those that
			// are also ack-eliciting move LargestAckedSendTime.
			if (sent.Retransmittable)
			{
				if (sent.AckEliciting)
				{
					this.LargestAckedSendTime = sent.SendTime;
				}
				this.detector.connection.PacketSent(sent);
			}
		}

		/// <summary>
		/// Returns false when the ACK matched no tracked packet. LargestAcked still advances in
		/// that case, so a later loss scan can use it.
		/// </summary>
		public bool OnAckReceived(AckFrame ack, long receiveTime)
		{
			long largest = ack.GetLargestAcked();
			if (largest > this.LargestAcked)
			{
				this.LargestAcked = largest;
			}
			ObjectList acked = this.FindAckedPackets(ack);
			if (acked.Count == 0)
			{
				return false;
			}
			// FindAckedPackets collects in ascending order, so the last element is the highest
			// newly acked packet.
			SentPacket newest = (SentPacket)acked[acked.Count - 1];
			ObjectList lost;
			// An RTT sample is taken only when the frame's largest acked number was itself still
			// tracked and at least one acked packet was ack-eliciting. Otherwise the send time
			// would not match the frame's delay.
			if (newest.PacketNumber == ack.GetLargestAcked() && this.ContainsAckEliciting(acked))
			{
				int ackDelay = 0;
				if (newest.IsPing())
				{
					long delay = AckFrame.ScaleDelayFromMs(ack.AckDelay, this.detector.connection.GetCodePageMode());
					ackDelay = (int)Math.Min(delay, this.detector.connection.PeerParameters().MaxAckDelay);
				}
				this.detector.Rtt.UpdateRtt((int)(receiveTime - newest.SendTime), ackDelay);
				if (this.detector.connection.UpdateIdleMark())
				{
					this.detector.connection.DebugLog(this.detector.Rtt.ToString());
				}
			}
			// The loss scan runs after LargestAcked and the RTT are updated, so both thresholds
			// use the fresh values.
			lost = this.DetectLostPackets();
			if (lost.Count > 0)
			{
				this.detector.connection.PacketsLost(lost);
			}
			// Lost packets are reported before acked ones. Both lists are the reusable fields, so
			// their contents are only valid until the next call.
			this.detector.connection.PacketsAcked(acked);
			this.LogPackets("On receive ACK", acked, lost);
			return acked.Count > 0;
		}

		/// <summary>
		/// Removes and returns the lowest-numbered ack-eliciting packet, or null if none is
		/// tracked. Non-eliciting packets it passes over stay in place.
		/// </summary>
		public SentPacket DequeueAckEliciting()
		{
			LinkedNodeList.Node node = this.SentPackets.GetFirst();
			while (node != null)
			{
				SentPacket sent = (SentPacket)node.Value;
				if (!sent.AckEliciting)
				{
					node = node.Previous;
				}
				else
				{
					this.SentPackets.RemoveValue(node);
					return sent;
				}
			}
			return null;
		}

		/// <summary>
		/// Matches tracked packets against the frame's ranges. Each matched run is handed to
		/// SentPackets.ReplaceNode and gathered in ascending number order.
		/// </summary>
		public ObjectList FindAckedPackets(AckFrame ack)
		{
			this.ackedPackets.Clear();
			LinkedNodeList.Node node = this.SentPackets.GetFirst();
			if (node == null)
			{
				return this.ackedPackets;
			}
			SentPacket sent = (SentPacket)node.Value;
			// AckRanges holds flat pairs with the highest range first, so starting at the last
			// pair processes ranges from lowest to highest, in step with the ascending packet
			// walk.
			int index = ack.AckRanges.Length - 2;
			while (node != null && index >= 0)
			{
				long low = ack.AckRanges[index];
				long high = ack.AckRanges[index + 1];
				// The current packet lies inside this range, so every following packet up to the
				// range's high end is collected as one run.
				if (sent.PacketNumber <= high && sent.PacketNumber >= low)
				{
					LinkedNodeList.Node first = node;
					LinkedNodeList.Node last = node;
					while (node != null && sent.PacketNumber <= high)
					{
						this.ackedPackets.Add(sent);
						last = node;
						node = node.Previous;
						if (node != null)
						{
							sent = (SentPacket)node.Value;
						}
					}
					this.SentPackets.ReplaceNode(first, last);
					index -= 2;
				}
				else if (sent.PacketNumber > high)
				{
					// Every remaining packet is above this range, so the walk moves to the next
					// higher range without moving the packet cursor.
					index -= 2;
				}
				else
				{
					// The packet is below the range's low end and was never acked, so the walk
					// skips forward to the first packet at or above low.
					while (node != null && sent.PacketNumber < low)
					{
						node = node.Previous;
						if (node != null)
						{
							sent = (SentPacket)node.Value;
						}
					}
				}
			}
			return this.ackedPackets;
		}

		/// <summary>
		/// Declares lost every tracked packet at or below LargestAcked that is either too old or at
		/// least 3 numbers behind it. It removes these from SentPackets and recomputes LossTime2
		/// for the rest.
		/// </summary>
		public ObjectList DetectLostPackets()
		{
			this.lostPackets.Clear();
			this.LossTime2 = 0L;
			// Example: latest RTT 80 and smoothed 100 give 112 ms. Packets sent at or before now
			// minus 112 count as lost by time. The floor of 1 keeps a zero RTT from declaring
			// everything lost immediately.
			long lossDelay = (long)(TimeThresholdFactor * Math.Max(this.detector.Rtt.GetLatestRtt(), this.detector.Rtt.GetSmoothedRtt()));
			lossDelay = Math.Max(lossDelay, 1L);
			long lostSendTime = ArrayHelper.NowMillis() - lossDelay;
			LinkedNodeList.Node node = this.SentPackets.GetFirst();
			while (node != null)
			{
				LinkedNodeList.Node current = node;
				SentPacket sent = (SentPacket)current.Value;
				node = node.Previous;
				// Packets above the largest acked number cannot be judged yet. Since the walk is
				// ascending, every later packet is above it too, so the scan stops.
				if (sent.PacketNumber > this.LargestAcked)
				{
					break;
				}
				// Example of the packet threshold: with LargestAcked 10, packet 7 is lost but
				// packet 8 is kept.
				if (sent.SendTime <= lostSendTime || this.LargestAcked >= sent.PacketNumber + 3L)
				{
					this.SentPackets.RemoveValue(current);
					this.lostPackets.Add(sent);
					if (sent.SendTime <= lostSendTime)
					{
						if (this.detector.connection.IsMacOSX())
						{
							this.detector.Log(string.Concat(new string[]
							{
								"Packet lost detected: PktNum(",
								sent.PacketNumber.ToString(),
								"), Reason: Time threshold exceed. SendTime(",
								sent.SendTime.ToString(),
								"), LossTime(",
								lostSendTime.ToString(),
								")"
							}));
						}
					}
					else
					{
						if (this.detector.connection.IsMacOSX())
						{
							this.detector.Log(string.Concat(new string[]
							{
								"Packet lost detected: PktNum(",
								sent.PacketNumber.ToString(),
								"), Reason: Packet threshold exceed. CurrentAckedPacketNum(",
								this.LargestAcked.ToString(),
								")"
							}));
						}
					}
				}
				else
				{
					// A survivor's deadline is its send time plus the loss delay. LossTime2 keeps
					// the earliest such deadline.
					if (this.LossTime2 == 0L)
					{
						this.LossTime2 = sent.SendTime + lossDelay;
					}
					else
					{
						this.LossTime2 = Math.Min(this.LossTime2, sent.SendTime + lossDelay);
					}
				}
			}
			return this.lostPackets;
		}

		public bool HasSentPackets()
		{
			return this.SentPackets.GetFirst() != null;
		}

		/// <summary>
		/// Removes and returns every tracked packet that has a StreamFrame for streamId. The next
		/// node is taken before the removal, so unlinking the current node does not break the walk.
		/// </summary>
		public ObjectList TakePacketsForStream(long streamId)
		{
			ObjectList taken = new ObjectList();
			LinkedNodeList.Node node = this.SentPackets.GetFirst();
			while (node != null)
			{
				LinkedNodeList.Node current = node;
				node = node.Previous;
				SentPacket sent = (SentPacket)current.Value;
				ObjectList frames = sent.GetPacket().GetFrames();
				for (int i = 0; i < frames.Count; i++)
				{
					QuicFrame frame = (QuicFrame)frames[i];
					if (frame is StreamFrame)
					{
						StreamFrame streamFrame = (StreamFrame)frame;
						if (streamFrame.StreamId == streamId)
						{
							taken.Add(sent);
							this.SentPackets.RemoveValue(current);
							break;
						}
					}
				}
			}
			return taken;
		}

		private bool ContainsAckEliciting(ObjectList packets)
		{
			for (int i = 0; i < packets.Count; i++)
			{
				SentPacket sent = (SentPacket)packets[i];
				if (sent.AckEliciting)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Builds the text only when connection.IsMacOSX() is true. It lists acked, lost and
		/// still-tracked packet numbers.
		/// </summary>
		private void LogPackets(string title, ObjectList acked, ObjectList lost)
		{
			if (this.detector.connection.IsMacOSX())
			{
				string text = title;
				text = text + ", Acked Packets: [" + LossSpace.FormatPackets(acked) + "]";
				text = text + ", Loss Packets: [" + LossSpace.FormatPackets(lost) + "]";
				text = text + ", UnAcked Packets: [" + LossSpace.FormatPackets(this.SentPackets.ToNodeList()) + "]";
				this.detector.Log(text);
			}
		}

		/// <summary>
		/// Returns "EMPTY" for a null or empty list, or comma-joined packet numbers otherwise.
		/// </summary>
		private static string FormatPackets(ObjectList packets)
		{
			if (packets == null || packets.Count == 0)
			{
				return "EMPTY";
			}
			string text = "";
			for (int i = 0; i < packets.Count; i++)
			{
				SentPacket sent = (SentPacket)packets[i];
				if (i > 0)
				{
					text += ",";
				}
				text += sent.PacketNumber.ToString();
			}
			return text;
		}
	}
	internal sealed partial class LossDetector
	{
		/// <summary>
		/// One LossSpace per encryption level: 0, 1 and 2. DiscardSpace refuses index 2.
		/// </summary>
		private LossSpace[] spaces;

		public long LastSendTime;

		public long LastAckTime;

		public long ProbeDeadline;

		internal RttEstimator Rtt;

		/// <summary>
		/// The number of consecutive probe timeouts. It doubles the probe duration each time and is
		/// reset by an ACK once the address is validated, or by DiscardSpace.
		/// </summary>
		internal int ptoCount;

		/// <summary>
		/// The deadline chosen by SetLossDetectionTimer, in the same milliseconds as
		/// ArrayHelper.NowMillis. 0 means no timer.
		/// </summary>
		internal long lossDetectionTimer;

		internal QuicConnection connection;

		/// <summary>
		/// The RTT estimator is shared with the connection, so samples taken here are the ones the
		/// connection itself sees.
		/// </summary>
		public LossDetector(QuicConnection connection)
		{
			this.spaces = new LossSpace[3];
			this.LastSendTime = 0L;
			this.LastAckTime = 0L;
			this.ProbeDeadline = 0L;
			this.connection = null;
			this.Rtt = null;
			this.ptoCount = 0;
			this.lossDetectionTimer = 0L;
			this.connection = connection;
			this.Rtt = this.connection.RoundTripEstimator();
			this.spaces[0] = new LossSpace(this);
			this.spaces[1] = new LossSpace(this);
			this.spaces[2] = new LossSpace(this);
		}

		/// <summary>
		/// Packets without ack-eliciting frames and packets with a negative type are not tracked at
		/// all, so an ACK can never match them.
		/// </summary>
		public void OnPacketSent(QuicPacket packet)
		{
			if (!packet.ContainsAckEliciting() || packet.GetPacketType() < 0)
			{
				return;
			}
			this.spaces[packet.GetPacketType()].TrackSentPacket(packet);
			// The timer is re-armed only for packets that need an ACK. Tracking alone does not
			// move it.
			if (packet.NeedsAck())
			{
				this.SetLossDetectionTimer();
			}
		}

		public void OnAckReceived(int encryptionLevel, AckFrame ackFrame, long receiveTime)
		{
			// Nothing further happens when the frame acked nothing new. In that case ptoCount and
			// the timer stay as they were.
			bool acked = this.spaces[encryptionLevel].OnAckReceived(ackFrame, receiveTime);
			if (!acked)
			{
				return;
			}
			// The handshake gets the largest number acked at this level.
			this.connection.CurrentHandshake().SetPacketNumber(encryptionLevel, true, this.spaces[encryptionLevel].LargestAcked);
			// Before the address is validated, the backoff keeps growing even while ACKs arrive.
			if (this.connection.AddressValidated())
			{
				this.ptoCount = 0;
			}
			this.SetLossDetectionTimer();
		}

		public SentPacket DequeueAckEliciting(int encryptionLevel)
		{
			return this.spaces[encryptionLevel].DequeueAckEliciting();
		}

		/// <summary>
		/// A pending time-threshold loss always wins. The timer is cleared only when nothing is in
		/// flight and connection.AddressValidated() holds; otherwise the probe timeout is used.
		/// </summary>
		public void SetLossDetectionTimer()
		{
			long[] earliest = this.GetEarliestLossTime();
			long lossTime = earliest[0];
			if (lossTime != 0L)
			{
				this.lossDetectionTimer = lossTime;
				if (this.connection.IsMacOSX())
				{
					this.Log("Update the LossDetectionTimer to " + this.lossDetectionTimer.ToString() + "(Time Threshold Loss Detection)");
				}
			}
			else if (!this.HasAckElicitingInFlight() && this.connection.AddressValidated())
			{
				this.lossDetectionTimer = 0L;
			}
			else
			{
				long[] pto = this.GetPtoTimeAndSpace();
				this.lossDetectionTimer = pto[0];
				if (this.connection.IsMacOSX())
				{
					this.Log("Update the LossDetectionTimer to " + this.lossDetectionTimer.ToString() + "(PTO count(" + this.ptoCount.ToString() + "))");
				}
			}
		}

		public void OnLossDetectionTimeout()
		{
			long[] earliest = this.GetEarliestLossTime();
			long lossTime = earliest[0];
			int encryptionLevel = (int)earliest[1];
			// A pending time-threshold deadline takes priority over a probe. The scan runs in the
			// space that owns that deadline, and it is expected to find at least one loss, so an
			// empty result throws.
			if (lossTime != 0L)
			{
				ObjectList lost = this.spaces[encryptionLevel].DetectLostPackets();
				if (lost.Count == 0)
				{
					throw new CryptoException("BUG: lossPackets.size() == 0");
				}
				this.connection.PacketsLost(lost);
				if (this.connection.IsMacOSX())
				{
					this.Log("Packets lost detected, Reason: Time threshold exceed.");
				}
				this.SetLossDetectionTimer();
			}
			else
			{
				// Nothing is in flight, so connection.Probe is asked to send a probe at handshake level when
				// handshake keys exist, otherwise at level 0.
				if (!this.HasAckElicitingInFlight())
				{
					if (this.connection.AddressValidated())
					{
						throw new CryptoException("BUG: peerCompletedAddressValidation");
					}
					if (this.HasHandshakeKeys())
					{
						this.connection.Probe(1, false);
					}
					else
					{
						this.connection.Probe(0, false);
					}
				}
				else
				{
					if (this.connection.IsMacOSX())
					{
						this.Log("PTO timeout, Try to send one/two more packets");
					}
					// With packets still in flight, the probe goes to the space whose probe
					// deadline is earliest. true is passed as the second argument, unlike the
					// empty-flight branch above.
					long[] pto = this.GetPtoTimeAndSpace();
					this.connection.Probe((int)pto[1], true);
				}
				// Each probe timeout doubles the next duration through GetPtoTimeAndSpace, before
				// the timer is re-armed.
				this.ptoCount++;
				this.SetLossDetectionTimer();
			}
		}

		/// <summary>
		/// Drops all tracking for level 0 or 1 and returns the packets that were outstanding there.
		/// Level 2 throws. LargestAcked and LargestSent are kept, while the timer inputs are
		/// cleared and the timer is re-armed.
		/// </summary>
		public ObjectList DiscardSpace(int encryptionLevel)
		{
			if (encryptionLevel == 2)
			{
				throw new CryptoException("BUG: discard APP Packet Number Space");
			}
			LossSpace space = this.spaces[encryptionLevel];
			ObjectList packets = space.SentPackets.ToNodeList();
			space.SentPackets = new KeyedNodeIndex();
			space.LargestAckedSendTime = 0L;
			space.LossTime2 = 0L;
			this.ptoCount = 0;
			this.SetLossDetectionTimer();
			return packets;
		}

		/// <summary>
		/// Returns [time, level] for the smallest non-zero LossTime2. On a tie the lower level
		/// wins. When every space is 0, the result is [0, 2].
		/// </summary>
		private long[] GetEarliestLossTime()
		{
			int encryptionLevel = 0;
			long time = this.spaces[0].LossTime2;
			LossSpace handshake = this.spaces[1];
			if (time == 0L || handshake.LossTime2 != 0L && handshake.LossTime2 < time)
			{
				encryptionLevel = 1;
				time = handshake.LossTime2;
			}
			LossSpace application = this.spaces[2];
			if (time == 0L || application.LossTime2 != 0L && application.LossTime2 < time)
			{
				encryptionLevel = 2;
				time = application.LossTime2;
			}
			return new long[] { time, encryptionLevel };
		}

		/// <summary>
		/// The duration is the base probe time times 2^ptoCount. For example, 200 ms with ptoCount
		/// 2 gives 800 ms. The application space also adds MaxAckDelay times the same factor, and
		/// is considered only while connection.HandshakeConfirmed() is true.
		/// </summary>
		private long[] GetPtoTimeAndSpace()
		{
			LossSpace initial = this.spaces[0];
			LossSpace handshake = this.spaces[1];
			LossSpace application = this.spaces[2];
			long duration = this.Rtt.GetPtoDuration(0L) * (1 << this.ptoCount);
			// With nothing in flight, the deadline counts from now. This path is valid only before
			// address validation and picks level 1 once handshake keys exist.
			if (!this.HasAckElicitingInFlight())
			{
				if (this.connection.AddressValidated())
				{
					throw new CryptoException("BUG: peerCompletedAddressValidation");
				}
				if (this.HasHandshakeKeys())
				{
					return new long[] { ArrayHelper.NowMillis() + duration, 1L };
				}
				return new long[] { ArrayHelper.NowMillis() + duration, 0L };
			}
			long time = 0L;
			int encryptionLevel = 0;
			// The first space with packets sets time unconditionally. A later space replaces it
			// only with a positive, smaller candidate.
			if (initial.HasSentPackets())
			{
				long candidate = initial.LargestAckedSendTime + duration;
				if (time == 0L || candidate > 0L && candidate < time)
				{
					time = candidate;
					encryptionLevel = 0;
				}
			}
			if (handshake.HasSentPackets())
			{
				long candidate = handshake.LargestAckedSendTime + duration;
				if (time == 0L || candidate > 0L && candidate < time)
				{
					time = candidate;
					encryptionLevel = 1;
				}
			}
			if (this.connection.HandshakeConfirmed() && application.HasSentPackets())
			{
				long candidate = application.LargestAckedSendTime + duration + this.connection.PeerParameters().MaxAckDelay * (1 << this.ptoCount);
				if (time == 0L || candidate > 0L && candidate < time)
				{
					time = candidate;
					encryptionLevel = 2;
				}
			}
			// Returns [0, 0] when no space qualifies, for example when only application packets
			// exist before the handshake is confirmed.
			return new long[] { time, encryptionLevel };
		}

		/// <summary>
		/// True once either the client or the server handshake keys are present on the current
		/// handshake.
		/// </summary>
		private bool HasHandshakeKeys()
		{
			return this.connection.CurrentHandshake().HandshakeClientKeys() != null || this.connection.CurrentHandshake().HandshakeServerKeys() != null;
		}

		/// <summary>
		/// True while any of the three spaces still tracks a packet. Only ack-eliciting packets are
		/// tracked, given the filter in OnPacketSent.
		/// </summary>
		public bool HasAckElicitingInFlight()
		{
			return this.spaces[0].HasSentPackets() || this.spaces[1].HasSentPackets() || this.spaces[2].HasSentPackets();
		}

		/// <summary>
		/// Uses the application space only (index 2).
		/// </summary>
		public ObjectList TakeAppPacketsForStream(long streamId)
		{
			return this.spaces[2].TakePacketsForStream(streamId);
		}

		public void Log(string message)
		{
			this.connection.DebugLog("[Send Manager] " + message);
		}
	}
	/// <summary>
	/// Receive-side ACK state for one space. It records which packet numbers arrived, when an ACK
	/// is due, and which ranges the last ACK frame carried.
	/// </summary>
	internal sealed class AckSpace
	{
		internal PacketRangeSet ReceivedRanges = new PacketRangeSet();

		internal long AckDelay = 0L;

		internal int AckDelayExponent = 3;

		/// <summary>
		/// The highest number received at or above IgnoreBelow, together with its arrival time in
		/// LargestReceivedTime. BuildAckFrame measures the ack delay from that time.
		/// </summary>
		internal long LargestReceived = 0L;

		internal long LargestReceivedTime = 0L;

		internal long IgnoreBelow = 0L;

		/// <summary>
		/// Set only when a new, not duplicate, ack-eliciting packet arrives. BuildAckFrame returns
		/// null until then.
		/// </summary>
		internal bool AckPending = false;

		/// <summary>
		/// Forces the next BuildAckFrame to send without waiting for AckTimer.
		/// </summary>
		internal bool AckNow = false;

		internal int PacketsSinceAck = 0;

		/// <summary>
		/// Absolute deadline for a delayed ACK. 0 means no timer is running.
		/// </summary>
		internal long AckTimer = 0L;

		/// <summary>
		/// The most recent frame built. It is null until the first one, which makes the first
		/// ack-eliciting packet trigger an immediate ACK.
		/// </summary>
		internal AckFrame LastAckFrame = null;

		private AckManager manager = null;

		public AckSpace(AckManager manager)
		{
			this.manager = manager;
		}

		public void OnPacketReceived(QuicPacket packet)
		{
			long packetNumber = packet.GetPacketNumber();
			// Numbers below IgnoreBelow are dropped before any state changes.
			if (packetNumber < this.IgnoreBelow)
			{
				return;
			}
			bool outOfOrder = this.IsOutOfOrder(packetNumber);
			// The largest number and its time move only forward. A reordered lower packet does not
			// reset them.
			if (packetNumber >= this.LargestReceived)
			{
				this.LargestReceived = packetNumber;
				this.LargestReceivedTime = ArrayHelper.NowMillis();
			}
			// AddPacket returns false for a duplicate, so a repeated packet does not by itself
			// make an ACK pending.
			bool added = this.ReceivedRanges.AddPacket(packetNumber);
			bool ackEliciting = packet.ContainsAckEliciting();
			if (added & ackEliciting)
			{
				this.AckPending = true;
			}
			// Even a duplicate ack-eliciting packet runs the ACK-timing rules below.
			if (ackEliciting)
			{
				this.UpdateAckState(this.LargestReceivedTime, outOfOrder);
			}
		}

		/// <summary>
		/// Called with the ranges of an ACK frame that the peer has acknowledged. Those numbers are
		/// dropped from ReceivedRanges, so later ACKs stop repeating them.
		/// </summary>
		public void MarkAckedRanges(long[] ranges)
		{
			// AckRanges lists the highest pair first, while Subtract needs ascending pairs, hence
			// the reorder.
			ObjectList acked = this.ReceivedRanges.Subtract(AckSpace.ToAscendingPairs(ranges));
			if (!this.manager.connection.LogsReceivedPackets())
			{
				return;
			}
			System.Text.StringBuilder text = new System.Text.StringBuilder();
			text.Append("Acked Packets: ");
			for (int i = 0; i < acked.Count; i += 2)
			{
				text.Append(string.Concat(new object[]
				{
					"[",
					acked[i],
					", ",
					acked[i + 1],
					"]"
				}));
			}
			this.LogState(text.ToString());
		}

		/// <summary>
		/// Decides between sending an ACK now and arming AckTimer. Example: after an ACK is sent,
		/// the first in-order packet arms the timer, and the second one reaches the count of 2 and
		/// forces an immediate ACK.
		/// </summary>
		private void UpdateAckState(long receiveTime, bool outOfOrder)
		{
			if (this.LastAckFrame == null)
			{
				if (!this.AckNow)
				{
					this.manager.Log("Queueing ACK because the first packet should be acknowledged.");
				}
				this.AckNow = true;
			}
			else
			{
				// An ACK is already forced, so the counter and the timer are left untouched.
				if (this.AckNow)
				{
					return;
				}
				this.PacketsSinceAck++;
				if (outOfOrder)
				{
					this.AckNow = true;
				}
				if (this.PacketsSinceAck >= 2)
				{
					this.manager.Log("Queueing ACK because we have " + this.PacketsSinceAck.ToString() + " received after the last ACK");
					this.AckNow = true;
				}
				else if (this.AckTimer == 0L)
				{
					// The timer is armed once per delay window. Later packets do not push it back.
					this.AckTimer = receiveTime + this.AckDelay;
					this.manager.Log("Set ACK Alarm to " + this.AckTimer.ToString());
				}
				// A lone packet that arrived above a hole also forces an immediate ACK.
				if (this.HasNewGap())
				{
					this.AckNow = true;
				}
				// An immediate ACK makes the pending timer irrelevant, so it is cleared.
				if (this.AckNow)
				{
					this.AckTimer = 0L;
				}
			}
		}

		/// <summary>
		/// With checkTimer true, a frame is built only when AckNow is set or AckTimer has passed.
		/// With checkTimer false, any pending ACK is built at once. Building resets all pending
		/// state.
		/// </summary>
		public AckFrame BuildAckFrame(bool checkTimer)
		{
			if (!this.AckPending)
			{
				return null;
			}
			long now = ArrayHelper.NowMillis();
			if (checkTimer)
			{
				if (!this.AckNow && (this.AckTimer == 0L || this.AckTimer > now))
				{
					return null;
				}
				if (!this.AckNow && this.AckTimer != 0L)
				{
					this.manager.Log("Sending ACK because the ACK timer expired");
				}
			}
			AckFrame ack = new AckFrame();
			// The delay is the time since the largest packet arrived, scaled by
			// AckFrame.ScaleDelayToMs with AckDelayExponent.
			ack.AckDelay = (int)AckFrame.ScaleDelayToMs(now - this.LargestReceivedTime, this.AckDelayExponent);
			ack.AckRanges = this.BuildAckRanges(ack.AckDelay);
			// Stored so that later arrivals can be checked for reordering and new gaps against
			// what was last reported.
			this.LastAckFrame = ack;
			this.AckTimer = 0L;
			this.AckNow = false;
			this.AckPending = false;
			this.PacketsSinceAck = 0;
			return ack;
		}

		/// <summary>
		/// A packet is out of order when it is below the last reported largest number and was not
		/// included in that frame.
		/// </summary>
		private bool IsOutOfOrder(long packetNumber)
		{
			if (this.LastAckFrame == null || packetNumber < this.IgnoreBelow)
			{
				return false;
			}
			return packetNumber < this.LastAckFrame.GetLargestAcked() && !this.LastAckFrame.ContainsPacket(packetNumber);
		}

		private bool HasNewGap()
		{
			if (this.LastAckFrame == null)
			{
				return false;
			}
			PacketRange range = this.ReceivedRanges.GetFirstRange();
			// Example: the last ACK reported up to 10, and packet 12 arrives alone as [12-12].
			// Since 12 is greater than 11 and the range has length 1, a new gap exists.
			return range != null && range.Start > this.LastAckFrame.GetLargestAcked() + 1L && range.Length() == 1L;
		}

		/// <summary>
		/// Produces flat start,end pairs with the highest range first. When
		/// AckFrame.CountRangesThatFit keeps fewer than all of them, the lowest ranges are cut off
		/// and also removed from ReceivedRanges, so they are not offered again.
		/// </summary>
		private long[] BuildAckRanges(long maxRanges)
		{
			if (this.ReceivedRanges.IsEmpty())
			{
				return new long[0];
			}
			ObjectList ranges = this.ReceivedRanges.GetRanges();
			long[] all = new long[ranges.Count * 2];
			int index = 0;
			// Iterates from the tail so the highest range comes first in the array.
			for (int i = ranges.Count - 1; i >= 0; i--)
			{
				PacketRange range = (PacketRange)ranges[i];
				all[index++] = range.Start;
				all[index++] = range.End;
			}
			int count = AckFrame.CountRangesThatFit(all, maxRanges);
			if (count * 2 == all.Length)
			{
				return all;
			}
			long[] kept = new long[count * 2];
			long[] dropped = new long[all.Length - 2 * count];
			ArrayHelper.ArrayCopy(all, 0, kept, 0, count * 2);
			ArrayHelper.ArrayCopy(all, count * 2, dropped, 0, all.Length - count * 2);
			// The dropped pairs are still highest first, so they are reordered before subtraction.
			this.ReceivedRanges.Subtract(AckSpace.ToAscendingPairs(dropped));
			// dropped[1] is the end of the highest dropped range, so every number up to it was
			// discarded.
			this.manager.Log("The number of Ack ranges are too large, drop the Ack ranges below " + dropped[1].ToString());
			return kept;
		}

		/// <summary>
		/// Reverses the order of pairs but keeps each pair's low,high order, so [10,12,3,5] becomes
		/// [3,5,10,12]. An odd trailing element is not copied, and its slot keeps the default 0.
		/// </summary>
		internal static long[] ToAscendingPairs(long[] ranges)
		{
			long[] result = new long[ranges.Length];
			for (int i = 0; i + 1 < ranges.Length; i += 2)
			{
				result[ranges.Length - 2 - i] = ranges[i];
				result[ranges.Length - 1 - i] = ranges[i + 1];
			}
			return result;
		}

		/// <summary>
		/// Logs the largest packet, its time and all ranges in ascending order, but only when
		/// connection.LogsReceivedPackets() is true.
		/// </summary>
		private void LogState(string title)
		{
			if (!this.manager.connection.LogsReceivedPackets())
			{
				return;
			}
			System.Text.StringBuilder text = new System.Text.StringBuilder();
			if (title.Length > 0)
			{
				text.Append(title + ", ");
			}
			text.Append("LargestPacketNum: " + this.LargestReceived.ToString() + ", ");
			text.Append("LargestPacketRecvTime: " + this.LargestReceivedTime.ToString() + ", ");
			text.Append("Packet Num Ranges: ");
			ObjectList ranges = this.ReceivedRanges.GetRanges();
			for (int i = 0; i < ranges.Count; i++)
			{
				PacketRange range = (PacketRange)ranges[i];
				text.Append("[" + range.Start.ToString() + ", " + range.End.ToString() + "]");
			}
			text.Append(",");
			this.manager.Log(text.ToString());
		}
	}
	internal sealed partial class AckManager
	{
		/// <summary>
		/// One AckSpace per packet type 0, 1 and 2, in the same indexing as LossDetector's spaces.
		/// </summary>
		private AckSpace[] spaces;

		internal QuicConnection connection;

		public AckManager(QuicConnection connection)
		{
			this.spaces = new AckSpace[3];
			this.connection = null;
			this.connection = connection;
			this.spaces[0] = new AckSpace(this);
			this.spaces[1] = new AckSpace(this);
			this.spaces[2] = new AckSpace(this);
		}

		public void OnPacketReceived(QuicPacket packet)
		{
			// Packets with a negative type are not recorded in any space and never produce an ACK.
			if (packet.GetPacketType() < 0)
			{
				return;
			}
			this.spaces[packet.GetPacketType()].OnPacketReceived(packet);
			// After each recorded packet, the handshake gets this space's largest received number.
			// It goes through the same SetPacketNumber call as LossDetector, with false in place
			// of true.
			this.connection.CurrentHandshake().SetPacketNumber(packet.GetPacketType(), false, this.spaces[packet.GetPacketType()].LargestReceived);
		}

		/// <summary>
		/// ackNow is passed through as AckSpace's checkTimer. true means the frame is built only if
		/// it is due, and false builds any pending ACK.
		/// </summary>
		public AckFrame BuildAckFrame(int encryptionLevel, bool ackNow)
		{
			AckFrame ack = this.spaces[encryptionLevel].BuildAckFrame(ackNow);
			return ack;
		}

		/// <summary>
		/// Returns the earliest positive AckTimer across the three spaces, or 0 when none is armed.
		/// Example: timers 0, 150 and 120 give 120.
		/// </summary>
		public long GetNextAckTimer()
		{
			long initial = this.spaces[0].AckTimer;
			long handshake = this.spaces[1].AckTimer;
			long application = this.spaces[2].AckTimer;
			long earliest = long.MaxValue;
			if (initial > 0L && initial < earliest)
			{
				earliest = initial;
			}
			if (handshake > 0L && handshake < earliest)
			{
				earliest = handshake;
			}
			if (application > 0L && application < earliest)
			{
				earliest = application;
			}
			return earliest == long.MaxValue ? 0L : earliest;
		}

		/// <summary>
		/// Takes the frame the peer acknowledged at that level and removes its ranges from that
		/// space's received set.
		/// </summary>
		public void OnAckFrameAcked(int encryptionLevel, AckFrame ackFrame)
		{
			this.spaces[encryptionLevel].MarkAckedRanges(ackFrame.AckRanges);
		}

		public void Log(string message)
		{
			this.connection.DebugLog("[Receive Manager] " + message);
		}
	}
}
