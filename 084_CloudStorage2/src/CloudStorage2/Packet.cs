/*
 * Base packet type and shared codec for every packet class: it holds the header flags, packet
 * number, frame list and encoded length, and picks a subclass from the first byte and the version.
 * On write, a subclass writes its header, then WriteEncrypted or WriteWithoutLength serializes the
 * frames and writes the truncated packet number. It then puts that number's length into the low
 * two flag bits, seals the payload with the header as associated data, and masks the header last.
 * On read, ParseProtected or ReadProtectedHeader removes the header mask and rebuilds the full
 * packet number, and ParsePayload or DecryptPayload opens the payload and parses frames.
 */
namespace CloudStorage2 {
    internal class Packet {
        /// <summary>
        /// 0x80, the long-header bit alone; subclasses overwrite it with their own type bits.
        /// </summary>
        protected internal int headerFlags = 128;
        protected internal long packetNumber = 0;
        protected internal ObjectList2 frames = null;
        /// <summary>
        /// Stays -1 until WriteTo or ReadFrom records the encoded size.
        /// </summary>
        protected internal int length = -1;

        /// <summary>Get the type of packet</summary>
        public int GetFlags() {
            return headerFlags;
        }

        /// <summary>Get the packet number</summary>
        public long GetPacketNumber() {
            return packetNumber;
        }

        /// <summary>Set the packet number</summary>
        public void SetPacketNumber(long number) {
            packetNumber = number;
        }

        /// <summary>The number of frames in this packet</summary>
        public int GetFrameCount() {
            return this.frames == null ? 0 : this.frames.Count;
        }

        /// <summary>Get the packet length</summary>
        public int GetLength() {
            return length;
        }

        /// <summary>Get the frames in this packet</summary>
        public ObjectList2 GetFrames() {
            return this.frames;
        }

        public bool IsLongHeader() {
            return (headerFlags & 0x80) == 0x80;
        }

        /// <summary>Add a frame to this packet</summary>
        public void AddFrame(Frame frame) {
            if (frames == null) frames = new ObjectList2();
            frames.Add(frame);
        }

        /// <summary>Get the encryption level used for this packet type</summary>
        public virtual int GetEncryptionLevel() {
            /* Returns the encryption level used for packets of this type
                EncryptionLevel
             0 - Initial keys
             1 - Handshake keys
             2 - 0-RTT or 1-RTT keys
            -1 - None
            */
            return -1;
        }

        public bool HasAckElicitingFrame() {
            for (int i = 0; this.frames != null && i < this.frames.Count; i++) {
                if (((Frame) this.frames[i]).IsAckEliciting())
                    return true;
            }
            return false;
        }

