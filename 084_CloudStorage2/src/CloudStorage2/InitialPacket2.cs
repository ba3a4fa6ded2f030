/*
 * Long-header packet that carries a token: on both write and read, the token sits length-prefixed
 * between the common long header and the protected payload.
 */
namespace CloudStorage2 {
    internal sealed class InitialPacket2: LongHeaderPacket2 {
        private byte[] token = CryptoProviderBase.emptyBytes;

        public InitialPacket2() {
            // Type nibble 0xC, the value ReadPacket maps to this class.
            headerFlags = 0xC0;
        }

        public void SetToken(byte[] value) {
            token = value;
        }

        public override int GetEncryptionLevel() {
            return 0;
        }

        public override void WriteTo(PacketBuffer2 buffer, QuicTlsSession session) {
            int start = buffer.GetPosition();
            WriteHeader(buffer);
            // The token goes after the header and before the payload length, matching the order
            // ReadFrom expects.
            buffer.WriteLengthPrefixedBytes(token);
            WriteEncrypted(buffer, start, session.GetClientHandshakeKeys());
            length = buffer.GetPosition() - start;
        }

        public override void ReadFrom(PacketBuffer2 buffer, QuicTlsSession session) {
            int start = buffer.GetPosition();
            ReadHeader(buffer);
            long tokenLength = buffer.ReadVarInt();
            // Rejects negative or over-long lengths before the int cast, so the cast cannot
            // truncate and ReadBytes cannot run past the data.
            if (tokenLength < 0 || tokenLength > buffer.Remaining())
                throw new CodecException("Invalid token length: " + tokenLength);
            token = buffer.ReadBytes((int) tokenLength);
            // Reading uses the server handshake keys, while WriteTo uses the client handshake
            // keys.
            ParseProtected(buffer, start, session.GetServerHandshakeKeys());
            length = buffer.GetPosition() - start;
        }

        public override string ToString() {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            builder.Append("[INITIAL    ] ");
            AppendHeaderDescription(builder);
            builder.Append(", Token(" + PacketHelpers.ToHexString(this.token) + ")");
            builder.Append(", PkNum(" + this.packetNumber.ToString() + ")");
            AppendFrameDescriptions(builder);
            return builder.ToString();
        }
    }
}
