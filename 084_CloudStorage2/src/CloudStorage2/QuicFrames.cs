/*
 * Models frames as a base Frame with virtual Read, Write, GetSize and IsAckEliciting, plus one
 * subclass per frame type, following the QUIC frame layout. ParseFrames reads a one-byte tag, lets
 * Create map it to a subclass and stamp FrameType, then calls Read to consume that frame's body.
 * It repeats until the buffer is empty. Read always assumes the tag has already been consumed,
 * while each subclass's Write emits the tag itself. Integers go through PacketBuffer2's
 * variable-length encoding, and byte fields are either length-prefixed or fixed size.
 */
using System;

namespace CloudStorage2
{
    /// <summary>
    /// FrameType defaults to -1 and is set by each subclass constructor. Create overwrites it with
    /// the tag actually read.
    /// </summary>
    internal class Frame {
        public int GetFrameType()
        {
            return FrameType;
        }

        /// <summary>
        /// Ack-eliciting unless overridden. PaddingFrame2, AckFrame2 and ConnectionCloseFrame2
        /// return false.
        /// </summary>
        public virtual bool IsAckEliciting() { return true; }

        /// <summary>
        /// The base Read consumes nothing, so a frame created for an unknown tag reads no body.
        /// </summary>
        public virtual void Read(PacketBuffer2 buffer) { }

        public virtual void Write(PacketBuffer2 buffer) { }

        /// <summary>
        /// Serializes the frame into a scratch buffer and returns its length. Subclass Writes
        /// include the tag byte, so that byte is counted. The cost is a full encode on every call.
        /// </summary>
        public virtual int GetSize()
        {
            PacketBuffer2 buf = new PacketBuffer2();
            Write(buf);
            return buf.GetLength();
        }

        /// <summary>
        /// Several tags share one class. 2 and 3 both give AckFrame2, 8 to 15 give StreamFrame2,
        /// 18/19 give MaxStreamsFrame2, 22/23 give StreamsBlockedFrame2, and 28/29 give
        /// ConnectionCloseFrame2. Any other tag falls back to the base Frame.
        /// </summary>
        public static Frame Create(int ft)
        {
            Frame fp = null;

            switch (ft)
            {
                case 0:
                    fp = new PaddingFrame2();
                    break;
                case 1:
                    fp = new QuicPingFrame();
                    break;
                case 2:
                    fp = new AckFrame2();
                    break;
                case 3:
                    fp = new AckFrame2();
                    break;
                case 4:
                    fp = new QuicResetStreamFrame();
                    break;
                case 5:
                    fp = new StopSendingFrame2();
                    break;
                case 6:
                    fp = new CryptoFrame2();
                    break;
                case 7:
                    fp = new NewTokenFrame2();
                    break;
                case 8: case 9: case 10: case 11: case 12: case 13: case 14: case 15:
                    fp = new StreamFrame2();
                    break;
                case 16:
                    fp = new MaxDataFrame2();
                    break;
                case 17:
                    fp = new MaxStreamDataFrame2();
                    break;
                case 18: case 19:
                    fp = new MaxStreamsFrame2();
                    break;
                case 20:
                    fp = new DataBlockedFrame2();
                    break;
                case 21:
                    fp = new StreamDataBlockedFrame2();
                    break;
                case 22: case 23:
                    fp = new StreamsBlockedFrame2();
                    break;
                case 24:
                    fp = new NewConnectionIdFrame2();
                    break;
                case 25:
                    fp = new RetireConnectionIdFrame2();
                    break;
                case 26:
                    fp = new PathChallengeFrame2();
                    break;
                case 27:
                    fp = new PathResponseFrame2();
                    break;
                case 29:
                    fp = new ConnectionCloseFrame2(29);
                    break;
                case 28:
                    fp = new ConnectionCloseFrame2(28);
                    break;
                case 30:
                    fp = new HandshakeDoneFrame2();
                    break;
                default:
                    fp = new Frame();
                    break;
            }

            // Overwriting FrameType with the received tag matters. AckFrame2.Read checks it for
            // 0x03, StreamFrame2 reads its flag bits from it, and ConnectionCloseFrame2.Read
            // checks it for 0x1c.
            fp.FrameType = ft;
            return fp;
        }

