/*
 * Computes an Adler-32 checksum. Update folds each byte of a slice into two running sums, each
 * reduced modulo 65521. GetValue and GetBytes read the combined result at any point. The sums
 * start at 1 and 0, so empty input gives the value 1.
 */
namespace CloudStorage2
{
    sealed class Adler32Checksum : IStreamLengthSource
    {
        internal int SumA;       // first 16 bits of data from user
        internal int SumB;       // second 16 bits of 'meaningful' data.
        internal int Modulus = 65521; // largest prime below 65536

        public Adler32Checksum()
        {
            SumA = 1;
            SumB = 0;
        }

        public void Update(byte[] a, int b, int c)
        {
            for (int i = b; i < b + c; i++)
            {
                SumA = (SumA + (a[i] & 0xFF)) % Modulus;
                SumB = (SumB + SumA) % Modulus;
            }
        }

        public long GetValue()
        {
            // SumB fills the upper 16 bits and SumA the lower. For example, SumB 2 and SumA 3 give
            // 131075.
            return ((long)SumB << 16) + SumA;
        }

        public byte[] GetBytes()
        {
            long l = GetValue();
            byte[] b = new byte[4];
            for (int i = 0; i < 4; i++)
                b[i] = (byte)((l >> (24 - (8 * i))) & 0xFF);
            return b;
        }
    }
}
