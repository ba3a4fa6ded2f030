/*
 * Retry packet codec: after the long header come the retry token and a 16-byte integrity tag, and
 * reading also keeps the header-plus-token bytes in pseudoPacket.
 */
namespace CloudStorage2 {
    internal sealed class RetryPacket2: LongHeaderPacket2 {
        private byte[] pseudoPacket = CryptoProviderBase.emptyBytes;
        private byte[] retryToken = CryptoProviderBase.emptyBytes;
        private byte[] integrityTag = CryptoProviderBase.emptyBytes;

        public RetryPacket2() {
            headerFlags = 0xF0;
        }

        /// <summary>
        /// These three methods return byte arrays and hide Packet's members of the same names, so a
        /// call through a Packet reference still runs the base version.
        /// </summary>
        public byte[] GetFlags() {
            return pseudoPacket;
        }

        public byte[] GetPacketNumber() {
            return retryToken;
        }

        public void SetRetryToken(byte[] token) {
            retryToken = token;
        }

        public byte[] GetFrameCount() {
            return integrityTag;
        }

        public override void WriteTo(PacketBuffer2 buffer, QuicTlsSession session) {
            WriteHeader(buffer);
            buffer.WriteBytes(this.retryToken);
            buffer.WriteBytes(this.integrityTag);
            // This is the absolute buffer position, which equals the packet size only if writing
            // started at position 0.
            length = buffer.GetPosition();
        }

        public override void ReadFrom(PacketBuffer2 buffer, QuicTlsSession session) {
            int start = buffer.GetPosition();
            ReadHeader(buffer);
            // Everything after the header except the last 16 bytes is the token; at least 16 bytes
            // must remain.
            retryToken = buffer.ReadBytes(buffer.Remaining() - 16);
            // The header and token bytes, without the tag.
            pseudoPacket = buffer.GetSegment(start, buffer.GetPosition() - start);
            integrityTag = ((PacketBuffer) buffer).ReadRemaining();
            length = buffer.GetPosition() - start;
        }

        public override string ToString() {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            builder.Append("[RETRY      ] ");
            AppendHeaderDescription(builder);
            builder.Append(", Token(" + PacketHelpers.ToHexString(this.retryToken) + ")");
            return builder.ToString();
        }
    }
}
