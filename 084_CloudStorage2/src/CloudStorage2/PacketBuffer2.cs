/*
 * Extends PacketBuffer with a variable-length integer format. The top two bits of the first byte
 * give the encoded size: 00, 01, 10 and 11 mean 1, 2, 4 and 8 bytes. The remaining bits hold the
 * value big-endian, up to 0x3fffffffffffffff. Writers choose the smallest size, and
 * ReadVarIntAndLength reverses them. WriteVarIntWithLength and ReadRemaining are a matching pair
 * that puts the encoded size ahead of the value and checks it on read.
 */
namespace CloudStorage2
{
    internal sealed class PacketBuffer2 : PacketBuffer{
        public PacketBuffer2() { }

        public PacketBuffer2(byte[] array) : base(array) { }

        /// <summary>
        /// Values above the 62-bit limit return -1 instead of throwing, but negative values throw.
        /// </summary>
        public static int GetVarIntLength(long value)
        {
            if (value < 0)
                throw new CodecException(-1, "Failed to write variable length integer: " + value);
            if (value <= 0x3f)
                return 1;
            if (value <= 0x3fff)
                return 2;
            if (value <= 0x3fffffff)
                return 4;
            if (value <= 0x3fffffffffffffffL)
                return 8;
            return -1;
        }

        public void WriteVarInt(long value)
        {
            if (value >= 0 && value <= 0x3f) {
                WriteByte((byte)value);
            } else if (value >= 0 && value <= 0x3fff) {
                // Example: 300 (0x12c) becomes 0x41 0x2c, with the 0x40 marker placed above the
                // six high value bits.
                WriteByteValue(((int)value >> 8) | 0x40);
                WriteByteValue((int)value & 0xff);
            } else if (value >= 0 && value <= 0x3fffffff) {
                WriteByteValue(((int)(value >> 24 & 0xff) | 0x80));
                WriteByteValue((int)(value >> 16 & 0xff));
                WriteByteValue((int)(value >> 8 & 0xff));
                WriteByteValue((int)(value & 0xff));
            } else if (value >= 0 && value <= 0x3fffffffffffffffL) { 
                // 0xc0 sets both size bits, and the top byte already holds at most six value bits
                // because the range check has capped the value.
                WriteByteValue((int)(value >> 56 & 0xff) | 0xc0);
                WriteByteValue((int)(value >> 48 & 0xff));
                WriteByteValue((int)(value >> 40 & 0xff));
                WriteByteValue((int)(value >> 32 & 0xff));
                WriteByteValue((int)(value >> 24 & 0xff));
                WriteByteValue((int)(value >> 16 & 0xff));
                WriteByteValue((int)(value >> 8 & 0xff));
                WriteByteValue((int)(value & 0xff));
            } else {
                throw new CodecException(-1, "Failed to write variable length integer.");
            }
        }

        public void WriteVarIntWithLength(long value)
        {
            int length = 8;
            if (value >= 0 && value <= 0x3f)
                length = 1;
            else if (value >= 0 && value <= 0x3fff)
                length = 2;
            else if (value >= 0 && value <= 0x3fffffff)
                length = 4;
            else if (value >= 0 && value <= 0x3fffffffffffffffL)
                length = 8;
            else
                throw new CodecException(-1, "Invalid variable length integer.");

            // The size (1, 2, 4 or 8) always encodes in one byte, so 300 is written as 0x02 0x41
            // 0x2c.
            WriteVarInt(length);
            WriteVarInt(value);
        }

        public long ReadVarIntAndLength(int[] length)
        {
            long value = ReadByte() & 0xff;
            // The top two bits choose the size. For 0x41, (0x40 >> 6) is 1, so 1 << 1 = 2 bytes,
            // and masking leaves 1, which the next byte extends to (1 << 8) | 0x2c = 300.
            int valLen = 1 << (((int)value & 0xc0) >> 6);
            value &= 0x3f;
            // Callers that do not need the size may pass null or an empty array.
            if (length != null && length.Length != 0) {
                length[0] = valLen;
            }
            if (valLen == 1) {
                return value;
            } else if (valLen == 2) {
                return ((value << 8) | (ReadByte() & 0xff));
            } else if (valLen == 4) {
                return (value << 24 | ReadInt24());
            } else if (valLen == 8) {
                return (value << 56 | ReadInteger(7));
            } else {
                throw new CodecException(-1, "Failed to decode variable length integer.");
            }
        }

        public long ReadVarInt() { return ReadVarIntAndLength(null); }

        /// <summary>
        /// Reads what WriteVarIntWithLength writes and throws if the declared size differs from the
        /// size actually encoded. It hides the base ReadRemaining rather than overriding it.
        /// </summary>
        public new long ReadRemaining()
        {
            int originalLen = (int)ReadVarInt();
            int[] len = new int[1];
            long val = ReadVarIntAndLength(len);
            if (originalLen != len[0]) {
                throw new CodecException(-1, "Failed to decode length and variable length integer.");
            }
            return val;
        }

        public void WriteVarIntPair(long tag, long value)
        {
            WriteVarInt(tag);
            WriteVarIntWithLength(value);
        }

        public void WriteLengthPrefixedBytes(byte[] value)
        {
            // An empty array writes only the single 0 prefix byte.
            WriteVarInt((long)value.Length);
            if (value.Length != 0)
            {
                WriteBytes(value);
            }
        }

        public override void Reset()
        {
            Position = 0;
            Size = 0;
        }
    }
}