        /// <summary>
        /// Frames come back in wire order. After an unknown tag, the base Frame reads nothing, so
        /// the next byte is taken as the next tag.
        /// </summary>
        public static ObjectList2 ParseFrames(byte[] bytes)
        {
            ObjectList2 frames = new ObjectList2();
            PacketBuffer2 bb = new PacketBuffer2(bytes);
            while (bb.Remaining() > 0)
            {
                int tag = bb.ReadByte();
                Frame frame = Frame.Create(tag);
                frame.Read(bb);
                frames.Add(frame);
            }
            return frames;
        }
        protected internal int FrameType = -1;
    }

    internal sealed class PaddingFrame2 : Frame {
        /// <summary>
        /// After Read, this counts the zero bytes that follow the tag. On Write, it is the total
        /// number of zero bytes emitted, the first of which serves as the tag.
        /// </summary>
        public int PaddingLength;
        public PaddingFrame2() { this.PaddingLength = 1; this.FrameType = 0x00; }
        public PaddingFrame2(int num) { this.PaddingLength = num; this.FrameType = 0x00; }

        public override bool IsAckEliciting()
        {
            return false;
        }

        /// <summary>
        /// Consumes the whole run of zero bytes, so consecutive padding becomes one frame. For
        /// example, bytes 00 00 00 01 read as PADDING with length 2, then a PING.
        /// </summary>
        public override void Read(PacketBuffer2 buffer)
        {
            int pos = buffer.GetPosition();
            int zeroIndex = pos;
            while (zeroIndex < buffer.GetLength() &&
                    buffer.GetByte(zeroIndex) == 0x0)
                zeroIndex++;
            buffer.SetPosition(zeroIndex);
            this.PaddingLength = zeroIndex - pos;
        }

        public override void Write(PacketBuffer2 buffer)
        {
            // A new byte array is already zero-filled, so writing it emits PaddingLength zero
            // bytes.
            byte[] zeros = new byte[this.PaddingLength];
            for (int i = 0; i < zeros.Length; i++) zeros[i] = 0x00;
            buffer.WriteBytes(zeros);
        }

        public override string ToString()
        {
            return "PADDING: (" + PaddingLength + ")";
        }
    }

    internal sealed class QuicPingFrame : Frame {
        public QuicPingFrame() { this.FrameType = 0x01; }

        public override void Write(PacketBuffer2 buffer)
        {
            buffer.WriteByteValue(0x01);
        }

        public override string ToString()
        {
            return "PING:";
        }
    }

    /// <summary>
    /// AckRanges holds [low, high] pairs, with the largest range first and later pairs descending.
    /// </summary>
    internal sealed class AckFrame2 : Frame {
        public int AckDelay;  // Ack Delay (62)
        public long[] AckRanges;  // Ack Ranges
        public AckFrame2() { FrameType = 0x02; }

        public override bool IsAckEliciting()
        {
            return false;
        }

        /// <summary>
        /// Decodes the first range from the largest number, then walks downward, where each gap and
        /// length are one less than the real distances. For example, largest 100, first range 5,
        /// gap 3 and length 2 give [95,100] then [88,90], since 95-3-2 = 90 and 90-2 = 88.
        /// </summary>
        public override void Read(PacketBuffer2 buffer)
        {
            long largestAckedPacketNum = buffer.ReadVarInt();
            AckDelay = (int)buffer.ReadVarInt();
            long rangeCount = buffer.ReadVarInt();
            // Every additional range carries a gap and a length of at least one byte each.
            if (rangeCount < 0 || rangeCount > buffer.Remaining() / 2)
                throw new CodecException(-1, "Invalid ACK range count: " + rangeCount);
            int numOfRanges = (int)rangeCount;
            int firstAckedRange = (int)buffer.ReadVarInt();

            // One pair for the first range plus one per additional range.
            AckRanges = new long[2 + numOfRanges * 2];
            long previousPacket = largestAckedPacketNum - firstAckedRange;
            AckRanges[0] = previousPacket;
            AckRanges[1] = largestAckedPacketNum;
            for (int i = 1; i <= numOfRanges; i++)
            {
                int gap = (int)buffer.ReadVarInt();
                int ackRangeLength = (int)buffer.ReadVarInt();
                long largestPkt = previousPacket - gap - 2;
                long smallestPkt = largestPkt - ackRangeLength;
                AckRanges[i * 2] = smallestPkt;
                AckRanges[i * 2 + 1] = largestPkt;
                previousPacket = smallestPkt;
            }
            // Type 0x03 carries three ECN counts, which are read only to advance the buffer and
            // then discarded.
            if (this.FrameType == 0x03)
            {
                buffer.ReadVarInt();  // ECT0 Count
                buffer.ReadVarInt();  // ECT1 Count
                buffer.ReadVarInt();  // ECN-CE Count
            }
        }

