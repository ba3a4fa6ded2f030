using System;
using System.Numerics;
using System.Security.Cryptography;

namespace CloudStorage2
{
    /// <summary>
    /// MD2 (RFC 1319). Its S-table is the permutation of 0..255 that the RFC derives from the
    /// decimal digits of pi; it is computed once.
    /// </summary>
    internal sealed class Md2HashAlgorithm : HashAlgorithm
    {
        private static byte[] table;
        private readonly byte[] state = new byte[48];
        private readonly byte[] checksum = new byte[16];
        private readonly byte[] buffer = new byte[16];
        private int count;

        public Md2HashAlgorithm()
        {
            HashSizeValue = 128;
            Initialize();
        }

        private static byte[] Table()
        {
            if (table != null) return table;
            string digits = PiDigits(1000);
            int position = 0;
            Func<int> next = () => digits[position++] - '0';
            int[] s = new int[256];
            for (int i = 0; i < 256; i++) s[i] = i;
            for (int i = 2; i <= 256; i++)
            {
                int j;
                while (true)
                {
                    int x = next(), y = 10;
                    if (i > 10) { x = x * 10 + next(); y = 100; }
                    if (i > 100) { x = x * 10 + next(); y = 1000; }
                    if (x < i * (y / i)) { j = x % i; break; }
                }
                int t = s[j]; s[j] = s[i - 1]; s[i - 1] = t;
            }
            byte[] result = new byte[256];
            for (int i = 0; i < 256; i++) result[i] = (byte)s[i];
            table = result;
            return result;
        }

        /// <summary>The first n decimal digits of pi ("31415..."), by Machin's formula.</summary>
        private static string PiDigits(int n)
        {
            BigInteger one = BigInteger.Pow(10, n + 20);
            BigInteger pi = 16 * ArcTan(5, one) - 4 * ArcTan(239, one);
            return pi.ToString().Substring(0, n);
        }

        private static BigInteger ArcTan(int inverse, BigInteger one)
        {
            BigInteger term = one / inverse, sum = term, squared = inverse * inverse;
            for (int k = 1; !term.IsZero; k++)
            {
                term /= squared;
                BigInteger part = term / (2 * k + 1);
                sum = (k & 1) == 1 ? sum - part : sum + part;
            }
            return sum;
        }

        public override void Initialize()
        {
            Array.Clear(state, 0, 48);
            Array.Clear(checksum, 0, 16);
            count = 0;
        }

        private void Block(byte[] block)
        {
            byte[] s = Table();
            byte last = checksum[15];
            for (int j = 0; j < 16; j++)
            {
                checksum[j] ^= s[block[j] ^ last];
                last = checksum[j];
            }
            Compress(block);
        }

        private void Compress(byte[] block)
        {
            byte[] s = Table();
            for (int j = 0; j < 16; j++)
            {
                state[16 + j] = block[j];
                state[32 + j] = (byte)(state[16 + j] ^ state[j]);
            }
            int t = 0;
            for (int j = 0; j < 18; j++)
            {
                for (int k = 0; k < 48; k++) t = state[k] ^= s[t];
                t = (t + j) & 0xFF;
            }
        }

        protected override void HashCore(byte[] array, int ibStart, int cbSize)
        {
            for (int i = 0; i < cbSize; i++)
            {
                buffer[count++] = array[ibStart + i];
                if (count == 16)
                {
                    Block(buffer);
                    count = 0;
                }
            }
        }

        protected override byte[] HashFinal()
        {
            int pad = 16 - count;
            for (int i = count; i < 16; i++) buffer[i] = (byte)pad;
            Block(buffer);
            Compress((byte[])checksum.Clone());
            byte[] result = new byte[16];
            Array.Copy(state, result, 16);
            Initialize();
            return result;
        }
    }
}
