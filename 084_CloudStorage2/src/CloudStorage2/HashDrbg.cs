using System;
using System.Security.Cryptography;

namespace CloudStorage2
{
    /// <summary>
    /// Hash_DRBG (SP 800-90A) with SHA-256, seeded from the system random source: a 440-bit
    /// state V and constant C; each request hashes V upwards for the output, then updates V.
    /// </summary>
    internal sealed class HashDrbg : RandomNumberGenerator
    {
        private const int SeedLength = 55;
        private byte[] v;
        private byte[] c;
        private long reseedCounter;

        public HashDrbg()
        {
            byte[] entropy = new byte[48];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(entropy);
            }
            v = HashDerive(entropy);
            byte[] seed = new byte[1 + SeedLength];
            Array.Copy(v, 0, seed, 1, SeedLength);
            c = HashDerive(seed);
            reseedCounter = 1;
        }

        private static byte[] Hash(byte[] data)
        {
            Sha256Hash sha = new Sha256Hash();
            return sha.ComputeHash(data);
        }

        /// <summary>Hash_df: SeedLength bytes from counter || bit count || input.</summary>
        private static byte[] HashDerive(byte[] input)
        {
            byte[] result = new byte[SeedLength];
            int bits = SeedLength * 8;
            byte[] block = new byte[5 + input.Length];
            block[1] = (byte)(bits >> 24);
            block[2] = (byte)(bits >> 16);
            block[3] = (byte)(bits >> 8);
            block[4] = (byte)bits;
            Array.Copy(input, 0, block, 5, input.Length);
            int done = 0;
            for (byte counter = 1; done < SeedLength; counter++)
            {
                block[0] = counter;
                byte[] h = Hash(block);
                int n = Math.Min(h.Length, SeedLength - done);
                Array.Copy(h, 0, result, done, n);
                done += n;
            }
            return result;
        }

        /// <summary>target = (target + value) mod 2^(8 * target.Length), both big-endian.</summary>
        private static void Add(byte[] target, byte[] value)
        {
            int carry = 0;
            for (int i = target.Length - 1, j = value.Length - 1; i >= 0; i--, j--)
            {
                int sum = target[i] + (j >= 0 ? value[j] : 0) + carry;
                target[i] = (byte)sum;
                carry = sum >> 8;
            }
        }

        public override void GetBytes(byte[] data)
        {
            lock (this)
            {
                byte[] w = (byte[])v.Clone();
                int done = 0;
                while (done < data.Length)
                {
                    byte[] h = Hash(w);
                    int n = Math.Min(h.Length, data.Length - done);
                    Array.Copy(h, 0, data, done, n);
                    done += n;
                    Add(w, new byte[] { 1 });
                }
                byte[] prefixed = new byte[1 + SeedLength];
                prefixed[0] = 3;
                Array.Copy(v, 0, prefixed, 1, SeedLength);
                byte[] hv = Hash(prefixed);
                Add(v, hv);
                Add(v, c);
                Add(v, ToBigEndian(reseedCounter));
                reseedCounter++;
            }
        }

        private static byte[] ToBigEndian(long value)
        {
            byte[] b = new byte[8];
            for (int i = 7; i >= 0; i--)
            {
                b[i] = (byte)value;
                value >>= 8;
            }
            return b;
        }

        public override void GetNonZeroBytes(byte[] data)
        {
            byte[] one = new byte[1];
            for (int i = 0; i < data.Length; i++)
            {
                do
                {
                    GetBytes(one);
                }
                while (one[0] == 0);
                data[i] = one[0];
            }
        }
    }
}