        /// <summary>
        /// Writes tag 0x02 whatever FrameType holds, so ECN counts are never sent. AckRanges must
        /// hold at least one pair for index 1 to exist. Encoding reverses Read. For example,
        /// [95,100,88,90] gives largest 100, count 1, first range 5, gap 95-90-2 = 3 and length 2.
        /// </summary>
        public override void Write(PacketBuffer2 buffer)
        {
            buffer.WriteByteValue(0x02);
            buffer.WriteVarInt(AckRanges[1]);
            buffer.WriteVarInt(AckDelay);
            buffer.WriteVarInt(AckRanges.Length / 2 - 1);
            buffer.WriteVarInt((int)(AckRanges[1] - AckRanges[0]));
            for (int i = 2; i < AckRanges.Length; i += 2)
            {
                long gap = AckRanges[i - 2] - AckRanges[i + 1] - 2;
                long ackLen = AckRanges[i + 1] - AckRanges[i];
                buffer.WriteVarInt(gap);
                buffer.WriteVarInt(ackLen);
            }
        }

        public override string ToString()
        {
            string ranges = "";
            if (AckRanges.Length != 0){
                for (int i = 0; i < AckRanges.Length; i += 2)
                {
                    ranges = ranges + "[" + AckRanges[i] + "," + AckRanges[i + 1] + "] ";
                }
            }
            return "ACK: (" +
                    "AckDelay: " + AckDelay + ", " +
                    "AckRangeCount:" + AckRanges.Length / 2 + ", " +
                    "AckRanges:" + ranges + ")";
        }

        /// <summary>
        /// Estimates the encoded size of the ranges in vs with delay vs2. It reserves 8 bytes for
        /// the range-count field, and the first range always counts. Each further pair adds its gap
        /// and length varint sizes. The pair that brings the running total to 1200 or more is not
        /// counted, and the scan stops there. The result is the number of pairs to keep.
        /// </summary>
        public static int CountRangesThatFit(long[] vs, long vs2)
        {
            int    length  =
                1 +  // FrameTag
                PacketBuffer2.GetVarIntLength(vs[1]) +  // Largest Packet Number
                PacketBuffer2.GetVarIntLength(vs2) +  // Ack Delay
                8 +  // First Ack Range
                PacketBuffer2.GetVarIntLength((int)(vs[1] - vs[0]));  // First Ack Range Value

            int ret = 1;
            for (int i = 2; i < vs.Length; i += 2)
            {
                long gap = vs[i - 2] - vs[i + 1] - 2;
                long ackLen = vs[i + 1] - vs[i];
                length += PacketBuffer2.GetVarIntLength(gap);
                length += PacketBuffer2.GetVarIntLength(ackLen);
                if (length >= 1200)
                {
                    break;
                }
                ret++;
            }
            return ret;
        }

        public long GetLargestAcked()
        {
            return AckRanges[1];
        }

        /// <summary>
        /// Converts milliseconds to microseconds and divides by 2^exponent, with truncating integer
        /// division. DecodeAckDelay reverses it. For example, 16 ms with exponent 3 gives 2000, and
        /// decoding 2000 gives 16. But 1 ms with exponent 3 encodes to 125 and decodes back to 0.
        /// </summary>
        public static long EncodeAckDelay(long time, int exponent)
        {
            return time * 1000 / (1 << exponent);
        }

        public static long DecodeAckDelay(long time, int exponent)
        {
            return time * (1 << exponent) / 1000;
        }

        /// <summary>
        /// Scans pairs in order and stops as soon as the number is above the current range's high
        /// end. This early stop is correct only because the ranges are stored in descending order.
        /// </summary>
        public bool ContainsPacket(long packetNumber)
        {
            for (int i = 0; i < AckRanges.Length; i += 2)
            {
                long beginIndex = AckRanges[i];
                long endIndex = AckRanges[i + 1];

                if (packetNumber >= beginIndex && packetNumber <= endIndex)
                    return true;

                if (packetNumber > endIndex)    // for Optimition
                    return false;
            }
            return false;
        }
    }

