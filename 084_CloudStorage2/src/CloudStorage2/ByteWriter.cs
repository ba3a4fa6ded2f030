using System;

namespace CloudStorage2
{
    /// <summary>
    /// The byte buffer with little-endian numbers, for the Windows structures (the Schannel
    /// application-protocol list, NTLM blobs): G 1 byte, Z 2, db 4 and dU 8.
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

        public new void G(int value) { WriteLittleEndian(value, 1); }
        public new void Z(int value) { WriteLittleEndian(value, 2); }
        public new void db(int value) { WriteLittleEndian(value, 4); }
        public new void dU(long value) { WriteLittleEndian(value, 8); }
    }
}