        public virtual bool HasRetransmittableFrame() {
            for (int i = 0; this.frames != null && i < this.frames.Count; i++) {
                Frame frame = (Frame) this.frames[i];
                // Any frame other than ACK and connection-close frames counts; a packet with only
                // those, or with no frames, returns false.
                if (!(frame is AckFrame2) && !(frame is ConnectionCloseFrame2))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Determine the packet type based on the first byte
        /// <para>Returns the packet type, or -1 if it is not known.</para>
        /// </summary>
        public static int PeekPacketType(PacketBuffer2 buffer) {
            // Returns codes equal to the headerFlags each subclass sets: 192, 208, 224 and 240 for
            // long-header type nibbles 0xC to 0xF, and 64 for any short header. Version 0 returns
            // 128, the default flags kept by VersionNegotiationPacket2. A long header with nibble
            // 0x8 to 0xB and a non-zero version returns -1. At least five bytes must be available
            // from the current position.
            int position = buffer.GetPosition();
            int firstByte = buffer.GetByte(position) & 0xFF;
            if ((firstByte & 0x80) == 0x80) {
                // Version 0 is checked before the type bits, so it takes precedence over any type
                // nibble.
                int version = buffer.GetInt32(position + 1);
                if (version == 0) {
                    return 128;
                }
                // Version Negotiation
                if ((firstByte & 0xF0) == 0xC0) {
                    return 192;
                }
                // Initial Packet
                if ((firstByte & 0xF0) == 0xD0) {
                    return 208;
                }
                // ZeroRTT
                if ((firstByte & 0xF0) == 0xE0) {
                    return 224;
                }
                // Handshake
                if ((firstByte & 0xF0) == 0xF0) {
                    return 240;
                }
                // Retry Packet
            } else // Short Header Packet
            {
                return 64;
            }
            return -1;
        }

        /// <summary>Parse packet</summary>
        public static Packet ReadPacket(PacketBuffer2 buffer, QuicTlsSession session) {
            // Uses the same tests in the same order as PeekPacketType, and returns null where that
            // method returns -1.
            int position = buffer.GetPosition();
            int firstByte = buffer.GetByte(position) & 0xFF;
            if ((firstByte & 0x80) == 0x80) {
                int version = buffer.GetInt32(position + 1);
                if (version == 0) {
                    VersionNegotiationPacket2 versionNegotiation = new VersionNegotiationPacket2();
                    versionNegotiation.ReadFrom(buffer, session);
                    return (Packet) versionNegotiation;
                }
                // Version Negotiation
                if ((firstByte & 0xF0) == 0xC0) {
                    InitialPacket2 initial = new InitialPacket2();
                    initial.ReadFrom(buffer, session);
                    return (Packet) initial;
                }
                // Initial Packet
                if ((firstByte & 0xF0) == 0xD0) {
                    ZeroRttPacket2 zeroRtt = new ZeroRttPacket2();
                    zeroRtt.ReadFrom(buffer, session);
                    return (Packet) zeroRtt;
                }
                // ZeroRTT
                if ((firstByte & 0xF0) == 0xE0) {
                    HandshakePacket2 handshake = new HandshakePacket2();
                    handshake.ReadFrom(buffer, session);
                    return (Packet) handshake;
                }
                // Handshake
                if ((firstByte & 0xF0) == 0xF0) {
                    RetryPacket2 retry = new RetryPacket2();
                    retry.ReadFrom(buffer, session);
                    return (Packet) retry;
                }
                // Retry Packet
            } else // Short Header Packet
            {
                ShortHeaderPacket2 shortHeader = new ShortHeaderPacket2();
                shortHeader.ReadFrom(buffer, session);
                return (Packet) shortHeader;
            }
            return null;
        }

        /// <summary>Parse packet from raw buffer</summary>
        public virtual void ReadFrom(PacketBuffer2 buffer, QuicTlsSession session) {
        }

        /// <summary>Encode packet in raw buffer</summary>
        public virtual void WriteTo(PacketBuffer2 buffer, QuicTlsSession session) {
        }

        protected internal void ParseProtected(PacketBuffer2 buffer, int headerStart, TrafficKeys keys) {
            // The length varint covers the packet number, the ciphertext and the 16-byte tag. It
            // is checked against the remaining bytes before the cast to int.
            long declaredLength = buffer.ReadVarInt();
            if (declaredLength < 0 || declaredLength > buffer.Remaining())
                throw new CodecException("Invalid payload length: " + declaredLength);
            int payloadLength = (int) declaredLength;
            try {
                ParsePayload(buffer, headerStart, payloadLength, keys);
            } catch (System.Exception ex) {
                throw new CodecException("Failed to parse payload: " + CodecException.FormatMessage((System.Exception) ex));
            }
        }

        protected internal void ReadProtectedHeader(PacketBuffer2 buffer, int headerStart, TrafficKeys keys) {
            // Used when the header has no length field: only the header mask is removed here, and
            // DecryptPayload is called separately.
            packetNumber = RemoveHeaderProtection(buffer, headerStart, keys);
        }

        protected internal void DecryptPayload(PacketBuffer2 buffer, int headerStart, int payloadLength, TrafficKeys keys) {
            // Works like the second half of ParsePayload. The header from headerStart through the
            // now-unmasked packet number is the associated data, and payloadLength counts the
            // packet-number bytes and the 16-byte tag. Example: a payloadLength of 100 with a
            // 2-byte packet number leaves 82 bytes of ciphertext followed by the 16-byte tag.
            int packetNumberLength = (headerFlags & 3) + 1;
            byte[] header = buffer.GetSegment(headerStart, buffer.GetPosition() - headerStart);
            byte[] nonce = BuildNonce(keys.iv, packetNumber);
            CheckCiphertextLength(buffer, payloadLength - packetNumberLength - 16);
            byte[] ciphertext = buffer.ReadBytes(payloadLength - packetNumberLength - 16);
            byte[] tag = buffer.ReadBytes(16);
            byte[] plaintext = keys.EncryptPacket(ciphertext, header, nonce, tag);
            frames = Frame.ParseFrames(plaintext);
        }

        protected internal void WriteEncrypted(PacketBuffer2 buffer, int headerStart, TrafficKeys keys) {
            byte[] payload = EncodeFrames();
            // Example: 50 bytes of frames with a 1-byte packet number declares 50 + 1 + 16 = 67.
            int payloadLength = payload.Length + GetPacketNumberLength(packetNumber, keys) + 16;
            // The length has to go in before the packet number because the header ends with it; it
            // is sized from the same length EncodePayload picks.
            buffer.WriteVarInt(payloadLength);
            try {
                EncodePayload(buffer, headerStart, payload, keys);
            } catch (System.Exception ex) {
                throw new CodecException(ex);
            }
        }

        /// <summary>
        /// For headers with no length field, where the payload runs to the end of the packet.
        /// </summary>
        protected internal void WriteWithoutLength(PacketBuffer2 buffer, int headerStart, TrafficKeys keys) {
            byte[] payload = EncodeFrames();
            try {
                EncodePayload(buffer, headerStart, payload, keys);
            } catch (System.Exception ex) {
                throw new CodecException(ex);
            }
        }

        protected internal void AppendFrameDescriptions(System.Text.StringBuilder builder) {
            if (frames != null && frames.Count > 0) {
                for (int i = 0; i < frames.Count; i++) {
                    Frame frame = (Frame) frames[i];
                    builder.Append(" " + frame.ToString());
                }
            }
        }

        // ======================================================================
        // private methods
        // ======================================================================
        private void ParsePayload(PacketBuffer2 buffer, int headerStart, int payloadLength, TrafficKeys keys) {
            // Unmasking must come first: the packet number length is in the flag bits, and the
            // associated data must be the unmasked header bytes that RemoveHeaderProtection writes
            // back.
            packetNumber = RemoveHeaderProtection(buffer, headerStart, keys);
            int packetNumberLength = (headerFlags & 3) + 1;
            byte[] header = buffer.GetSegment(headerStart, buffer.GetPosition() - headerStart);
            byte[] nonce = BuildNonce(keys.iv, packetNumber);
            CheckCiphertextLength(buffer, payloadLength - packetNumberLength - 16);
            byte[] ciphertext = buffer.ReadBytes(payloadLength - packetNumberLength - 16);
            byte[] tag = buffer.ReadBytes(16);
            byte[] plaintext = keys.EncryptPacket(ciphertext, header, nonce, tag);
            frames = Frame.ParseFrames(plaintext);
        }

        // encode payload (encryption)
        private void EncodePayload(PacketBuffer2 buffer, int headerStart, byte[] payload, TrafficKeys keys) {
            // Recorded before writing so header protection can later find the packet number and
            // the sample that starts 4 bytes past it.
            int packetNumberOffset = buffer.GetPosition();
            int packetNumberLength = GetPacketNumberLength(packetNumber, keys);
            if (packetNumberLength == 1)
                buffer.WriteByteValue((int) (packetNumber & 0xFF));
            else if (packetNumberLength == 2)
                buffer.WriteInt16((int) (packetNumber & 0xFFFF));
            else if (packetNumberLength == 3)
                buffer.WriteInt24((int) (packetNumber & 0xFFFFFF));
            else if (packetNumberLength == 4)
                buffer.WriteUInt32(packetNumber);
            // The packet number length minus one goes into the low two flag bits, and the first
            // byte is rewritten before the header is copied. The associated data therefore carries
            // the final unmasked flags.
            int flags = headerFlags | (byte) (packetNumberLength - 1);
            buffer.SetByte(headerStart, (byte) (flags & 0xFF));
            byte[] header = buffer.GetSegment(headerStart, buffer.GetPosition() - headerStart);
            byte[] nonce = BuildNonce(keys.iv, packetNumber);
            byte[] encrypted = keys.DecryptPacket(payload, header, nonce);
            buffer.WriteBytes(encrypted);
            // Masking comes last because the mask is computed from a sample of the sealed payload.
            ApplyHeaderProtection(buffer, headerStart, packetNumberOffset, keys);
        }

        // remove header protection and decode the packet number
        private long RemoveHeaderProtection(PacketBuffer2 buffer, int headerStart, TrafficKeys keys) {
            int packetNumberOffset = buffer.GetPosition();
            /* The 16-byte sample starts 4 bytes after the start of the Packet Number field
             * packet_number_length，占用1～4字节
             */
            byte[] sample = buffer.GetSegment(packetNumberOffset + 4, 16);
            // 对采样数据加密，返回第1个字节的加密值和4个字节的包序号的加密值
            byte[] mask = keys.ProtectPayload(sample);
            // packet or handshake header 的前1个byte，xor掩码后下面用是否长包头来判断
            if (IsLongHeader())
                headerFlags ^= mask[0] & 0xF;
            else
                headerFlags ^= mask[0] & 0x1F;
            // 重新写到原始帧
            buffer.SetByte(headerStart, (byte) (headerFlags & 0xFF));

            int lengthBits = headerFlags & 3;
            // The position has not moved since the first read, so this is still the packet
            // number's offset.
            packetNumberOffset = buffer.GetPosition();
            // 包序号，根据首字节的后两个bit判断包序号的字节数，消除掩码后再使用
            for (int i = 0; i <= lengthBits; i++) buffer.SetByte(packetNumberOffset + i, (byte) ((buffer.GetByte(packetNumberOffset + i) ^ mask[1 + i]) & 0xFF));
            long truncatedNumber = 0;
            // pktnum 
            if (lengthBits == 0)
                truncatedNumber = buffer.ReadByte() & 0xFFL;
            else if (lengthBits == 1)
                truncatedNumber = buffer.ReadInt16() & 0xFFFFL;
            else if (lengthBits == 2)
                truncatedNumber = buffer.ReadInt24();
            else if (lengthBits == 3)
                truncatedNumber = buffer.ReadInt32();
            return DecodePacketNumber(truncatedNumber, lengthBits + 1, keys);
        }

        private void ApplyHeaderProtection(PacketBuffer2 buffer, int headerStart, int packetNumberOffset, TrafficKeys keys) {
            int flags = buffer.GetByte(headerStart);
            // The length bits are read before masking; after the XOR they would no longer give the
            // number of packet-number bytes to mask.
            int lengthBits = flags & 3;
            byte[] sample = buffer.GetSegment(packetNumberOffset + 4, 16);
            byte[] mask = keys.ProtectPayload(sample);
            if (IsLongHeader())
                flags ^= mask[0] & 0xF;
            else
                flags ^= mask[0] & 0x1F;
            buffer.SetByte(headerStart, (byte) (flags & 0xFF));
            for (int i = 0; i <= lengthBits; i++) buffer.SetByte(packetNumberOffset + i, (byte) ((buffer.GetByte(packetNumberOffset + i) ^ mask[1 + i]) & 0xFF));
        }

        private int GetPacketNumberLength(long number, TrafficKeys keys) {
            // Counts the bits needed for the distance from keys.packetNumber, or for number + 1
            // when that field is negative, and rounds up to whole bytes. Example: with
            // keys.packetNumber 10 and number 300, the range of 290 needs 9 bits, so 2 bytes.
            long range = keys.packetNumber >= 0 ? number - keys.packetNumber : number + 1;
            int bits = 1;
            while (range > 1) {
                range >>= 1;
                bits++;
            }
            return (bits + 7) / 8;
        }

        private long DecodePacketNumber(long truncatedNumber, int numberLength, TrafficKeys keys) {
            int numberBits = numberLength * 8;
            // Picks the value with the given low bits that lies closest to keys.packetNumber + 1.
            // Example: keys.packetNumber 511 and a 1-byte value 0xFE give expected 512, window 256
            // and candidate 0x2FE = 766. That exceeds 512 + 128, so 510 is returned.
            long expected = keys.packetNumber + 1;
            long window = 1L << numberBits;
            long halfWindow = window / 2;
            long windowMask = window - 1;
            long candidate = (expected & ~windowMask) | truncatedNumber;
            // The 2^62 bound keeps the upward adjustment below 2^62.
            if (candidate <= expected - halfWindow && candidate < (1L << 62) - window)
                return candidate + window;
            else if (candidate > expected + halfWindow)
                return candidate - window;
            else return candidate;
        }

        private static void CheckCiphertextLength(PacketBuffer2 buffer, long count) {
            // Rejects a payload too short to hold the packet number and tag (a negative count), or
            // one whose ciphertext plus 16-byte tag runs past the buffer.
            if (count < 0 || count + 16 > buffer.Remaining())
                throw new CodecException("Invalid payload length: " + count);
        }

        private byte[] BuildNonce(byte[] iv, long number) {
            // The packet number fills the last 8 bytes of a zeroed array as long as the IV, and
            // the whole array is then XORed with the IV, so the IV must be at least 8 bytes.
            byte[] nonce = new byte[iv.Length];
            StringUtil.WriteLong(number, nonce, nonce.Length - 8, 8);
            for (int i = 0; i < nonce.Length; i++) nonce[i] ^= iv[i];
            return nonce;
        }

        private byte[] EncodeFrames() {
            // Frames are written in list order. The frames list must be non-null, so AddFrame has
            // to be called at least once before writing.
            PacketBuffer2 buffer = new PacketBuffer2();
            for (int i = 0; i < frames.Count; i++) {
                Frame frame = (Frame) frames[i];
                frame.Write(buffer);
            }
            return buffer.ToArray();
        }
    }
}