    internal sealed class QuicResetStreamFrame : Frame {
        public long StreamId;  // Stream ID (i)
        public long AppErrorCode;  // Application Protocol Error Code (i)
        public long FinalSize;  // Final Size (i)
        public QuicResetStreamFrame() { this.FrameType = 0x04; }

        /// <summary>
        /// Field order here matches the wire order used by Read and Write: stream id, error code,
        /// final size.
        /// </summary>
        public QuicResetStreamFrame(long id, long ec, long fs){
            this.FrameType = 0x04;
            this.StreamId = id;
            AppErrorCode = ec;
            FinalSize = fs;
        }

        public override void Read(PacketBuffer2 buffer)
        {
            this.StreamId = buffer.ReadVarInt();
            AppErrorCode = buffer.ReadVarInt();
            FinalSize = buffer.ReadVarInt();
        }

        public override void Write(PacketBuffer2 buffer)
        {
            buffer.WriteByteValue(0x04);
            buffer.WriteVarInt(this.StreamId);
            buffer.WriteVarInt(AppErrorCode);
            buffer.WriteVarInt(FinalSize);
        }

        public override string ToString()
        {
            return "RESET_STREAM: " + 
                     "(StreamId: " + StreamId + ", " +
                     "AppErrorCode: " + AppErrorCode + ", " + 
                     "FinalSize: " + FinalSize + ")";
        }
    }

    internal sealed class StopSendingFrame2 : Frame
    {
        public long StreamId;  // Stream ID (i)
        public long AppErrorCode;  // Application Protocol Error Code (i);
        public StopSendingFrame2(){ this.FrameType = 0x05; }

        public StopSendingFrame2(long id, long ec){
            this.FrameType = 0x05;
            StreamId = id;
            AppErrorCode = ec;
        }

        public override void Read(PacketBuffer2 buffer)
        {
            StreamId = buffer.ReadVarInt();
            AppErrorCode = buffer.ReadVarInt();
        }

        public override void Write(PacketBuffer2 buffer)
        {
            buffer.WriteByteValue(0x05);
            buffer.WriteVarInt(StreamId);
            buffer.WriteVarInt(AppErrorCode);
        }

        public override string ToString()
        {
            return "STOP_SENDING: " +
                     "(StreamId: " + StreamId + ", " +
                     "AppErrorCode: " + AppErrorCode + ")";
        }
    }

    internal sealed class CryptoFrame2 : Frame
    {
        public long Offset;
        public byte[] Data;
        public CryptoFrame2() { this.FrameType = 0x06; }
        public CryptoFrame2(long offset, byte[] message)
        {
            this.FrameType = 0x06;
            Offset = offset;
            Data = message;
        }

        /// <summary>
        /// The length is read as a varint and cast to int before the bytes are read.
        /// </summary>
        public override void Read(PacketBuffer2 buffer)
        {
            Offset = buffer.ReadVarInt();
            long length = buffer.ReadVarInt();
            Data = buffer.ReadBytes((int)length);
        }

        public override void Write(PacketBuffer2 buffer)
        {
            buffer.WriteByteValue(0x06);
            buffer.WriteVarInt(Offset);
            // Write emits a length prefix for Data, which is the layout Read expects after the
            // offset.
            buffer.WriteLengthPrefixedBytes(Data);
        }

        public override string ToString()
        {
            return "CRYPTO: (" +
                     "Offset: " + Offset + ", " +
                     "Length: " + Data.Length + ")";
        }
    }

    internal sealed class NewTokenFrame2 : Frame
    {
        public byte[] Token;  // Token (..)
        public NewTokenFrame2() { this.FrameType = 0x07; }

        public override void Read(PacketBuffer2 buffer)
        {
            int tlen = (int)buffer.ReadVarInt();
            Token = buffer.ReadBytes(tlen);
        }

        public override void Write(PacketBuffer2 buffer)
        {
            buffer.WriteByteValue(0x07);
            buffer.WriteLengthPrefixedBytes(Token);
        }

        public override string ToString()
        {
            return "NEW_TOKEN: (" +
                     "TokenLen: " + Token.Length + ", " +
                     "Token: " + PacketHelpers.ToHexString(Token) + ")";
        }
    }

