/*
 * Defines the QUIC frame types carried inside packets, the packet types that wrap them, and the
 * per-stream send and receive state. Each frame writes its own type byte and fields to a
 * VarIntBuffer in WriteTo and reads its fields back in ReadFrom. QuicPacket.ParsePacket picks a
 * packet subclass from the first byte, and that subclass reads its header and then calls
 * ReadProtectedPayload, which removes header protection, decodes the packet number, AEAD-decrypts
 * with the header as associated data and parses the frames. Outbound packets run the same steps in
 * reverse in EncryptPayload. QuicStream turns buffered application writes into StreamFrames within
 * flow-control limits and tracks which frames are in flight, lost or acknowledged.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace CloudStorage2 {


#region The StreamFrame class

/// <summary>
/// STREAM frame: the low three bits of FrameType carry the offset-present (0x4), length-present
/// (0x2) and FIN (0x1) flags on top of the base type 0x8, so FrameType ranges over 0x8 to 0xF.
/// </summary>
internal sealed class StreamFrame : QuicFrame {
	public long StreamId; // stream id

	// Things only used for Stream Frames
	public long Offset; // offset
	/// <summary>
	/// -1 means no explicit length, so the data runs to the end of the packet.
	/// </summary>
	public int Length; // length
	public byte[] Data; // the stream data

	public StreamFrame() {
		FrameType = 0x8;
	}

	/// <summary>
	/// A negative offset or length leaves its flag bit clear. For example, offset 100, length 50
	/// and not finished give 0x8|0x4|0x2 = 0x0E, while offset -1, length -1 and finished give 0x9.
	/// </summary>
	public StreamFrame(long streamId, long offset, int length, byte[] data, bool finished) {
		StreamId = streamId; // stream id
		FrameType = 0x8;
		if (offset >= 0) FrameType |= 0x4; // off_bit;
		if (length >= 0) FrameType |= 0x2; // len_bit;
		if (finished) FrameType |= 0x1; // fin_bit;
		Offset = offset; // offset;
		Length = length; // length;
		Data = data;
	}

	public bool HasOffset() {
		return (FrameType & 0x4) > 0; 
	}

	public bool HasLength() {
		return (FrameType & 0x2) > 0;
	}

	public bool IsFinished() {
		return (FrameType & 0x1) > 0;
	}

	public void SetFinished(bool finished) {
		if (finished) {
			// Sets or clears only the FIN bit and leaves the offset and length bits as they were.
			FrameType |= 0x1;;
		} else {
			FrameType &= ~0x1;
		}
	}

	// parse the data
	public override void ReadFrom (VarIntBuffer buffer) {
		// HasOffset and HasLength test FrameType, so the flag bits must already be in FrameType
		// when this runs. With only the default constructor's 0x8, both bits are clear, the offset
		// reads as 0 and the data runs to the end of the buffer.
		StreamId = buffer.ReadVarInt();

		Offset = HasOffset() ? buffer.ReadVarInt() : 0;
		long length = HasLength() ? buffer.ReadVarInt() : -1;
		// A declared length larger than the bytes left in the packet is rejected before anything
		// is read. An absent length (-1) always passes this check.
		if (length > buffer.Remaining())
			throw new CryptoException("Frame encoding error: stream data length exceeds packet");
		// When no length is given, the data length used for the offset check is everything that
		// remains in the buffer.
		long dataLength = (length >= 0) ? length : buffer.Remaining();
		// 0x3FFFFFFFFFFFFFFF is the largest value a QUIC variable-length integer can hold, so
		// offset plus data length must stay within it. For example, offset 0x3FFFFFFFFFFFFFF0 with
		// 20 data bytes fails because 0x3FFFFFFFFFFFFFF0 > 0x3FFFFFFFFFFFFFFF - 20.
		if (Offset < 0 || Offset > 0x3FFFFFFFFFFFFFFFL - dataLength)
			throw new CryptoException("Frame encoding error: stream offset exceeds maximum");
		// The length is narrowed to int here. The -1 sentinel survives the cast and selects
		// ReadRest below.
		Length = (int) length;

		if (Length >= 0)
			Data = buffer.ReadBytes(Length);
		else // length extends to end of packet
			Data = buffer.ReadRest();
	}

	// construct the data
	public override void WriteTo (VarIntBuffer buffer) {
		// The frame type byte carries the flag bits, and it is followed only by the fields those
		// bits announce, so the reader knows which varints to expect.
		buffer.WriteUInt8(FrameType);
		buffer.WriteVarInt(StreamId);
		// This mirrors the constructor: a non-negative Offset is the same condition that set the
		// 0x4 bit.
		if (Offset >= 0)
			buffer.WriteVarInt(Offset);
		if (Length >= 0)
			buffer.WriteVarInt(Length);
		// Data is written whole. The encoded Length field is taken from Length, not from
		// Data.Length, so the two must agree for the frame to parse back correctly.
		buffer.WriteBytes(Data);
	}

	public override string ToString() {
		// The reported length comes from Data.Length rather than the Length field, so frames
		// without an explicit length still show their size.
		return "STREAM: (" + "StreamID: " + StreamId.ToString() +
			((StreamId + Offset) >= 0 ? ", Offset: " + Offset.ToString() : "") + 
			", Length: " + Data.Length.ToString() + 
			(IsFinished() ? ", Finished" : "") + ")";
	}
}

#endregion End of StreamFrame Class

#region The MaxDataFrame class

/// <summary>
/// MAX_DATA (0x10) carries a single varint, the connection-wide limit on data the peer may send.
/// </summary>
internal sealed class MaxDataFrame : QuicFrame {
	public long MaxData;

	public MaxDataFrame() {
		FrameType = 0x10;
	}
	public MaxDataFrame(long maxData) { // construct outbound data
		FrameType = 0x10;
		MaxData = maxData;
	}
	public override void ReadFrom(VarIntBuffer buffer) {
		MaxData = buffer.ReadVarInt();
	}

	public override void WriteTo(VarIntBuffer buffer) {
		buffer.WriteUInt8(FrameType);
		buffer.WriteVarInt(MaxData);
	}

	public override string ToString() {
		return "MAX_DATA: (MaxData: " + MaxData.ToString() + ")";
	}
}

#endregion End of MaxDataFrame Class

#region The MaxStreamDataFrame class

/// <summary>
/// MAX_STREAM_DATA (0x11) carries a stream id followed by that stream's data limit, both as varints
/// in that order.
/// </summary>
internal sealed class MaxStreamDataFrame : QuicFrame {
	public long StreamId;
	public long MaxStreamData;

	public MaxStreamDataFrame() {
		FrameType = 0x11;
	}
	public MaxStreamDataFrame(long streamId, long maxStreamData) { // construct outbound data
		FrameType = 0x11;
		StreamId = streamId;
		MaxStreamData = maxStreamData;
	}

	public override void ReadFrom(VarIntBuffer buffer) {
		StreamId = buffer.ReadVarInt();
		MaxStreamData = buffer.ReadVarInt();
	}

	public override void WriteTo(VarIntBuffer buffer) {
		buffer.WriteUInt8(FrameType);
		buffer.WriteVarInt(StreamId);
		buffer.WriteVarInt(MaxStreamData);
	}

	public override string ToString() {
		return "MAX_STREAM_DATA: (" + "StreamID: " + StreamId.ToString() + ", MaxStreamData: " + MaxStreamData.ToString() + ")";
	}
}

#endregion End of MaxStreamDataFrame Class

#region The MaxStreamsFrame class


/// <summary>
/// MAX_STREAMS (0x12) carries one varint stream-count limit. Only the default constructor exists,
/// so outbound use means setting MaxStreams directly.
/// </summary>
internal sealed class MaxStreamsFrame : QuicFrame {
	public long MaxStreams;

	public MaxStreamsFrame() {
		FrameType = 0x12;
	}
	public override void ReadFrom(VarIntBuffer buffer) {
		MaxStreams = buffer.ReadVarInt();
	}

	public override void WriteTo(VarIntBuffer buffer) {
		buffer.WriteUInt8(FrameType);
		buffer.WriteVarInt(MaxStreams);
	}

	public override string ToString() {
		return "MAX_STREAMS: (MaxStreams: " + MaxStreams.ToString() + ")";
	}
}

#endregion End of MaxStreamsFrame Class

#region The DataBlockedFrame class

/// <summary>
/// DATA_BLOCKED (0x14) reports the connection-level limit at which the sender became blocked.
/// </summary>
internal sealed class DataBlockedFrame : QuicFrame {
	public long MaximumData;

	public DataBlockedFrame() {
		FrameType = 0x14;
	}
	public DataBlockedFrame(long maximumData) { // construct outbound data
		FrameType = 0x14;
		MaximumData = maximumData;
	}

	public override void ReadFrom(VarIntBuffer buffer) {
		MaximumData = buffer.ReadVarInt();
	}

	public override void WriteTo(VarIntBuffer buffer) {
		buffer.WriteUInt8(FrameType);
		buffer.WriteVarInt(MaximumData);
	}

	public override string ToString() {
		return "DATA_BLOCKED: (Maximum Data: " + MaximumData.ToString() + ")";
	}
}


#endregion End of DataBlockedFrame Class

#region The StreamDataBlockedFrame class

/// <summary>
/// STREAM_DATA_BLOCKED (0x15) pairs a stream id with the stream-level limit that blocked sending,
/// with fields written in the same order ReadFrom reads them.
/// </summary>
internal sealed class StreamDataBlockedFrame : QuicFrame {
	public long StreamId;
	public long MaxStreamData;

	public StreamDataBlockedFrame() {
		FrameType = 0x15;
	}
	public StreamDataBlockedFrame(long streamId, long maxStreamData) { // construct outbound data
		FrameType = 0x15;
		StreamId = streamId;
		MaxStreamData = maxStreamData;
	}

	public override void ReadFrom(VarIntBuffer buffer) {
		StreamId = buffer.ReadVarInt(); // stream id
		MaxStreamData = buffer.ReadVarInt(); // maximum stream data
	}

	public override void WriteTo(VarIntBuffer buffer) {
		buffer.WriteUInt8(FrameType);
		buffer.WriteVarInt(StreamId); // stream id
		buffer.WriteVarInt(MaxStreamData); // maximum stream data
	}

	public override string ToString() {
		return "STREAM_DATA_BLOCKED: (" + "StreamID: " + StreamId.ToString() + ", MaxStreamData: " + MaxStreamData.ToString() + ")";
	}
}

#endregion End of StreamDataBlockedFrame Class


#region The StreamsBlockedFrame class

/// <summary>
/// STREAMS_BLOCKED with type 0x16. ToString reports Bidirectional only when FrameType is exactly
/// 0x16.
/// </summary>
internal sealed class StreamsBlockedFrame : QuicFrame {
	public long MaxStreams;

	public StreamsBlockedFrame() {
		FrameType = 0x16;
	}

	public override void ReadFrom(VarIntBuffer buffer) {
		MaxStreams = buffer.ReadVarInt();
	}

	public override void WriteTo(VarIntBuffer buffer) {
		buffer.WriteUInt8(FrameType); // no need to write MaxStreams since this is the inbound class
	}

	public override string ToString() {
		return "STREAMS_BLOCKED: (MaxStreams: " + MaxStreams.ToString() + ", Bidirectional: " + (FrameType == 0x16).ToString() + ")";
	}
}

#endregion End of StreamsBlockedFrame Class

#region The NewConnectionIdFrame class

/// <summary>
/// NEW_CONNECTION_ID (0x18): two varints, then a one-byte connection id length, the id bytes and a
/// fixed 16-byte stateless reset token.
/// </summary>
internal sealed class NewConnectionIdFrame : QuicFrame {
	public long SequenceNumber;
    public long RetirePriorTo;
    public byte[] ConnectionId;
	public byte[] StatelessResetToken;

	public NewConnectionIdFrame() {
		FrameType = 0x18;
	}

	public override void ReadFrom(VarIntBuffer buffer) {
		SequenceNumber = buffer.ReadVarInt();
		RetirePriorTo = buffer.ReadVarInt();
		// The length is a single raw byte masked to 0..255, not a varint, and WriteTo mirrors this
		// with WriteUInt8.
		int length = buffer.ReadByte() & 0xFF;
		ConnectionId = buffer.ReadBytes(length);
		// The reset token has a fixed 16 bytes (0x10) with no length prefix, so WriteTo expects
		// StatelessResetToken to hold exactly 16 bytes.
		StatelessResetToken = buffer.ReadBytes(0x10);
	}

	public override void WriteTo(VarIntBuffer buffer) {
		buffer.WriteUInt8(FrameType);
		buffer.WriteVarInt(SequenceNumber);
		buffer.WriteVarInt(RetirePriorTo);
		buffer.WriteUInt8(ConnectionId.Length);
		buffer.WriteBytes(ConnectionId);
		buffer.WriteBytes(StatelessResetToken);
	}

	public override string ToString() {
		return "NEW_CONN_ID: (" + "SeqNum: " + SequenceNumber.ToString() + ", RetirePriorTo: " + 
			RetirePriorTo.ToString() + ", ConnId: " + HexEncoder.ToHexString(ConnectionId) + ")";
	}
}

#endregion End of NewConnectionIdFrame Class

#region The RetireConnectionIdFrame class

/// <summary>
/// RETIRE_CONNECTION_ID (0x19): a single varint, read and written unchanged.
/// </summary>
internal sealed class RetireConnectionIdFrame : QuicFrame {
	public long PacketNumber;

	public RetireConnectionIdFrame() {
		FrameType = 0x19;
	}
	public override void ReadFrom(VarIntBuffer buffer) {
		PacketNumber = buffer.ReadVarInt();
	}

	public override void WriteTo(VarIntBuffer buffer) {
		buffer.WriteUInt8(FrameType);
		buffer.WriteVarInt(PacketNumber);
	}

	public override string ToString() {
		return "RETIRE_CONN_ID: (PkNum: " + PacketNumber.ToString() + ")";
	}
}

#endregion End of RetireConnectionIdFrame Class

#region The PathChallengeFrame class

/// <summary>
/// PATH_CHALLENGE (0x1A): exactly 8 opaque bytes follow the type byte with no length prefix.
/// </summary>
internal sealed class PathChallengeFrame : QuicFrame {
	public byte[] Data;

	public PathChallengeFrame() {
		FrameType = 0x1A;
	}
	public override void ReadFrom(VarIntBuffer buffer) {
		Data = buffer.ReadBytes(8);
	}

	public override void WriteTo(VarIntBuffer buffer) {
		buffer.WriteUInt8(FrameType);
		buffer.WriteBytes(Data);
	}

	public override string ToString() {
		return "PATH_CHALLENGE: (" + "Data: " + HexEncoder.ToHexString(Data) + ")";
	}
}

#endregion End of PathChallengeFrame Class

#region The PathResponseFrame class

/// <summary>
/// PATH_RESPONSE (0x1B): the same fixed 8-byte layout as PATH_CHALLENGE.
/// </summary>
internal sealed class PathResponseFrame : QuicFrame {
	public byte[] Data;

	public PathResponseFrame() {
		FrameType = 0x1B;
	}
	public override void ReadFrom(VarIntBuffer buffer) {
		Data = buffer.ReadBytes(8);
	}

	public override void WriteTo(VarIntBuffer buffer) {
		buffer.WriteUInt8(FrameType);
		buffer.WriteBytes(Data);
	}

	public override string ToString() {
		return "PATH_RESPONSE: (" + "Data: " + HexEncoder.ToHexString(Data) + ")";
	}
}

#endregion End of PathResponseFrame Class

#region The ConnectionCloseFrame class

/// <summary>
/// CONNECTION_CLOSE: type 0x1c carries an extra varint naming the offending frame type (kept in
/// FrameType2), and type 0x1d does not. The reason is a length-prefixed byte string in both forms.
/// </summary>
internal sealed class ConnectionCloseFrame : QuicFrame {
	public long ErrorCode;
	public int FrameType2; // FrameType
	public byte[] Reason;

	/// <summary>
	/// Used on the inbound path, where FrameType must be 0x1c or 0x1d before ReadFrom so that it
	/// knows whether the offending frame type field is present.
	/// </summary>
	public ConnectionCloseFrame(int frameType) {
		FrameType = frameType;
	}

	public ConnectionCloseFrame(int frameType, long errorCode, string reason, int offendingFrameType) {
		FrameType = frameType; // 1c - QUIC, 1d - Application
		ErrorCode = errorCode;
		FrameType2 = offendingFrameType;
		Reason = ByteArrayHelper.ToUtf8Bytes(reason);
	}

	public override void ReadFrom(VarIntBuffer buffer) {
		ErrorCode = buffer.ReadVarInt(); // error code
		// Only the 0x1c form has the frame type field. For 0x1d, FrameType2 stays at its default
		// of 0.
		if (FrameType == 0x1c) {
			FrameType2 = (int) buffer.ReadVarInt(); // FrameType
		}
		long length = buffer.ReadVarInt();
		// The reason length is checked against the remaining bytes before the int cast, so a large
		// varint is rejected instead of overflowing.
		if (length < 0 || length > buffer.Remaining())
			throw new CryptoException("Frame encoding error: reason length exceeds packet");
		Reason = buffer.ReadBytes((int) length);
	}

	public override void WriteTo(VarIntBuffer buffer) {
		// The wire type is chosen from FrameType2, not FrameType. A zero FrameType2 produces the
		// shorter 0x1d layout without the frame type field, and any other value produces 0x1c.
		if (FrameType2 == 0) {
			buffer.WriteUInt8(0x1d);
			buffer.WriteVarInt(ErrorCode);
			buffer.WriteBytesWithLength(Reason);
		} else {
			buffer.WriteUInt8(0x1c);
			buffer.WriteVarInt(ErrorCode);
			buffer.WriteVarInt(FrameType2);
			buffer.WriteBytesWithLength(Reason);
		}
	}

	/// <summary>
	/// CONNECTION_CLOSE never elicits an acknowledgement, which keeps a packet holding only this
	/// frame out of ContainsAckEliciting.
	/// </summary>
	public override bool IsAckEliciting() {
		return false;
	}

	/// <summary>
	/// Builds a readable description. A non-empty reason wins, the 0x1d form with no reason gives a
	/// generic text, and only 0x1c error codes are mapped below.
	/// </summary>
	public string GetFrameType() {
		if (Reason != null && Reason.Length > 0)
			return ByteArrayHelper.Utf8Text(Reason);
		if (FrameType != 0x1c)
			return "No error description";
		// Codes 0x100 to 0x1ff carry a TLS alert in the low byte. For example, 0x128 becomes alert
		// 40 (0x128 - 0x100) before the name lookup.
		if (ErrorCode >= 0x100 && ErrorCode <= 0x1ff)
			return TlsUtilities.AlertName((int) (ErrorCode - 0x100), true);

		if (ErrorCode == 0)
			return "No error";
		if (ErrorCode == 1)
			return "Implementation error";
		if (ErrorCode == 2)
			return "Server refuses a connection";
		if (ErrorCode == 3)
			return "Flow control error";
		if (ErrorCode == 4)
			return "Too many streams opened";
		if (ErrorCode == 5)
			return "Frame received in invalid stream state";
		if (ErrorCode == 6)
			return "Change to final size";
		if (ErrorCode == 7)
			return "Frame encoding error";
		if (ErrorCode == 8)
			return "Error in transport parameters";
		if (ErrorCode == 9)
			return "Too many connection IDs received";
		if (ErrorCode == 0x0a)
			return "Generic protocol violation";
		if (ErrorCode == 0x0b)
			return "Invalid Token received";
		if (ErrorCode == 0x0c)
			return "Application error";
		if (ErrorCode == 0x0d)
			return "CRYPTO data buffer overflowed";
		if (ErrorCode == 0x0e)
			return "Invalid packet protection update";
		if (ErrorCode == 0x0f)
			return "Excessive use of packet protection keys";
		if (ErrorCode == 0x10)
			return "No viable network path exists";
		
		return "Unknown QUIC error";
	}

	public override string ToString() {
		// The label follows FrameType (0x1c gives QUIC, anything else gives Application), and the
		// frame type is shown only when FrameType2 is positive.
		string s = "CONN_CLOSE(" + (FrameType == 0x1c ? "QUIC" : "Application") + "): (" + "ErrCode: " + ErrorCode.ToString();
		if (FrameType2 > 0) {
			s = s + ", FrameType: " + FrameType2.ToString();
		}
		if (Reason != null && Reason.Length > 0) {
			s = s + ", Reason: " + ByteArrayHelper.Utf8Text(Reason);
		} else {
			// Without a reason, GetFrameType supplies the description. With a reason present,
			// GetFrameType would only repeat it, so the reason is printed instead.
			s = s + " Description: " + GetFrameType();
		}
		s = s + ")";
		return s;
	}
}

#endregion End of ConnectionCloseFrame Class

#region The HandshakeDoneFrame class

/// <summary>
/// HANDSHAKE_DONE (0x1e) has no body, so WriteTo emits only the type byte and no ReadFrom override
/// is needed.
/// </summary>
internal sealed class HandshakeDoneFrame : QuicFrame {

	public HandshakeDoneFrame() {
		FrameType = 0x1e;
	}

	public override void WriteTo(VarIntBuffer buffer) {
		buffer.WriteUInt8(FrameType);
	}

	public override string ToString() {
		return "HANDSHAKE_DONE: ";
	}
}

#endregion End of HandshakeDoneFrame Class


#region The QuicPacket class

/// <summary>
/// Base for all packets. It holds the first header byte, the decoded packet number and the frame
/// list, and it implements header protection, packet number encoding and payload encryption for the
/// subclasses.
/// </summary>
internal class QuicPacket {
	/// <summary>
	/// Defaults to 0x80, the long-header bit. Subclasses overwrite it in their constructors or
	/// ReadHeader, and the low two bits are later filled with the packet-number length.
	/// </summary>
	protected internal int HeaderFlags = 0x80;
	protected internal long PacketNumber = 0;
	protected internal ObjectList Frames = null;
	/// <summary>
	/// Stays -1 until ReadFrom or WriteTo records how many bytes the packet occupied.
	/// </summary>
	protected internal int PayloadLength = -1;

	/// <summary>The first byte of the header.</summary>
	public int GetHeaderFlags() {
		return HeaderFlags;
	}

	/// <summary>The packet number</summary>
	public long GetPacketNumber() {
		return PacketNumber;
	}

	/// <summary>The packet number</summary>
	public void SetPacketNumber(long packetNumber) {
		PacketNumber = packetNumber;
	}

	/// <summary>The number of frames in the payload.</summary>
	public int FrameCount() {
		// A packet that never received a frame has a null list, and this reports 0 for it.
		return (Frames == null) ? 0 : Frames.Count;
	}

	/// <summary>The size of the packet data.</summary>
	public int GetPayloadLength() {
		return PayloadLength;
	}

	/// <summary>The frames parsed or to build.</summary>
	public ObjectList GetFrames() {
		return Frames;
	}

	public bool IsLongHeader() {
		return (HeaderFlags & 0x80) == 0x80;
	}

	public void AddFrame(QuicFrame frame) {
		if (Frames == null)
			Frames = new ObjectList();
		Frames.Add(frame);
	}

	public virtual int GetPacketType() {
		return -1;
	}

	/// <summary>
	/// Checks each frame's own IsAckEliciting, so a ConnectionCloseFrame (which returns false) does
	/// not count.
	/// </summary>
	public bool ContainsAckEliciting() {
		for (int i = 0; Frames != null && i < Frames.Count; i++) {
			QuicFrame frame = (QuicFrame)Frames[i];
			if (frame.IsAckEliciting()) {
				return true;
			}
		}

		return false;
	}

	/// <summary>True if this packet holds frames other than ACK and CONNECTION_CLOSE frames; false otherwise.</summary>
	public virtual bool NeedsAck() {
		for (int i = 0; Frames != null && i < Frames.Count; i++) {
			QuicFrame frame = (QuicFrame)Frames[i];
			if (!(frame is AckFrame) && !(frame is ConnectionCloseFrame)) {
				return true;
			}
		}
		return false;
	}

	public static int PeekHeaderType(VarIntBuffer buffer) {
		// Reads at the current position without a Read call, so ParsePacket and the subclass
		// ReadFrom still see the first byte. Version 0 is checked before the type bits because a
		// Version Negotiation packet's type bits are not meaningful.
		int i = buffer.GetPosition();
		int b1 = buffer.ByteAt(i) & 0xff;
		if ((b1 & 0x80) == 0x80) { // Long header
			int ver = buffer.UInt32At(i + 1);
			if (ver == 0)
				return 0x80; // Version Negotiation
			// Masking with 0xf0 keeps the long-header bit, fixed bit and two type bits. For
			// example, first byte 0xc3 gives 0xc0 (Initial), and 0xe1 gives 0xe0 (Handshake).
			if ((b1 & 0xf0) == 0xc0)
				return 0xc0; // Initial
			if ((b1 & 0xf0) == 0xd0)
				return 0xd0; // 0-RTT
			if ((b1 & 0xf0) == 0xe0)
				return 0xe0; // Handshake
			if ((b1 & 0xf0) == 0xf0)
				return 0xf0; // Retry
		} else {
			// Any byte with the top bit clear is treated as 1-RTT, whether or not the fixed bit
			// 0x40 is set.
			return 0x40; // 1RTT
		}
		// Reached for a long header whose fixed bit is clear, such as first byte 0x85.
		return -1; // bad header form, fixed bit
	}

	/// <summary>
	/// Uses the same classification as PeekHeaderType, builds the matching subclass and lets it
	/// read from the packet start. The long-header case with the fixed bit clear falls through to
	/// null.
	/// </summary>
	public static QuicPacket ParsePacket(VarIntBuffer buffer, TlsHandshake keys) {
		int i = buffer.GetPosition();
		int b1 = buffer.ByteAt(i) & 0xff;

		if ((b1 & 0x80) == 0x80) { // Long header
			int ver = buffer.UInt32At(i + 1);
			if (ver == 0) { // version negotiation
				VersionNegotiationPacket pkt = new VersionNegotiationPacket();
				pkt.ReadFrom(buffer, keys);
				return pkt;
			}
			if ((b1 & 0xf0) == 0xc0) { // Initial
				InitialPacket pkt = new InitialPacket();
				pkt.ReadFrom(buffer, keys);
				return pkt;
			}
			if ((b1 & 0xf0) == 0xd0) { //0-RTT
				ZeroRttPacket pkt = new ZeroRttPacket();
				pkt.ReadFrom(buffer, keys);
				return pkt;
			}
			if ((b1 & 0xf0) == 0xe0) { // Handshake
				HandshakePacket pkt = new HandshakePacket();
				pkt.ReadFrom(buffer, keys);
				return pkt;
			}
			if ((b1 & 0xf0) == 0xf0) { // Retry
				RetryPacket pkt = new RetryPacket();
				pkt.ReadFrom(buffer, keys);
				return pkt;
			}
		} else { // Short header
			ShortHeaderPacket pkt = new ShortHeaderPacket();
			pkt.ReadFrom(buffer, keys);
			return pkt;
		}

		return null;
	}

	public virtual void ReadFrom(VarIntBuffer buffer, TlsHandshake keys) {
	}
	public virtual void WriteTo(VarIntBuffer buffer, TlsHandshake keys) {
	}

	/// <summary>
	/// The length varint counts the protected packet number, the ciphertext and the 16-byte tag.
	/// start is the packet's first byte, so everything from start up to the decrypted packet number
	/// becomes associated data.
	/// </summary>
	protected internal void ReadProtectedPayload(VarIntBuffer buffer, int start, PacketProtection keys) {
		long payloadLength = buffer.ReadVarInt();
		if (payloadLength < 0 || payloadLength > buffer.Remaining())
			throw new CryptoException("Failed to parse payload: length exceeds packet");
		// The range check above keeps this cast within int, because the length is at most the
		// bytes remaining.
		int length = (int) payloadLength;
		try {
			DecryptPayload(buffer, start, length, keys);
		} catch (Exception ex) {
			throw new CryptoException("Failed to parse payload: " + CryptoException.ExceptionMessage(ex));
		}
	}

	protected internal void ReadPacketNumber(VarIntBuffer buffer, int start, PacketProtection keys) {
		PacketNumber = RemoveHeaderProtection(buffer, start, keys);
	}

	/// <summary>
	/// Used by ShortHeaderPacket after it has removed header protection itself through
	/// ReadPacketNumber, so the position is already past the packet number. Here length counts the
	/// bytes from the packet number onward.
	/// </summary>
	protected internal void DecryptPayloadBody(VarIntBuffer buffer, int start, int length, PacketProtection keys) {
		int pnLength = (HeaderFlags & 0x3) + 1;
		// The header read here holds the unmasked flags and packet number, because
		// RemoveHeaderProtection wrote them back into the buffer in place.
		byte[] header = buffer.BytesAt(start, buffer.GetPosition() - start);
		byte[] iv = ComputeNonce(keys.Iv, PacketNumber);
		// Decrypt everything up to the AuthTag at the end
		byte[] pay = buffer.ReadBytes(length - pnLength - 16);
		byte[] tag = buffer.ReadBytes(16);
		byte[] dec = keys.DecryptWithAad(pay, header, iv, tag);
		Frames = QuicFrame.ParseFrames(dec);
	}

	protected internal void WriteProtectedPayload(VarIntBuffer buffer, int start, PacketProtection keys) {
        // now calculate the size more exactly
        // tack on the packet number size and the tag size
        byte[] pay = EncodeFrames();

		// For example, 100 bytes of encoded frames with a 1-byte packet number give a length field
		// of 117. This has to be known before encryption because the length varint sits ahead of
		// the packet number in the header.
		int len = pay.Length + GetPacketNumberLength(PacketNumber, keys) + 16; // need to use the actual, header length when calculating tag length
		buffer.WriteVarInt(len);

		try {
			EncryptPayload(buffer, start, pay, keys);
		} catch (Exception ex) {
			throw new CryptoException(ex);
		}
	}

	/// <summary>
	/// Same as WriteProtectedPayload but without a length field, for short-header packets whose
	/// payload runs to the end of the datagram.
	/// </summary>
	protected internal void ReserveProtectedPayload(VarIntBuffer buffer, int start, PacketProtection keys) {
		byte[] pay = EncodeFrames();

		try {
			EncryptPayload(buffer, start, pay, keys);
		} catch (Exception ex) {
			throw new CryptoException(ex);
		}
	}

	protected internal void AppendFrames(System.Text.StringBuilder builder) {
		if (Frames != null && Frames.Count > 0) {
			for (int i = 0; i < Frames.Count; i++) {
				QuicFrame frame = (QuicFrame)Frames[i];
				 builder.Append(" " + frame.ToString());				
			}			
		}
	}

	/// <summary>
	/// Removes header protection first, because the flags byte (with the packet-number length) and
	/// the packet number are masked and the nonce needs the full packet number. The ciphertext is
	/// then length minus packet-number bytes minus the 16-byte tag. For example, length 1200 with a
	/// 2-byte packet number leaves 1182 ciphertext bytes.
	/// </summary>
	private void DecryptPayload(VarIntBuffer buffer, int start, int length, PacketProtection keys) {
		PacketNumber = RemoveHeaderProtection(buffer, start, keys);
		int pnLength = (HeaderFlags & 0x3) + 1;
		byte[] header = buffer.BytesAt(start, buffer.GetPosition() - start);
		byte[] iv = ComputeNonce(keys.Iv, PacketNumber);
		// Decrypt everything up to the AuthTag at the end
		byte[] pay = buffer.ReadBytes(length - pnLength - 16);
		byte[] tag = buffer.ReadBytes(16);
		byte[] dec = keys.DecryptWithAad(pay, header, iv, tag);

		Frames = QuicFrame.ParseFrames(dec);
	}

	/// <summary>
	/// Writes the truncated packet number, patches the flags, encrypts with the header as
	/// associated data and only then masks the header. The mask sample is taken from ciphertext, so
	/// header protection cannot come first.
	/// </summary>
	private void EncryptPayload(VarIntBuffer buffer, int start, byte[] data, PacketProtection keys) {
		// write the truncated packet number
		int pnOffset = buffer.GetPosition();

		// Only lengths 1 to 4 produce bytes here, since the branches below stop at 4.
		int pnLength = GetPacketNumberLength(PacketNumber, keys);
		if (pnLength == 1) {
			buffer.WriteUInt8((int) (PacketNumber & 0xFF));
		} else if (pnLength == 2) {
			buffer.WriteUInt16((int) (PacketNumber & 0xFFFF));
		} else if (pnLength == 3) {
			buffer.WriteUInt24((int) (PacketNumber & 0x00FFFFFF));
		} else if (pnLength == 4) {
			buffer.WriteLongAsUInt32(PacketNumber);
		}

		// The length-minus-one is ORed into the two low flag bits, so those bits must be clear in
		// HeaderFlags beforehand. The patched byte goes back to start so that it is part of the
		// associated data.
		int flags = HeaderFlags | (byte) (pnLength-1);
		buffer.SetByteAt(start, (byte) (flags & 0xff)); // write updated flags at start of frame
		byte[] header = buffer.BytesAt(start, buffer.GetPosition() - start);
		byte[] iv = ComputeNonce(keys.Iv, PacketNumber);
		byte[] enc = keys.EncryptWithAad(data, header, iv);
		buffer.WriteBytes(enc);

        // Take care of packet number encryption
		ApplyHeaderProtection(buffer, start, pnOffset, keys);
	}

	/// <summary>
	/// The sample is 16 bytes taken 4 bytes past the start of the packet number. This places it
	/// clear of a packet number of any length from 1 to 4 bytes, before the packet-number length is
	/// known.
	/// </summary>
	private long RemoveHeaderProtection(VarIntBuffer buffer, int start, PacketProtection keys) {
		// Remove Header Protection
		int offset = buffer.GetPosition();
		byte[] sample = buffer.BytesAt(offset + 4, 0x10);
		byte[] mask = keys.ComputeHeaderMask(sample);
		if (IsLongHeader()) {
			// Long headers protect only the low 4 bits (reserved and packet-number length), while
			// short headers also protect the key phase bit, hence 5 bits.
			HeaderFlags ^= (mask[0] & 0x0f); // in long header flags 4 bits
		} else {
			HeaderFlags ^= (mask[0] & 0x1f); // in short header flags 5 bits
		}

		// update flags at start of frame
		buffer.SetByteAt(start, (byte)(HeaderFlags & 0xff));

		// The unmasked low two bits give the packet-number length minus one. For example, pnBits 1
		// means 2 bytes, unmasked with mask[1] and mask[2] and read as a 16-bit value.
		int pnBits = (HeaderFlags & 0x3);
		offset = buffer.GetPosition();
		for (int i = 0; i <= pnBits; i++) {
			buffer.SetByteAt(offset + i, (byte)((buffer.ByteAt(offset + i) ^ mask[1 + i]) & 0xFF));
		}

		// The unmasked bytes are written back before they are read, so the buffer holds the clear
		// header afterwards for use as associated data.
		long truncated = 0;
		if (pnBits == 0)
			truncated = buffer.ReadByte() & 0xFF;
		else if (pnBits == 1)
			truncated = buffer.ReadInt16() & 0xffff;
		else if (pnBits == 2)
			truncated = buffer.ReadUInt24();
		else if (pnBits == 3)
			truncated = buffer.ReadInt32();

		// Unprotect packet number
		return DecodePacketNumber(truncated, pnBits + 1, keys);
	}

	/// <summary>
	/// Recovers the packet-number length from the still-clear first byte before masking it, and
	/// then masks the same bytes that RemoveHeaderProtection unmasks on the receiving side.
	/// </summary>
	private void ApplyHeaderProtection(VarIntBuffer buffer, int start, int pnOffset, PacketProtection keys) {
		int fb = buffer.ByteAt(start);
		int pnlen = fb & 0x3;

		byte[] samp = buffer.BytesAt(pnOffset + 4, 0x10);
		byte[] key = keys.ComputeHeaderMask(samp);

		if (IsLongHeader()) {
			fb ^= (key[0] & 0x0f);
		} else {
			fb ^= (key[0] & 0x1f);
		}
		buffer.SetByteAt(start, (byte)(fb & 0xff));

		for (int i = 0; i <= pnlen; i++) {
			buffer.SetByteAt(pnOffset + i, (byte) ((buffer.ByteAt(pnOffset + i) ^ key[1 + i]) & 0xff));
		}
	}

	/// <summary>
	/// Sizes the packet number by the number of bits in its distance from keys.PacketNumber, or in
	/// packetNumber + 1 when that is negative. For example, 300 - 10 = 290 needs 9 bits, and
	/// (9+7)/8 gives 2 bytes. Packet number 0 with no reference gives 1 byte.
	/// </summary>
	private int GetPacketNumberLength(long packetNumber, PacketProtection keys) {
		long pn = (keys.PacketNumber >= 0) ? (packetNumber - keys.PacketNumber) : (packetNumber + 1);
		int lb = 1;
		while (pn > 1) {
			pn = pn >> 1;
			lb++;
		}

		return (lb + 7) / 8;
	}

	/// <summary>
	/// Rebuilds the full packet number as the value nearest keys.PacketNumber + 1 whose low
	/// length*8 bits equal truncated. For example, reference 0x1FE with 1-byte truncated 0x02 gives
	/// expected 0x1FF and candidate 0x102. Since 0x102 is at most 0x1FF - 0x80, it moves up a
	/// window to 0x202.
	/// </summary>
	private long DecodePacketNumber(long truncated, int length, PacketProtection keys) {
		int pnbl = length * 8;
		long expected = (keys.PacketNumber + 1);	// next expected pkt num

		long range = 1L << pnbl; // range size
		long halfRange = range / 2;
		long mask = (range - 1); // mask

		// replacing small part of actual
		long candidate = (expected & ~mask) | truncated;

		// Check for weirdness
		if (candidate <= (expected - halfRange) && candidate < (0x4000000000000000L - range)) {
			return candidate + range;
		} else if (candidate > (expected + halfRange)) {
			return candidate - range;
		}

		return candidate;
	}

	/// <summary>XORs the 64 bit nonce with the staticiv to create the initialization data.</summary>
	private byte[] ComputeNonce(byte[] staticIv, long packetNumber) {
		// fill with the big-endian encoded packet number
		// at the end of the same length as staticiv
		byte[] result = new byte[staticIv.Length];
		ByteArrayHelper.PutBigEndian(packetNumber, result, result.Length - 8, 8);
		// XOR with the staticiv
		for (int i = 0; i < result.Length; i++)
			result[i] ^= staticIv[i];
		return result;
	}

	/// <summary>The number of bytes used to encode PacketNumber.</summary>
	private int GetPacketNumberSize() {
		// Gives the width of the full packet number compared against fixed byte limits, unlike
		// GetPacketNumberLength, which sizes the distance from the reference number.
		if (PacketNumber <= 0xff) {
			return 1;
		} else if (PacketNumber <= 0xffff) {
			return 2;
		} else if (PacketNumber <= 0xffffff) {
			return 3;
		} else if (PacketNumber <= 0xffffffff) {
			return 4;
		} // can't encode more than 4 bytes in a packet number

		return -1;
	}

	/// <summary>
	/// Encodes every frame in list order into a fresh buffer. Frames must be non-null here, so a
	/// packet needs at least one AddFrame call before it is written.
	/// </summary>
	private byte[] EncodeFrames() {
		VarIntBuffer buffer = new VarIntBuffer();
		for (int i = 0; i < Frames.Count; i++) {
			QuicFrame frame = (QuicFrame)Frames[i];
			frame.WriteTo(buffer);
		}

		return buffer.ToArray();
	}

}

#endregion End of QuicPacket Class


#region The LongHeaderPacket class

/// <summary>
/// Adds the long-header fields: a 32-bit version and two connection ids, each preceded by a
/// one-byte length.
/// </summary>
internal class LongHeaderPacket : QuicPacket {
	protected internal long Version = 0;
	protected internal byte[] DestinationConnectionId = CryptoBase.EmptyBytes;
	protected internal byte[] SourceConnectionId = CryptoBase.EmptyBytes;

	public byte[] GetPacketNumber() {
		return SourceConnectionId;
	}

	public byte[] GetDestinationConnectionId() {
		return DestinationConnectionId;
	}

	public void SetVersion(long version) {
		Version = version;
	}

	public void SetSourceConnectionId(byte[] id) {
		SourceConnectionId = id;
	}

	public void SetDestinationConnectionId(byte[] id) {
		DestinationConnectionId = id;
	}

    protected internal void ReadHeader(VarIntBuffer buffer) {
		// The layout is flags byte, 4-byte version, destination id length and bytes, then source
		// id length and bytes. A zero length maps to the shared empty array instead of a
		// zero-length read.
		HeaderFlags = buffer.ReadByte() & 0xff;
		// The mask turns the read value into a non-negative long, so versions with the top bit set
		// are not negative.
		Version = buffer.ReadInt32() & 0xffffffff;
		int length = buffer.ReadByte() & 0xff;
		if (length == 0)
			DestinationConnectionId = CryptoBase.EmptyBytes;
		else
			DestinationConnectionId = buffer.ReadBytes(length);
		length = buffer.ReadByte() & 0xff;
		if (length == 0)
			SourceConnectionId = CryptoBase.EmptyBytes;
		else 
			SourceConnectionId = buffer.ReadBytes(length);
	}

    protected internal void WriteHeader(VarIntBuffer buffer) {
		// Long Header Form:
		// 0x80: 1=Long Header Form
		// 0x40: This must be set to 1 unless version negotiation
		// 0x30: Packet type: 00=Initial, 01=0-RTT, 10=Handshake, 11=Retry
		// 0x0f: Unused for Version Negotation
		buffer.WriteUInt8(HeaderFlags);
		buffer.WriteLongAsUInt32(Version);
		// The length prefix is one byte, so connection ids are limited to 255 bytes on this path.
		buffer.WriteUInt8(DestinationConnectionId.Length);
		buffer.WriteBytes(DestinationConnectionId);
		buffer.WriteUInt8(SourceConnectionId.Length);
		buffer.WriteBytes(SourceConnectionId);
	}

	protected internal void AppendHeader(System.Text.StringBuilder builder) {
		builder.Append("Ver(0x" + ByteArrayHelper.HexDigits(Version, 4) + "), Src(" + HexEncoder.ToHexString(SourceConnectionId) + "), Dest(" + HexEncoder.ToHexString(DestinationConnectionId) + ")");
	}
}

#endregion // LongHeaderPacket


#region The VersionNegotiationPacket class

/// <summary>
/// Version Negotiation: after the long header, the rest of the packet is a list of 32-bit versions
/// with no frames and no protection.
/// </summary>
internal sealed class VersionNegotiationPacket : LongHeaderPacket {
	private long[] supportedVersions = null;
	
	public override void WriteTo(VarIntBuffer buffer, TlsHandshake keys) { // outbound constructor
		base.WriteHeader(buffer);
		for (int i = 0; i < supportedVersions.Length; i++)
			buffer.WriteLongAsUInt32(supportedVersions[i]);
		// PayloadLength takes the absolute buffer position here, not a distance from a recorded
		// start.
		PayloadLength = buffer.GetPosition();
	}

	public VersionNegotiationPacket() {
	}
	
    public override void ReadFrom(VarIntBuffer buffer, TlsHandshake keys) { // inbound constructor
		base.ReadHeader(buffer);
		// The count is the remaining bytes divided by 4, so 1 to 3 trailing bytes are left unread.
		supportedVersions = new long[buffer.Remaining() / 4];
		for (int i = 0; i < supportedVersions.Length; i++)
			supportedVersions[i] = buffer.ReadInt32() & 0xffffffff;
		PayloadLength = buffer.GetPosition();
	}

	public override string ToString() {
		System.Text.StringBuilder b = new System.Text.StringBuilder();
		b.Append("[VERSION_NEG] ");
		AppendHeader(b);
		b.Append(", SupportedVers(");
		for (int i = 0; i < supportedVersions.Length; i++) {
			b.Append((i > 0) ? ", " : "");
            b.Append(ByteArrayHelper.HexDigits(supportedVersions[i], 4));
		}
		b.Append(")");
		return b.ToString();
	}
}

#endregion The VersionNegotiationPacket class

#region The InitialPacket class

/// <summary>
/// Initial packet: a long header with type bits 00 (0xc0), a varint-prefixed token and then a
/// protected payload.
/// </summary>
internal sealed class InitialPacket : LongHeaderPacket {
	private byte[] token = CryptoBase.EmptyBytes;

	public InitialPacket() {
		HeaderFlags = 0xc0;
	}

	public override int GetPacketType() {
		return 0;
	}

	public override void WriteTo(VarIntBuffer buffer, TlsHandshake keys) { // outbound constructor
		int start = buffer.GetPosition();
		base.WriteHeader(buffer);
		buffer.WriteBytesWithLength(token);
		// Outbound packets use the client Initial keys and inbound ones use the server Initial
		// keys, so this side acts as the client.
		WriteProtectedPayload(buffer, start, keys.GetInitialClientKeysRef());
		PayloadLength = buffer.GetPosition() - start;
	}

    public override void ReadFrom(VarIntBuffer buffer, TlsHandshake keys) { // inbound constructor
		int start = buffer.GetPosition();
		base.ReadHeader(buffer);
		long length = buffer.ReadVarInt();
		// The token length is checked against the remaining bytes before the cast, so an oversized
		// varint fails here instead of inside ReadBytes.
		if (length < 0 || length > buffer.Remaining())
			throw new CryptoException("Token length exceeds packet");
		token = buffer.ReadBytes((int) length);
		ReadProtectedPayload(buffer, start, keys.GetInitialServerKeys());
		PayloadLength = buffer.GetPosition() - start;
	}

    public void SetToken(byte[] value) {
		token = value;
	}

	public override string ToString() {
		System.Text.StringBuilder b = new System.Text.StringBuilder();
		b.Append("[INITIAL    ] ");
		AppendHeader(b);
		b.Append(", Token(" + HexEncoder.ToHexString(token) + ")");
		b.Append(", PkNum(" + PacketNumber.ToString() + ")");
		AppendFrames(b);
		return b.ToString();
	}
}

#endregion The InitialPacket class

#region The RetryPacket class

/// <summary>
/// Retry packet: after the long header comes an opaque token that fills the rest of the packet
/// except the final 16 bytes, which are the integrity tag. No frames or packet protection are
/// involved.
/// </summary>
internal sealed class RetryPacket : LongHeaderPacket {
	private byte[] integrityHeader = CryptoBase.EmptyBytes;
	private byte[] retryToken = CryptoBase.EmptyBytes;
	private byte[] integrityTag = CryptoBase.EmptyBytes;

	public RetryPacket() {
		HeaderFlags = 0xf0;
	}

	public byte[] GetIntegrityHeader() {
		return integrityHeader;
	}

	public byte[] GetRetryToken() {
		return retryToken;
	}

	public byte[] GetIntegrityTag() {
		return integrityTag;
	}

	public override void WriteTo(VarIntBuffer buffer, TlsHandshake keys) {
		WriteHeader(buffer);
		buffer.WriteBytes(retryToken);
		buffer.WriteBytes(integrityTag);
		PayloadLength = buffer.GetPosition();
	}

	public override void ReadFrom(VarIntBuffer buffer, TlsHandshake keys) {
		int start = buffer.GetPosition();
		ReadHeader(buffer); // first byte, packet type, version and connection ids
		// The token length is not encoded, so it is inferred as everything except the last 16
		// bytes.
		retryToken = buffer.ReadBytes(buffer.Remaining() - 16);
		// Covers the bytes from the first header byte through the end of the token, so the
		// integrity tag can later be checked against exactly these bytes.
		integrityHeader = buffer.BytesAt(start, buffer.GetPosition() - start); // everything up to and including the token
		integrityTag = buffer.ReadRest();
		PayloadLength = buffer.GetPosition() - start;
	}

	public override string ToString() {
		System.Text.StringBuilder b = new System.Text.StringBuilder();
		b.Append("[RETRY      ] ");
		AppendHeader(b);
		b.Append(", Token(" + HexEncoder.ToHexString(retryToken) + ")");
		return b.ToString();
	}
}

#endregion The RetryPacket class

#region The HandshakePacket class

/// <summary>
/// Handshake packet: a long header with type bits 10 (0xe0) and a payload protected with handshake
/// keys.
/// </summary>
internal sealed class HandshakePacket : LongHeaderPacket {
	public HandshakePacket() {
		HeaderFlags = 0xe0;
	}

	public override int GetPacketType() {
		return 1;
	}

	public override void WriteTo(VarIntBuffer buffer, TlsHandshake keys) { // outbound constructor
		int start = buffer.GetPosition();
		base.WriteHeader(buffer);
		WriteProtectedPayload(buffer, start, keys.GetHandshakeClientKeys());
		PayloadLength = buffer.GetPosition() - start;
	}

	public override void ReadFrom(VarIntBuffer buffer, TlsHandshake keys) { // inbound constructor
		int start = buffer.GetPosition();
		base.ReadHeader(buffer);

		// need to derive handshake keys
		try {
			// Handshake keys are derived on each inbound Handshake packet before decryption, so
			// the keys object must already hold what the derivation needs.
			keys.DeriveHandshakeKeys();
		} catch (Exception ex) {
			throw new CryptoException("Failed to compute handshake keys: " + CryptoException.ExceptionMessage(ex));
		}
		ReadProtectedPayload(buffer, start, keys.GetHandshakeServerKeys());
		PayloadLength = buffer.GetPosition() - start;
	}

	public override string ToString() {
		System.Text.StringBuilder b = new System.Text.StringBuilder();
		b.Append("[HANDSHAKE  ] ");
		AppendHeader(b);
		b.Append(", PkNum(" + PacketNumber.ToString() + ")");
		AppendFrames(b);
		return b.ToString();
	}
}

#endregion The HandshakePacket class

#region The ZeroRttPacket class

/// <summary>
/// 0-RTT packet: a long header with type bits 01 (0xd0) and a payload protected with 0-RTT keys.
/// </summary>
internal sealed class ZeroRttPacket : LongHeaderPacket {
	public ZeroRttPacket() {
		HeaderFlags = 0xd0;
	}

	public override int GetPacketType() {
		return 2;
	}

	public override void WriteTo(VarIntBuffer buffer, TlsHandshake keys) { // outbound constructor
		int start = buffer.GetPosition();
		base.WriteHeader(buffer);
		WriteProtectedPayload(buffer, start, keys.GetZeroRttKeys());
		PayloadLength = buffer.GetPosition() - start;
	}

	public override void ReadFrom(VarIntBuffer buffer, TlsHandshake keys) { // inbound constructor
		int start = buffer.GetPosition();
		base.ReadHeader(buffer);
		ReadProtectedPayload(buffer, start, keys.GetZeroRttKeysRef());
		PayloadLength = buffer.GetPosition() - start;
	}

	public override string ToString() {
		System.Text.StringBuilder b = new System.Text.StringBuilder();
		b.Append("[0-RTT      ] ");
		AppendHeader(b);
		b.Append(", PkNum(" + PacketNumber.ToString() + ")");
		AppendFrames(b);
		return b.ToString();
	}
}
#endregion The ZeroRttPacket class

#region The ShortHeaderPacket class

/// <summary>
/// 1-RTT packet: a short header with the flags byte, the destination connection id with no length
/// byte, and a payload that runs to the end.
/// </summary>
internal sealed class ShortHeaderPacket : QuicPacket {
	protected internal byte[] DestinationConnectionId = CryptoBase.EmptyBytes;

	public ShortHeaderPacket() {
		HeaderFlags = 0x40;
	}

	public override int GetPacketType() {
		return 2;
	}

	public void SetDestinationConnectionId(byte[] id) {
		this.DestinationConnectionId = id;
	}

	public override void WriteTo(VarIntBuffer buffer, TlsHandshake keys) { // outbound constructor
		int start = buffer.GetPosition();
		// The key phase goes into bit 0x4 of the flags. It is ORed in, so a 1 carried over from an
		// earlier write of the same object would stay set.
		HeaderFlags |= (keys.GetKeyPhase() << 2); // add KeyPhaseBit
		buffer.WriteUInt8(HeaderFlags);
		buffer.WriteBytes(DestinationConnectionId); // add dest id

		// need to do this before any encryption occurs
		try {
			// Application keys are derived before ReserveProtectedPayload because encryption and
			// header protection read them. A failure here is swallowed and the write continues.
			keys.DeriveApplicationKeys();
		} catch (Exception) {
		}

		ReserveProtectedPayload(buffer, start, keys.GetApplicationClientKeys());
		PayloadLength = buffer.GetPosition() - start;
	}

	public override void ReadFrom(VarIntBuffer buffer, TlsHandshake keys) { // inbound constructor
		int start = buffer.GetPosition();
		HeaderFlags = buffer.ReadByte() & 0xff;
		// The destination connection id is read as exactly 8 bytes, since the short header has no
		// length field.
		DestinationConnectionId = buffer.ReadBytes(8);
		// need to do this before any decryption occurs
		PacketProtection protection;
		try {
			keys.DeriveApplicationKeys();
		} catch (Exception ex) {
			throw new CryptoException("Failed to compute app keys: " + CryptoException.ExceptionMessage(ex));
		}
		protection = keys.GetApplicationServerKeys();
		// Taken before the packet number is read, so it covers the packet number, ciphertext and
		// tag, which matches the length that DecryptPayloadBody subtracts from. For example, 50
		// remaining with a 1-byte number leaves 33 ciphertext bytes.
		int remaining = buffer.Remaining();
		try {
			// Header protection is removed with the current server keys, because the key phase bit
			// that selects the payload keys is itself masked until this step.
			ReadPacketNumber(buffer, start, protection);
			if (keys.GetIsUpdatingKeys()) { // key update first 1-RTT packet
				// During a key update, once the update time has passed the update is ended and the
				// current keys are kept. Before that, packets numbered below the one that started
				// the update are decrypted with the previous keys.
				if (!(ArrayHelper.NowMillis() < keys.GetKeyUpdateTime())) {
					keys.EndKeyUpdate();
				} else {
					protection = (PacketNumber < keys.GetKeyUpdatePacketNumber()) ? keys.GetPreviousKeys() : protection;
				}
			} else if ((HeaderFlags & 0x4)>>2 != keys.GetKeyPhase()) {
				keys.RotateKeys();
                keys.StartKeyUpdate(PacketNumber, (HeaderFlags & 0x4) >> 2);
    				protection = keys.GetApplicationServerKeys();
            }
			DecryptPayloadBody(buffer, start, remaining, protection);
		} catch (Exception ex) {
			throw new CryptoException(ex);
		}
		PayloadLength = buffer.GetPosition() - start;
	}

	public override string ToString() {
		System.Text.StringBuilder b = new System.Text.StringBuilder();
		b.Append("[APP        ] ");
		b.Append("PkNum(" + PacketNumber.ToString() + ") ");
		b.Append("KeyPhaseBit(" + ((HeaderFlags & 0x4)>>2).ToString() + ")");
		AppendFrames(b);
		return b.ToString();
	}
}

#endregion The ShortHeaderPacket class

#region The QuicStream class

/// <summary>
/// Per-stream state. Application bytes wait in writeBuffer, leave as StreamFrames held in inFlight
/// by offset, and move to resendFrames when lost. Incoming data is reassembled in receiveBuffer,
/// and both stream and connection flow control limit how much can be buffered and sent.
/// </summary>
internal sealed class QuicStream : BaseCertificate {
	private long streamId;
	private int streamType;

	private bool closed;
	/// <summary>
	/// Bytes accepted by the most recent Write, which can be less than requested when Write throws.
	/// </summary>
	private int lastWriteCount;
	private bool hasWritten;
	private bool writeBlocked;

	private ByteChunkBuffer writeBuffer; // this is the write stuff that we have buffered
	private ObjectList resendFrames; // frames that were lost and must be sent again
	private System.Collections.Hashtable inFlight; // this is the stuff we've sent out but not acknowledged yet.

	/// <summary>
	/// Counts bytes accepted by Write minus bytes whose frames were acknowledged. It drops back to
	/// 0 on OnStopSending and feeds the 1 MiB buffering cap in GetAvailableWindow.
	/// </summary>
	private int bytesBuffered;
	/// <summary>
	/// The stream offset at which the next new frame's data will start. Only new data advances it,
	/// and resent frames keep their original offsets.
	/// </summary>
	private long sendOffset;
	private bool stopSending;
	private bool finishRequested;
	private SegmentedBuffer receiveBuffer;
	private bool receiveStopped;
	private bool receivedFin;
	private long resetErrorCode;

	private StreamFlowControl flowControl; // For check of space available
	private QuicConnection quicConnection;

	public QuicStream (QuicConnection connection, long id) {
		streamId = 0;
		streamType = 0;
		closed = false;
		lastWriteCount = 0;
		hasWritten = false;
		writeBlocked = false;
		writeBuffer = new ByteChunkBuffer();
		resendFrames = new ObjectList();
		inFlight = new System.Collections.Hashtable();

		bytesBuffered = 0;
		sendOffset = 0;
		stopSending = false;
		finishRequested = false;
		receiveBuffer = new SegmentedBuffer();
		receiveStopped = false;
		receivedFin = false;
		resetErrorCode = 0;
		flowControl = null;

		quicConnection = null;
		// setup the stream
		streamType = (int)(id & 0x03);
        // The low two bits of the id give streamType: 0 and 1 are bidirectional, and 2 and 3 are
        // unidirectional.
        streamId = id;
        quicConnection = connection;

        // The starting send limit comes from the peer's transport parameters. For bidirectional
        // streams it is BidiRemote when the type is 0 and GetCharsetName is true, or the type is 1
        // and GetCharsetName is false. Otherwise it is BidiLocal.
        TransportParameters parameters = connection.CurrentHandshake().GetPeerTransportParameters(); // default flow control
		long maxData = parameters.InitialMaxStreamDataUni;
		if (streamType == 0 || streamType == 1)
			maxData = ((streamType == 0 && connection.GetCharsetName()) || (streamType == 1 && !connection.GetCharsetName())) ? parameters.InitialMaxStreamDataBidiRemote : parameters.InitialMaxStreamDataBidiLocal;

		flowControl = new StreamFlowControl(connection, streamId, connection.GetThreadCulture(), connection.GetError(), maxData);
	}

	public int Write(byte[] buffer, int offset, int length, bool finish) {
		CheckWritable(); // sanity check
		// Accepts at most the current window. For example, writing 5000 bytes with a window of
		// 3000 appends 3000, adds 3000 to bytesBuffered and then throws, and GetLastWriteCount
		// returns 3000.
		lastWriteCount = (int)System.Math.Min((long)length, GetAvailableWindow());
		if (lastWriteCount > 0)
			writeBuffer.Append(buffer, offset, lastWriteCount);
		bytesBuffered += lastWriteCount;
		if (lastWriteCount < length) {
			// writeBlocked is set only when the connection timeout is zero, and OnFrameAcked later
			// clears it and signals the connection through StreamCreated.
			writeBlocked = ((ExpectSession)quicConnection).GetTimeoutSeconds() == 0;
			throw new CryptoException(135, "Operation would block.");
		}
		// These are reached only on a full write, so a partially accepted write does not record
		// the finish request.
		hasWritten = true;
		finishRequested = finish;
		return lastWriteCount;
	}

	public byte[] ReceiveStreamFrame(StreamFrame frame) {
		hasWritten = true;
		receivedFin |= frame.IsFinished();
        long offset = (frame.HasOffset()) ? frame.Offset : 0;
        // A missing offset bit means offset 0. WriteAt's result is -1 for data already held, 0 for
        // data at the expected position and 1 for data ahead of it. Each case still returns the
        // buffer's current content.
        int result = receiveBuffer.WriteAt(offset, frame.Data);
        switch (result) {
			case -1:
            quicConnection.DebugLog("Duplicated Stream Frame received: stream id: " + frame.StreamId.ToString() + ", offset: " + offset.ToString() + ", expected offset: " + receiveBuffer.GetLength().ToString());
            break;
			case 0:
				break;
			case 1:
            quicConnection.DebugLog("Out of order Stream Frame received: stream id: " + frame.StreamId.ToString() + ", offset: " + offset.ToString() + ", expected offset: " + receiveBuffer.GetLength().ToString());
            break;
			default:
            quicConnection.DebugLog("Programming Error: Received unknown State in Stream queueing"); // should never get here
            break;
		}

		return receiveBuffer.GetContent();
	}
		
	public void OnStopSending(StopSendingFrame frame) {
		// Replaces the buffer instead of draining it and forgets resend and in-flight frames, so
		// nothing already queued is sent again after the peer's stop request.
		writeBuffer = new ByteChunkBuffer(); // empty the write buffer
		resendFrames.Clear();
		inFlight.Clear();
		bytesBuffered = 0;
		stopSending = true;
	}

	public void OnResetStream(ResetStreamFrame2 frame) {
		receiveBuffer.Reset();
		receiveStopped = true;
	}

	/// <summary>
	/// Only sets flags and the error code. The reset itself goes out through GetPendingFrames,
	/// which builds a reset frame when resetErrorCode is non-zero.
	/// </summary>
	public void Reset(long errorCode) {
		receiveStopped = true;
		stopSending = true;
		closed = true;
		resetErrorCode = errorCode;
	}

	public StreamFrame CreateStreamFrame(int maxLength) {
		if (IsClosed() || !HasPendingData())
			return null; // no data to send

		// The requested size is clamped to the stream send window, so a frame never exceeds what
		// stream flow control allows.
		if (maxLength > flowControl.GetAvailableSendWindow())
			maxLength = (int)flowControl.GetAvailableSendWindow();

		StreamFrame frame = null;
		// see if we choose to resend anything currently in flight
		// this code will currently always take any packet that fits, best would be to take closest fit
		if (resendFrames.Count > 0) {
			for (int i = 0; i < resendFrames.Count; i++) {
				StreamFrame candidate = (StreamFrame)resendFrames[i];
				if (maxLength >= candidate.Data.Length) {
					resendFrames.RemoveAt(i);
					frame = candidate;
					break;
				}
			}
		}

		// else look to see if we have data to send
		if (frame == null && writeBuffer.GetAvailable() > 0) {

			// New data starts at sendOffset. The constructor sets the offset and length bits
			// because both values are non-negative, and sendOffset advances by the bytes taken.
			byte[] data = writeBuffer.ReadBytes(maxLength);
			frame = new StreamFrame(streamId, sendOffset, data.Length, data, false);
			sendOffset += data.Length;
		}

		if (frame != null) {
			// Both resent and new frames are charged to flow control and stored in inFlight keyed
			// by their offset, which matches the removals in OnFrameAcked and OnFrameLost.
			flowControl.OnBytesSent(frame.Data.Length);
			ThreadWaiter.Store(inFlight, frame.Offset, frame);
        }

		// FIN is set only on the frame that ends at sendOffset once everything is drained. For
		// example, with sendOffset at 1000 and 300 bytes left, the frame at 1000 moves sendOffset
		// to 1300 and, as 1000 + 300 = 1300, carries FIN. A resent earlier frame does not.
		if (frame != null && finishRequested && writeBuffer.GetAvailable() == 0 && frame.Offset + frame.Data.Length == sendOffset)
			frame.SetFinished(true);

		return frame;
	}

	public bool HasPendingData() {
		return writeBuffer.GetAvailable() > 0 || resendFrames.Count > 0;
	}

	public int GetBufferedLength() {
		// Counts unsent bytes plus lost bytes awaiting resend. Bytes in flight are not included.
		int total = writeBuffer.GetAvailable();
		if (resendFrames.Count > 0) {
			for (int i = 0; i < resendFrames.Count; i++) {
				StreamFrame frame = (StreamFrame)resendFrames[i];
				total += frame.Data.Length;
			}
		}
		return total;
	}

	public ObjectList GetPendingFrames() {
		// Used when creating packets to send inform peer that they can send data to us
		ObjectList frames = new ObjectList();
		// A non-zero resetErrorCode turns the closing frame into a reset at sendOffset. Otherwise
		// an empty STREAM frame with FIN at sendOffset is built.
		if (ShouldSendFin()) {
			if (resetErrorCode == 0) {
				frames.Add(new StreamFrame(streamId, sendOffset, 0, CryptoBase.EmptyBytes, true));
			} else {
				frames.Add(new ResetStreamFrame2(streamId, resetErrorCode, sendOffset));
			}

		}

		if (ShouldSendStopSending())
			frames.Add(new StopSendingFrame(streamId, resetErrorCode));

		return frames;
	}

	public void OnFrameAcked(StreamFrame frame) {
		// Removing by offset depends on the frame keeping the offset it was stored under, which
		// holds because resent frames are reused unchanged.
		inFlight.Remove(frame.Offset);
		bytesBuffered -= frame.Data.Length;
		if (writeBlocked) {
			writeBlocked = false;
			quicConnection.StreamCreated(streamId);
		}
	}

	public void OnFrameLost(StreamFrame frame) {
		inFlight.Remove(frame.Offset);
		resendFrames.Add(frame);
		// The negative count gives the lost bytes back to the stream send window so they can be
		// charged again when resent.
		flowControl.OnBytesSent(-1 * frame.Data.Length);
	}

    public StreamFlowControl GetFlowController() {
        return flowControl;
    }

    private bool ShouldSendFin() { // should I respond to FinMessage?
        // No closing frame is offered while finish was requested and data is still buffered.
        // Unidirectional streams are closed only by the side GetCharsetName selects for that type.
        if (finishRequested && writeBuffer.GetAvailable() > 0)
			return false;
		else if (streamType == 0 || streamType == 1)
			return true;
		else if (streamType == 2) // Client - Uni
			return quicConnection.GetCharsetName();
		else if (streamType == 3) // Server - Uni
			return !quicConnection.GetCharsetName();

		return false;
	}

	/// <summary>
	/// Bidirectional streams always qualify. For unidirectional streams the answer is the opposite
	/// of ShouldSendFin, so only the receiving side asks the sender to stop.
	/// </summary>
	private bool ShouldSendStopSending() { // should I respond to a RST?
		if (streamType == 0 || streamType == 1) // 0 = Client - Bi, 1 = Server - Bi
			return true;
		else if (streamType == 2) // 2 = Client Uni
			return !quicConnection.GetCharsetName();
		else if (streamType == 3) // Server - Uni
			return quicConnection.GetCharsetName();

		return false;
	}

	/// <summary>
	/// Closed and stop-sending streams reject writes with code 0x3eb, and unidirectional streams
	/// reject writes from the side that GetCharsetName marks as not owning them.
	/// </summary>
	private void CheckWritable() { // sanity checks
		if (closed) // closed
			throw new CryptoException(0x3eb, "Cannot write to a closed stream");

		if (stopSending) // StopWriting
			throw new CryptoException(0x3eb, "Cannot write to a stop sending stream");

		switch (streamType) {
			case 0: // Client-Initiated, Bidirectional
				break;
			case 1: // Server-Initiated, Birectional
				break;
			case 2: // Client-Initiated, Undirectional
				if (!quicConnection.GetCharsetName()) // is not client?
					throw new CryptoException(0x3eb, "Server cannot write to a Client-Initiated Unidirectional Stream");
				break;
			case 3: // Server - Initiated, Unidirectional
				if (quicConnection.GetCharsetName())
					throw new CryptoException(0x3eb, "Client cannot write to a Server-Initiated Unidirectional Stream");
				break;
		}
	}

	/// <summary>
	/// Takes the smaller of the stream and connection windows, subtracts queued bytes and caps the
	/// result by the 1 MiB buffer room. For example, stream 10000, connection 6000, pending 1000
	/// and bytesBuffered 1048000 give room 576, so 6000 - 1000 = 5000 is capped at 576.
	/// </summary>
	public long GetAvailableWindow() {
		// figure out how much data we can write
        long streamWindow = flowControl.GetAvailableSendWindow(); // Stream flow control
        int pending = GetBufferedLength(); // Stream pending data
        int room = 1048576 - bytesBuffered; // Stream window size
        long available = quicConnection.SendableBytes(); // Connection flow control
        available = System.Math.Min(streamWindow, available); // not greater than stream flow flow control
        available -= pending; // not counting anything size in queue even if not sent
        available = System.Math.Min(available, room); // not greater than our buffering limit
        return System.Math.Max(available, 0); // not less than 0
	}

	// Returns channel for this connection
	public long GetStreamId() {
		return streamId;
	}

	public int GetStreamType() {
		return streamType;
	}

	public int GetLastWriteCount() {
		return lastWriteCount;
	}

	public bool IsClosed() { // Is it Done?
		return closed;
	}

	/// <summary>
	/// True only when the connection allows sending and at least one byte of window remains.
	/// </summary>
	public bool CanSend() {
		if (!quicConnection.SendEnabled()) // Connection must have data to send
			return false;

		return GetAvailableWindow() > 0; // Stream must have data to send
	}

	public bool HasWrittenData() {
		return hasWritten;
	}

	public bool HasInFlightData() {
		// Based on bytesBuffered, so data written but not yet sent also counts.
		return bytesBuffered > 0;
	}

	public bool ReceivedFinal() {
		return receivedFin;
	}

	/// <summary>
	/// Leaves flowControl and quicConnection null, and only the two-argument constructor sets them,
	/// so methods that touch flow control or the connection need an instance built that way.
	/// </summary>
	public QuicStream() : base() {
		streamId = 0;
		streamType = 0;
		closed = false;
		lastWriteCount = 0;
		hasWritten = false;
		writeBlocked = false;
		writeBuffer = new ByteChunkBuffer();
		resendFrames = new ObjectList();
		inFlight = new System.Collections.Hashtable();

		bytesBuffered = 0;
		sendOffset = 0;
		stopSending = false;
		finishRequested = false;
		receiveBuffer = new SegmentedBuffer();
		receiveStopped = false;
		receivedFin = false;
		resetErrorCode = 0;
		flowControl = null;

		quicConnection = null;
	}
}
#endregion The QuicStream class

}
