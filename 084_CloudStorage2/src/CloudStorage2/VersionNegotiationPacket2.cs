/*
 * Version negotiation packet: the long header followed by a list of 32-bit versions, with no
 * packet number or encryption. It keeps the default flags of 128, the code PeekPacketType returns
 * for version 0.
 */
namespace CloudStorage2 {
    internal sealed class VersionNegotiationPacket2: LongHeaderPacket2 {
        private long[] supportedVersions = null;

        public VersionNegotiationPacket2() {
        }

        public override void WriteTo(PacketBuffer2 buffer, QuicTlsSession session) {
            WriteHeader(buffer);
            // supportedVersions must be non-null here; ReadFrom is what fills it.
            for (int i = 0; i < this.supportedVersions.Length; i++)
                buffer.WriteUInt32(this.supportedVersions[i]);
            // This is the absolute position, the packet size only when writing started at 0;
            // ReadFrom sets length the same way.
            length = buffer.GetPosition();
        }

        public override void ReadFrom(PacketBuffer2 buffer, QuicTlsSession session) {
            ReadHeader(buffer);
            // Every remaining whole 4-byte group is a version, and 1 to 3 trailing bytes are left
            // unread.
            supportedVersions = new long[buffer.Remaining() / 4];
            for (int i = 0; i < supportedVersions.Length; i++)
                supportedVersions[i] = buffer.ReadInt32() & 0xFFFFFFFFL;
            length = buffer.GetPosition();
        }

        public override string ToString() {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            builder.Append("[VERSION_NEG] ");
            AppendHeaderDescription(builder);
            builder.Append(", SupportedVers(");
            for (int i = 0; i < this.supportedVersions.Length; i++) {
                builder.Append(i > 0 ? ", " : "");
                builder.Append(StringUtil.ToHex(this.supportedVersions[i], 4));
            }
            builder.Append(")");
            return builder.ToString();
        }
    }
}