    /// <summary>
    /// The low three bits of FrameType are flags. 0x04 means an offset is present, 0x02 means a
    /// length is present, and 0x01 means FIN.
    /// </summary>
    internal sealed class StreamFrame2 : Frame
    {
        public long StreamId;  // Stream ID(i)
        public long Offset;  // Offset(i)
        public int DataLength;  // Length(i)
        public byte[] Data;  // stream data(...)
        public StreamFrame2() { FrameType = 0x08; }
        /// <summary>
        /// A negative offset or length leaves its flag clear. For example, offset 0, length 10 and
        /// fin true give type 0x0F, while offset -1, length -1 and no fin give 0x08.
        /// </summary>
        public StreamFrame2(long streamId, long offset, int length, byte[] dt, bool fin)
        {
            StreamId = streamId;
            this.FrameType = 0x08;
            if (offset >= 0)
                this.FrameType |= 0x04;
            if (length >= 0)
                this.FrameType |= 0x02;
            if (fin)
                this.FrameType |= 0x01;

            Offset = offset;
            DataLength = length;
            Data = dt;
        }

        public bool HasOffset()
        {
            return (this.FrameType & 0x04) > 0;
        }

        public bool HasLength()
        {
            return (this.FrameType & 0x02) > 0;
        }

        /// <summary>
        /// Hides the base GetFrameType and returns whether the FIN bit 0x01 is set, not the type
        /// number. ToString relies on this.
        /// </summary>
        public new bool GetFrameType()
        {
            return (this.FrameType & 0x01) > 0;
        }

        public void SetFinished(bool fin)
        {
            if (fin)
            {
                this.FrameType |= 0x01;
            }
            else
            {
                // Masking with 0xfe clears only the FIN bit and keeps the offset and length flags,
                // since stream types stay within 0x08 to 0x0F.
                this.FrameType &= 0xfe;
            }
        }

        /// <summary>
        /// A missing offset reads as 0. A missing length becomes -1, and then the data runs to the
        /// end of the packet, read through a cast to PacketBuffer.
        /// </summary>
        public override void Read(PacketBuffer2 buffer)
        {
            StreamId = buffer.ReadVarInt();
            Offset = HasOffset() ? buffer.ReadVarInt() : 0;
            this.DataLength = HasLength() ? (int)buffer.ReadVarInt() : -1;
            if (DataLength >= 0)
                Data = buffer.ReadBytes(DataLength);
            else
                Data = ((PacketBuffer)buffer).ReadRemaining();
        }

        /// <summary>
        /// The tag carries the flags as they stand. The offset and length fields are written on the
        /// same non-negative tests the constructor used to set the 0x04 and 0x02 bits.
        /// </summary>
        public override void Write(PacketBuffer2 buffer)
        {
            buffer.WriteByteValue(this.FrameType);
            buffer.WriteVarInt(StreamId);
            if (Offset >= 0)
                buffer.WriteVarInt(Offset);
            if (DataLength >= 0)
                buffer.WriteVarInt(DataLength);
            buffer.WriteBytes(Data);
        }

        public override string ToString()
        {
            return "STREAM: (" +
                     "StreamID: " + StreamId +
                     (StreamId + Offset >= 0 ? ", Offset: " + Offset : "" ) + ", " +
                     "Length: " + Data.Length +
                     (GetFrameType() ? ", Finished" : "") + ")";
        }
    }

    internal sealed class MaxDataFrame2 : Frame
    {
        public long MaxData;
        public MaxDataFrame2() { this.FrameType = 0x10; }

        public MaxDataFrame2(long maximumData) { this.FrameType = 0x10; this.MaxData = maximumData; }

        public override void Read(PacketBuffer2 buffer)
        {
            this.MaxData = buffer.ReadVarInt();
        }

        public override void Write(PacketBuffer2 buffer)
        {
            buffer.WriteByteValue(0x10);
            buffer.WriteVarInt(this.MaxData);
        }

        public override string ToString()
        {
            return "MAX_DATA: (" +
                     "MaxData: " + this.MaxData + ")";
        }
    }

    internal sealed class MaxStreamDataFrame2 : Frame
    {
        public long StreamId;   // Stream ID (i)
        public long MaxStreamData;   // Stream Data (i)
        public MaxStreamDataFrame2() { this.FrameType = 0x11; }
        public MaxStreamDataFrame2(long streamId, long streamData) 
        { 
            this.FrameType = 0x11;
            StreamId = streamId;
            MaxStreamData = streamData;
        }

