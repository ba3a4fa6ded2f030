namespace CloudStorage2
{
    /// <summary>One CRC-32 (reflected, polynomial 0xEDB88320) step per byte, without the initial and final inversion.</summary>
    internal static class Crc32Table
    {
        private static readonly uint[] table = MakeTable();

        private static uint[] MakeTable()
        {
            uint[] t = new uint[256];
            for (uint n = 0; n < 256; n++)
            {
                uint c = n;
                for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
                t[n] = c;
            }
            return t;
        }

        public static uint Update(uint crc, byte value)
        {
            return table[(crc ^ value) & 0xFF] ^ (crc >> 8);
        }
    }
}
