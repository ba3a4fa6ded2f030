/*
 * Short-header packet: one flags byte, a connection ID and a protected payload with no length
 * field, so the payload runs to the end of the buffer. Reading also handles key-phase changes,
 * choosing the previous or new keys from the session's key-update state.
 */
namespace CloudStorage2 {
    internal sealed class ShortHeaderPacket2: Packet {
        protected internal byte[] connectionId = CryptoProviderBase.emptyBytes;

        public ShortHeaderPacket2() {
            headerFlags = 0x40;
        }

        public override int GetEncryptionLevel() {
            return 2;
        }

        public void SetConnectionId(byte[] id) {
            connectionId = id;
        }

        public override void WriteTo(PacketBuffer2 buffer, QuicTlsSession session) {
            int start = buffer.GetPosition();
            // The session's key phase goes into bit 0x4 of the flags.
            headerFlags |= session.GetKeyPhase() << 2;
            buffer.WriteByteValue(headerFlags);
            buffer.WriteBytes(connectionId);
            try {
                // A failure here is ignored, and writing continues with GetEarlyClientKeys.
                session.DeriveEarlyKeys();
            } catch (System.Exception) {
            }

            WriteWithoutLength(buffer, start, session.GetEarlyClientKeys());
            length = buffer.GetPosition() - start;
        }

        public override void ReadFrom(PacketBuffer2 buffer, QuicTlsSession session) {
            int start = buffer.GetPosition();
            headerFlags = buffer.ReadByte() & 0xFF;
            // Always reads exactly 8 bytes of connection ID.
            connectionId = buffer.ReadBytes(8);
            try {
                session.DeriveEarlyKeys();
            } catch (System.Exception ex) {
                throw new CodecException("Failed to compute app keys: " + CodecException.FormatMessage((System.Exception) ex));
            }

            TrafficKeys keys = session.GetEarlyServerKeys();
            // Taken before unmasking, so it includes the packet-number bytes that DecryptPayload
            // subtracts.
            int remaining = buffer.Remaining();
            try {
                ReadProtectedHeader(buffer, start, keys);
                // The key phase bit is meaningful only here, after ReadProtectedHeader has removed
                // the mask.
                if (session.IsKeyUpdating()) {
                    if (Clock.Now() >= session.GetKeyUpdateDeadline()) {
                        session.EndKeyUpdate();
                    } else {
                        // During an update, packets numbered below the update point are opened
                        // with the previous keys until the deadline passes.
                        keys = packetNumber < session.GetKeyUpdatePacketNumber() ? session.GetPreviousKeys() : keys;
                    }
                } else if ((((headerFlags & 0x4) >> 2) != session.GetKeyPhase())) {
                    // A flipped phase bit outside an update advances the keys and starts an update
                    // at this packet number.
                    session.AdvanceKeys();
                    session.BeginKeyUpdate(packetNumber, ((headerFlags & 0x4) >> 2));
                    keys = session.GetEarlyServerKeys();
                }
                DecryptPayload(buffer, start, remaining, keys);
            } catch (System.Exception ex) {
                throw new CodecException(ex);
            }

            length = buffer.GetPosition() - start;
        }

        public override string ToString() {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            builder.Append("[APP        ] ");
            builder.Append("PkNum(" + this.packetNumber.ToString() + ") ");
            builder.Append("KeyPhaseBit(" + (((this.headerFlags & 0x4) >> 2)).ToString() + ")");
            AppendFrameDescriptions(builder);
            return builder.ToString();
        }
    }
}