        public override void Read(PacketBuffer2 buffer)
        {
            StreamId = buffer.ReadVarInt();
            MaxStreamData = buffer.ReadVarInt();
        }

        public override void Write(PacketBuffer2 buffer)
        {
            buffer.WriteByteValue(0x11);
            buffer.WriteVarInt(StreamId);
            buffer.WriteVarInt(MaxStreamData);
        }

        public override string ToString()
        {
            return "MAX_STREAM_DATA: (" +
                     "StreamID: " + StreamId + ", " +
                     "MaxStreamData: " + MaxStreamData + ")";
        }
    }

    internal sealed class MaxStreamsFrame2 : Frame
    {
        public long MaxStreams;  // Max Streams (i)
        /// <summary>
        /// Create replaces the default 0x12 with 18 or 19, and Write echoes FrameType, so the
        /// received variant is kept when the frame is written back.
        /// </summary>
        public MaxStreamsFrame2() { this.FrameType = 0x12; }
        public override void Read(PacketBuffer2 buffer)
        {
            MaxStreams = buffer.ReadVarInt();
        }
        public override void Write(PacketBuffer2 buffer)
        {
            buffer.WriteByteValue(this.FrameType);
            buffer.WriteVarInt(MaxStreams);
        }
        public override string ToString()
        {
            return "MAX_STREAMS: (" +
                     "MaxStreams: " + MaxStreams + ")";
        }
    }

    internal sealed class DataBlockedFrame2 : Frame
    {
        public long MaximumData;  // MAX_DATA (62)
        public DataBlockedFrame2() { this.FrameType = 0x14; }

        public DataBlockedFrame2(long max_data) 
        { 
            this.FrameType = 0x14;
            this.MaximumData = max_data;
        }

        public override void Read(PacketBuffer2 buffer)
        {
            this.MaximumData = buffer.ReadVarInt();
        }

        public override void Write(PacketBuffer2 buffer)
        {
            buffer.WriteByteValue(0x14);
            buffer.WriteVarInt(this.MaximumData);
        }

        public override string ToString()
        {
            return "DATA_BLOCKED: (Maximum Data: " + this.MaximumData + ")";
        }
    }

    internal sealed class StreamDataBlockedFrame2 : Frame
    {
        public long StreamId;   // Stream ID (i)
        public long MaxStreamData;   // Stream Data (i)
        public StreamDataBlockedFrame2() { this.FrameType = 0x15; }

        public StreamDataBlockedFrame2(long streamId, long maxstreamData) 
        { 
            this.FrameType = 0x15;
            StreamId = streamId;
            MaxStreamData = maxstreamData;
        }

        public override void Read(PacketBuffer2 buffer)
        {
            StreamId = buffer.ReadVarInt();
            MaxStreamData = buffer.ReadVarInt();
        }

        public override void Write(PacketBuffer2 buffer)
        {
            buffer.WriteByteValue(0x15);
            buffer.WriteVarInt(StreamId);
            buffer.WriteVarInt(MaxStreamData);
        }

        public override string ToString()
        {
            return "STREAM_DATA_BLOCKED: (" +
                     "StreamID: " + StreamId + ", " +
                     "MaxStreamData: " + MaxStreamData + ")";
        }
    }

    internal sealed class StreamsBlockedFrame2 : Frame
    {
        public long MaxStreams;  // Max Streams (i)
        /// <summary>
        /// Create may set 0x16 or 0x17. Write echoes FrameType, and ToString reports Bidirectional
        /// only for 0x16.
        /// </summary>
        public StreamsBlockedFrame2() { this.FrameType = 0x16; }

        public override void Read(PacketBuffer2 buffer)
        {
            MaxStreams = buffer.ReadVarInt();
        }

        public override void Write(PacketBuffer2 buffer)
        {
            buffer.WriteByteValue(this.FrameType);
            buffer.WriteVarInt(MaxStreams);
        }
        public override string ToString()
        {
            return "STREAMS_BLOCKED: (" +
                     "MaxStreams: " + MaxStreams + ", " +
                     "Bidirectional: " + (this.FrameType == 0x16 ) + ")";
        }
    }

