using System;

namespace CloudStorage2
{
    /// <summary>
    /// The byte buffer with little-endian numbers, for the Windows structures (the Schannel
    /// application-protocol list, NTLM blobs): WriteUInt8 1 byte, WriteUInt16 2, WriteUInt32 4 and WriteUInt64 8, and the numbers
    /// read or put at a place.
    /// </summary>
    internal sealed class ByteWriter : ByteReader
    {
        public ByteWriter()
        {
        }

        public ByteWriter(byte[] source) : base(source)
        {
        }

        private void WriteLittleEndian(long value, int bytes)
        {
            WriteBytes(ByteArrayHelper.LittleEndianBytes(value, bytes));
        }

        protected override bool LittleEndian { get { return true; } }

        public override void WriteUInt8(int value) { WriteLittleEndian(value, 1); }
        public override void WriteUInt16(int value) { WriteLittleEndian(value, 2); }
        public override void WriteUInt32(int value) { WriteLittleEndian(value, 4); }
        public override void WriteUInt64(long value) { WriteLittleEndian(value, 8); }
    }
}
