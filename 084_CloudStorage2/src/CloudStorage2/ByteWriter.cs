using System;

namespace CloudStorage2
{
    /// <summary>
    /// The byte buffer with little-endian numbers, for the Windows structures (the Schannel
    /// application-protocol list, NTLM blobs): G 1 byte, Z 2, db 4 and dU 8, and the numbers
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
            f(ByteArrayHelper.dC(value, bytes));
        }

        protected override bool LittleEndian { get { return true; } }

        public override void G(int value) { WriteLittleEndian(value, 1); }
        public override void Z(int value) { WriteLittleEndian(value, 2); }
        public override void db(int value) { WriteLittleEndian(value, 4); }
        public override void dU(long value) { WriteLittleEndian(value, 8); }
    }
}
