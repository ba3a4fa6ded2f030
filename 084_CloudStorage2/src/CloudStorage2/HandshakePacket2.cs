/*
 * Handshake-type long-header packet: it writes the long header followed by an encrypted,
 * length-prefixed payload, and reads them back in the same order, taking its keys from the TLS
 * session.
 */
namespace CloudStorage2 {
    internal sealed class HandshakePacket2: LongHeaderPacket2 {
        public HandshakePacket2() {
            // Long-header bit plus type nibble 0xE; ReadPacket sends this nibble to this class.
            headerFlags = 0xE0;
        }

        public override int GetEncryptionLevel() {
            return 1;
        }

        public override void WriteTo(PacketBuffer2 buffer, QuicTlsSession session) {
            int start = buffer.GetPosition();
            WriteHeader(buffer);
            WriteEncrypted(buffer, start, session.GetClientAppKeys());
            // Counts the bytes written from this packet's start, including the header and the tag.
            length = buffer.GetPosition() - start;
        }

        public override void ReadFrom(PacketBuffer2 buffer, QuicTlsSession session) {
            int start = buffer.GetPosition();
            ReadHeader(buffer);
            try {
                // Keys are derived before the payload is opened, and any failure is rethrown as a
                // CodecException.
                session.DeriveTrafficKeys();
            } catch (System.Exception ex) {
                throw new CodecException("Failed to compute handshake keys: " + CodecException.FormatMessage((System.Exception) ex));
            }

            ParseProtected(buffer, start, session.GetServerAppKeys());
            length = buffer.GetPosition() - start;
        }

        public override string ToString() {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            builder.Append("[HANDSHAKE  ] ");
            AppendHeaderDescription(builder);
            builder.Append(", PkNum(" + this.packetNumber.ToString() + ")");
            AppendFrameDescriptions(builder);
            return builder.ToString();
        }
    }
}
