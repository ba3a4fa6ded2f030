using System;
using System.Text;

namespace CloudStorage2
{
    /// <summary>
    /// An HTTP/3 frame (RFC 9114): a variable-length type, a variable-length payload length and the
    /// payload. Types without a class of their own (CANCEL_PUSH, GOAWAY, ...) keep their payload as read.
    /// </summary>
    internal class FrameBase
    {
        protected internal long FrameType = 0;
        protected internal byte[] Payload = CryptoProviderBase.emptyBytes;

        public FrameBase(long frameType)
        {
            FrameType = frameType;
        }

        public long GetFrameType()
        {
            return FrameType;
        }

        /// <summary>Writes the frame (type, length, payload) to the buffer.</summary>
        public void WriteTo(PacketBuffer2 buffer)
        {
            SerializePayload();
            buffer.WriteVarInt(FrameType);
            buffer.WriteLengthPrefixedBytes(Payload);
        }

        protected internal virtual void SerializePayload()
        {
        }

        protected internal virtual void DeserializePayload()
        {
        }

        protected internal void SetPayload(byte[] payload)
        {
            Payload = payload == null ? CryptoProviderBase.emptyBytes : (byte[])payload.Clone();
        }

        /// <summary>
        /// Reads the next complete frame at the buffer's position and removes its bytes; null when the
        /// buffer does not yet hold a whole frame (the bytes stay for the next call).
        /// </summary>
        public static FrameBase ReadFrom(PacketBuffer2 buffer)
        {
            // Fewer than two bytes cannot hold a type and a length.
            if (buffer.GetLength() < 2)
            {
                return null;
            }
            int position = buffer.GetPosition();
            long frameType;
            long frameLength;
            try
            {
                frameType = buffer.ReadVarInt();
                frameLength = buffer.ReadVarInt();
            }
            catch (Exception)
            {
                buffer.SetPosition(position);
                return null;
            }
            // Lengths above int.MaxValue are refused because the payload is read into one array.
            if (frameLength < 0 || frameLength > int.MaxValue)
            {
                throw new CodecException(512, "Invalid frame length: " + frameLength.ToString());
            }
            int length = (int)frameLength;
            if (buffer.Remaining() < length)
            {
                buffer.SetPosition(position);
                return null;
            }
            FrameBase result;
            switch (frameType)
            {
                case 0:
                    result = new Http3DataFrame();
                    break;
                case 1:
                    result = new Http3HeadersFrame();
                    break;
                case 3:
                case 7:
                    result = new FrameBase(frameType);
                    break;
                case 4:
                    result = new Http3SettingsFrame();
                    break;
                case 5:
                    result = new Http3PushPromiseFrame();
                    break;
                case 13:
                    result = new Http3MaxPushIdFrame();
                    break;
                default:
                    // Unknown frame types, including reserved grease types, are skipped and reading
                    // goes on with the next frame.
                    if (length > 0) buffer.ReadBytes(length);
                    buffer.RemoveRange(0, buffer.GetPosition());
                    buffer.Rewind();
                    return ReadFrom(buffer);
            }
            result.SetPayload(buffer.ReadBytes(length));
            if (result.Payload.Length != 0)
            {
                result.DeserializePayload();
            }
            buffer.RemoveRange(0, buffer.GetPosition());
            buffer.Rewind();
            return result;
        }

        public override string ToString()
        {
            return "[Http3.Frame] Type(" + FrameType.ToString() + "), Length(" + Payload.Length.ToString() + ")";
        }
    }

    internal sealed class Http3DataFrame : FrameBase
    {
        public Http3DataFrame() : base(0)
        {
        }

        public byte[] GetData()
        {
            return Payload;
        }

        public void SetData(byte[] data)
        {
            SetPayload(data);
        }

        public override string ToString()
        {
            return "[Http3.Data] Length(" + Payload.Length.ToString() + "), Payload(" + ByteArrayHelper.DecodeText(Payload) + ")";
        }
    }

    internal sealed class Http3HeadersFrame : FrameBase
    {
        public Http3HeadersFrame() : base(1)
        {
        }

        public byte[] GetFieldSection()
        {
            return Payload;
        }

        public void SetFieldSection(byte[] fieldSection)
        {
            SetPayload(fieldSection);
        }

        public override string ToString()
        {
            return "[Http3.Headers] Length(" + Payload.Length.ToString() + "), EncodedFieldSection(" + ByteArrayHelper.DecodeText(Payload) + ")";
        }
    }

