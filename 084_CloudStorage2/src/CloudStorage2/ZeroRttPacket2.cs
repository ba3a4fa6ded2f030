/*
 * Long-header packet with type nibble 0xD, the nibble ReadPacket sends here: the common header
 * followed by a length-prefixed protected payload, with no token.
 */
namespace CloudStorage2 {
    internal sealed class ZeroRttPacket2: LongHeaderPacket2 {
        public ZeroRttPacket2() {
            headerFlags = 0xD0;
        }

        public override int GetEncryptionLevel() {
            // The same level 2 that short-header packets report.
            return 2;
        }

        public override void WriteTo(PacketBuffer2 buffer, QuicTlsSession session) {
            int start = buffer.GetPosition();
            WriteHeader(buffer);
            // Writing uses GetInitialKeys, while ReadFrom uses GetInitialKeysAlias.
            WriteEncrypted(buffer, start, session.GetInitialKeys());
            length = buffer.GetPosition() - start;
        }

        public override void ReadFrom(PacketBuffer2 buffer, QuicTlsSession session) {
            int start = buffer.GetPosition();
            ReadHeader(buffer);
            ParseProtected(buffer, start, session.GetInitialKeysAlias());
            length = buffer.GetPosition() - start;
        }

        public override string ToString() {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            builder.Append("[0-RTT      ] ");
            AppendHeaderDescription(builder);
            builder.Append(", PkNum(" + this.packetNumber.ToString() + ")");
            AppendFrameDescriptions(builder);
            return builder.ToString();
        }
    }
}