    internal sealed class NewConnectionIdFrame2 : Frame
    {
        public long SequenceNumber;   // Sequence Number (i)
        public long RetirePriorTo;   // Reetire Prior To (i)
        public byte[] ConnectionId;   // Connection ID (..)
        public byte[] StatelessResetToken;     // Stateless Reset Token (16)
        public NewConnectionIdFrame2() { this.FrameType = 0x18; }

        /// <summary>
        /// The connection id length is a single byte, not a varint, and the reset token is always
        /// 16 bytes. Write must keep the same layout.
        /// </summary>
        public override void Read(PacketBuffer2 buffer)
        {
            this.SequenceNumber = buffer.ReadVarInt();
            this.RetirePriorTo = buffer.ReadVarInt();
            int len = buffer.ReadByte() & 0xff;
            ConnectionId = buffer.ReadBytes(len);
            StatelessResetToken = buffer.ReadBytes(16);
        }

        public override void Write(PacketBuffer2 buffer)
        {
            buffer.WriteByteValue(0x18);
            buffer.WriteVarInt(this.SequenceNumber);
            buffer.WriteVarInt(this.RetirePriorTo);
            buffer.WriteByteValue(ConnectionId.Length);
            buffer.WriteBytes(ConnectionId);
            buffer.WriteBytes(StatelessResetToken);
        }

        public override string ToString()
        {
            return "NEW_CONN_ID: (" +
                     "SeqNum: " + this.SequenceNumber + ", " +
                     "RetirePriorTo: " + this.RetirePriorTo + ", " +
                     "ConnId: " + PacketHelpers.ToHexString(ConnectionId) +")";
        }
    }

    internal sealed class RetireConnectionIdFrame2 : Frame
    {
        public long SequenceNumber;  // Sequence Number (i)
        public RetireConnectionIdFrame2() { this.FrameType = 0x19; }

        public override void Read(PacketBuffer2 buffer)
        {
            SequenceNumber = buffer.ReadVarInt();
        }

        public override void Write(PacketBuffer2 buffer)
        {
            buffer.WriteByteValue(0x19);
            buffer.WriteVarInt(SequenceNumber);
        }

        public override string ToString()
        {
            return "RETIRE_CONN_ID: (" +
                     "PkNum: " + SequenceNumber + ")";
        }
    }

    internal sealed class PathChallengeFrame2 : Frame
    {
        public byte[] Data;
        public PathChallengeFrame2() { this.FrameType = 0x1a; }

        /// <summary>
        /// The data is always exactly 8 bytes. PathResponseFrame2 uses the same layout.
        /// </summary>
        public override void Read(PacketBuffer2 buffer)
        {
            Data = buffer.ReadBytes(8);
        }

        public override void Write(PacketBuffer2 buffer)
        {
            buffer.WriteByteValue(0x1a);
            buffer.WriteBytes(Data);
        }

        public override string ToString()
        {
            return "PATH_CHALLENGE: (" +
                     "Data: " + PacketHelpers.ToHexString(Data) + ")";
        }
    }

    internal sealed class PathResponseFrame2 : Frame
    {
        public byte[] Data;
        public PathResponseFrame2() { this.FrameType = 0x1b; }

        public override void Read(PacketBuffer2 buffer)
        {
            Data = buffer.ReadBytes(8);
        }

        public override void Write(PacketBuffer2 buffer)
        {
            buffer.WriteByteValue(0x1b);
            buffer.WriteBytes(Data);
        }

        public override string ToString()
        {
            return "PATH_RESPONSE: (" +
                     "Data: " + PacketHelpers.ToHexString(Data) + ")";
        }
    }

    /// <summary>
    /// FrameType 0x1c carries an extra frame-type field (FrameType3) and 0x1d does not. Both end
    /// with a length-prefixed reason phrase.
    /// </summary>
    internal sealed class ConnectionCloseFrame2 : Frame
    {
        public long ErrorCode;    // Error Code 
        public int FrameType3;    // Frame Type 
        public byte[] Reason;    // Reason Phrase 
        public ConnectionCloseFrame2(int tag) { this.FrameType = tag; }

        public ConnectionCloseFrame2(int tag, long errc, string rpw, int ft)
        {
            this.FrameType = tag;
            ErrorCode = errc;
            FrameType3 = ft;
            Reason = StringUtil.BytesOf(rpw);
        }