    /// <summary>
    /// SETTINGS: SETTINGS_MAX_FIELD_SECTION_SIZE (6), SETTINGS_QPACK_MAX_TABLE_CAPACITY (1) and
    /// SETTINGS_QPACK_BLOCKED_STREAMS (7).
    /// </summary>
    internal sealed class Http3SettingsFrame : FrameBase
    {
        private long maxFieldSectionSize = -1;
        private long qpackMaxTableCapacity = 0;
        private long qpackBlockedStreams = 10;

        public Http3SettingsFrame() : base(4)
        {
        }

        public long GetMaxFieldSectionSize()
        {
            return maxFieldSectionSize;
        }

        public long GetQpackMaxTableCapacity()
        {
            return qpackMaxTableCapacity;
        }

        public void SetQpackMaxTableCapacity(long capacity)
        {
            qpackMaxTableCapacity = capacity;
        }

        public long GetQpackBlockedStreams()
        {
            return qpackBlockedStreams;
        }

        public void SetQpackBlockedStreams(long blockedStreams)
        {
            qpackBlockedStreams = blockedStreams;
        }

        protected internal override void SerializePayload()
        {
            PacketBuffer2 buffer = new PacketBuffer2();
            if (maxFieldSectionSize >= 0)
            {
                buffer.WriteVarInt(6);
                buffer.WriteVarInt(maxFieldSectionSize);
            }
            if (qpackMaxTableCapacity > 0)
            {
                buffer.WriteVarInt(1);
                buffer.WriteVarInt(qpackMaxTableCapacity);
            }
            if (qpackBlockedStreams > 0)
            {
                buffer.WriteVarInt(7);
                buffer.WriteVarInt(qpackBlockedStreams);
            }
            SetPayload(buffer.ToArray());
        }

        protected internal override void DeserializePayload()
        {
            PacketBuffer2 buffer = new PacketBuffer2(Payload);
            while (buffer.Remaining() > 0)
            {
                long identifier = buffer.ReadVarInt();
                long value = buffer.ReadVarInt();
                if (identifier == 6) maxFieldSectionSize = value;
                else if (identifier == 1) qpackMaxTableCapacity = value;
                else if (identifier == 7) qpackBlockedStreams = value;
            }
        }

        public override string ToString()
        {
            return "[Http3.Settings] Length(" + Payload.Length.ToString() + "), MaxFieldSectionSize(" + maxFieldSectionSize.ToString() + "), QPackMaxTableCapacity(" + qpackMaxTableCapacity.ToString() + "), QPackMaxBlockedStreams(" + qpackBlockedStreams.ToString() + ")";
        }
    }

    internal sealed class Http3PushPromiseFrame : FrameBase
    {
        private long pushId = -1;
        private byte[] encodedFieldSection = CryptoProviderBase.emptyBytes;

        public Http3PushPromiseFrame() : base(5)
        {
        }

        public byte[] GetFieldSection()
        {
            return encodedFieldSection;
        }

        protected internal override void SerializePayload()
        {
            PacketBuffer2 buffer = new PacketBuffer2();
            buffer.WriteVarInt(pushId);
            buffer.WriteLengthPrefixedBytes(encodedFieldSection);
            SetPayload(buffer.ToArray());
        }

        protected internal override void DeserializePayload()
        {
            PacketBuffer2 buffer = new PacketBuffer2(Payload);
            pushId = buffer.ReadVarInt();
            encodedFieldSection = buffer.ReadBytes(buffer.Remaining());
        }

        public override string ToString()
        {
            return "[Http3.PushPromiseFrame] Length(" + Payload.Length.ToString() + "), PushId(" + pushId.ToString() + "), EncodedFieldSection(" + ByteArrayHelper.DecodeText(encodedFieldSection) + ")";
        }
    }

    internal sealed class Http3MaxPushIdFrame : FrameBase
    {
        private long pushId = -1;

        public Http3MaxPushIdFrame() : base(13)
        {
        }

        public void SetPushId(long id)
        {
            pushId = id;
        }

        protected internal override void SerializePayload()
        {
            PacketBuffer2 buffer = new PacketBuffer2();
            buffer.WriteVarInt(pushId);
            SetPayload(buffer.ToArray());
        }

        protected internal override void DeserializePayload()
        {
            PacketBuffer2 buffer = new PacketBuffer2(Payload);
            pushId = buffer.ReadVarInt();
        }

        public override string ToString()
        {
            return "[Http3.MaxPushId] Length(" + Payload.Length.ToString() + "), PushId(" + pushId.ToString() + ")";
        }
    }
}
