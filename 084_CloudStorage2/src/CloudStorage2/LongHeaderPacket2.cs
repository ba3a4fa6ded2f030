/*
 * Base for long-header packets: holds the version and both connection IDs and reads or writes the
 * shared header fields in one fixed order. That order is the flags byte, the 32-bit version, the
 * source ID length and bytes, then the destination ID length and bytes. Subclasses call ReadHeader
 * or WriteHeader first and then handle their own fields and payload.
 */
namespace CloudStorage2 {
    internal class LongHeaderPacket2: Packet {
        protected internal long version = 0;
        protected internal byte[] sourceConnectionId = CryptoProviderBase.emptyBytes;
        protected internal byte[] destinationConnectionId = CryptoProviderBase.emptyBytes;

        public byte[] GetDestinationConnectionId() {
            return this.destinationConnectionId;
        }

        public byte[] GetSourceConnectionId() {
            return this.sourceConnectionId;
        }

        public void SetVersion(long value) {
            version = value;
        }

        public void SetDestinationConnectionId(byte[] id) {
            destinationConnectionId = id;
        }

        public void SetSourceConnectionId(byte[] id) {
            sourceConnectionId = id;
        }

        protected internal void ReadHeader(PacketBuffer2 buffer) {
            headerFlags = buffer.ReadByte() & 0xFF;
            // Masked to an unsigned 32-bit value so versions above 0x7FFFFFFF do not come out
            // negative.
            version = buffer.ReadInt32() & 0xFFFFFFFFL;
            int idLength = buffer.ReadByte() & 0xFF;
            // A zero length yields the shared empty array instead of a read.
            if (idLength == 0)
                sourceConnectionId = CryptoProviderBase.emptyBytes;
            else sourceConnectionId = buffer.ReadBytes(idLength);
            idLength = buffer.ReadByte() & 0xFF;
            if (idLength == 0)
                destinationConnectionId = CryptoProviderBase.emptyBytes;
            else destinationConnectionId = buffer.ReadBytes(idLength);
        }

        protected internal void WriteHeader(PacketBuffer2 buffer) {
            buffer.WriteByteValue(headerFlags);
            buffer.WriteUInt32(version);
            // Each ID length is written as a single byte, the same width ReadHeader reads.
            buffer.WriteByteValue(sourceConnectionId.Length);
            buffer.WriteBytes(sourceConnectionId);
            buffer.WriteByteValue(destinationConnectionId.Length);
            buffer.WriteBytes(destinationConnectionId);
        }

        protected internal void AppendHeaderDescription(System.Text.StringBuilder builder) {
            builder.Append("Ver(0x" + StringUtil.ToHex(version, 4) + "), Src(" + PacketHelpers.ToHexString(this.destinationConnectionId) + "), Dest(" + PacketHelpers.ToHexString(this.sourceConnectionId) + ")");
        }
    }
}