        public override void Read(PacketBuffer2 buffer)
        {
            this.ErrorCode = buffer.ReadVarInt();
            if (this.FrameType == 0x1c)
            {
                FrameType3 = (int)buffer.ReadVarInt();
            }
            long len = buffer.ReadVarInt();
            Reason = buffer.ReadBytes((int)len);
        }

        /// <summary>
        /// The tag written depends on FrameType3, not FrameType. Zero writes 0x1d with no
        /// frame-type field, and any other value writes 0x1c with the field.
        /// </summary>
        public override void Write(PacketBuffer2 buffer)
        {
            if (FrameType3 == 0)
            {
                buffer.WriteByteValue(0x1d);
                buffer.WriteVarInt(ErrorCode);
                buffer.WriteLengthPrefixedBytes(Reason);
            }
            else
            {
                buffer.WriteByteValue(0x1c);
                buffer.WriteVarInt(ErrorCode);
                buffer.WriteVarInt(FrameType3);
                buffer.WriteLengthPrefixedBytes(Reason);
            }
        }

        public override bool IsAckEliciting()
        {
            return false;
        }

        /// <summary>
        /// A non-empty reason phrase wins over everything else. Without one, only type 0x1c maps
        /// error codes to text. Codes 0x100 to 0x1ff are passed to TlsConstants.GetAlertName minus
        /// 0x100, so 0x128 looks up 0x28.
        /// </summary>
        public string GetErrorDescription()
        {
            if (Reason != null && Reason.Length != 0)
                return StringUtil.Utf8Text(Reason);

            if (this.FrameType != 0x1c)
                return "No error description";

            //ErrorCode 
            if (ErrorCode >= 0x100 && ErrorCode <= 0x1ff)
            {
                return TlsConstants.GetAlertName((int)(ErrorCode - 0x100), true);
            }

            if (ErrorCode == 0x00) return "No error";
            if (ErrorCode == 0x01) return "Implementation error";
            if (ErrorCode == 0x02) return "Server refuses a connection";
            if (ErrorCode == 0x03) return "Flow control error";
            if (ErrorCode == 0x04) return "Too many streams opened";
            if (ErrorCode == 0x05) return "Frame received in invalid stream state";
            if (ErrorCode == 0x06) return "Change to final size";
            if (ErrorCode == 0x07) return "Frame encoding error";
            if (ErrorCode == 0x08) return "Error in transport parameters";
            if (ErrorCode == 0x09) return "Too many connection IDs received";
            if (ErrorCode == 0x0A) return "Generic protocol violation";
            if (ErrorCode == 0x0B) return "Invalid Token received";
            if (ErrorCode == 0x0C) return "Application error";
            if (ErrorCode == 0x0D) return "CRYPTO data buffer overflowed";
            if (ErrorCode == 0x0E) return "Invalid packet protection update";
            if (ErrorCode == 0x0F) return "Excessive use of packet protection keys";
            if (ErrorCode == 0x10) return "No viable network path exists";

            return "Unknown QUIC error";
        }

        public override string ToString()
        {
            string str = "CONN_CLOSE(" + (this.FrameType == 0x1c ? "QUIC" : "Application") + "): (" +
                     "ErrCode: " + ErrorCode;

            // The frame-type part appears only when FrameType3 is positive, so a 0x1c frame with
            // frame type 0 omits it.
            if (FrameType3 > 0)
            {
                str = str + ", " +
                     "FrameType: " + FrameType3;
            }

            if (Reason != null && Reason.Length != 0)
            {
                str = str + ", " +
                          "Reason: " + StringUtil.Utf8Text(Reason);
            }
            else
            {
                // Without a reason phrase, the text from GetErrorDescription is shown instead.
                str = str + " Description: " + GetErrorDescription();
            }

            str += ")";
            return str;
        }
    }
    /// <summary>
    /// Has no body. The base Read consumes nothing, and Write emits only the tag.
    /// </summary>
    internal sealed class HandshakeDoneFrame2 : Frame
    {
        public HandshakeDoneFrame2() { this.FrameType = 0x1E; }

        public override void Write(PacketBuffer2 buffer)
        {
            buffer.WriteByteValue(0x1e);
        }

        public override string ToString()
        {
            return "HANDSHAKE_DONE: ";
        }
    }
}
