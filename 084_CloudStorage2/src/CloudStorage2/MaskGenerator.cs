using System;

namespace CloudStorage2
{
    /// <summary>MGF1 (RFC 8017 B.2.1) over one of the library's own hash algorithms, chosen by name.</summary>
    internal sealed class MaskGenerator
    {
        private string hashName = "sha1";

        /// <summary>Sets the hash; an unknown name throws here.</summary>
        public void SetHashAlgorithm(string name)
        {
            new HashDigest().SelectAlgorithm(name);
            hashName = name;
        }

        /// <summary>length bytes of Hash(seed || counter) for counter 0, 1, 2 ...</summary>
        public byte[] GenerateMask(byte[] seed, int length)
        {
            byte[] mask = new byte[length];
            byte[] block = new byte[seed.Length + 4];
            Array.Copy(seed, block, seed.Length);
            int done = 0;
            for (int counter = 0; done < length; counter++)
            {
                block[seed.Length] = (byte)(counter >> 24);
                block[seed.Length + 1] = (byte)(counter >> 16);
                block[seed.Length + 2] = (byte)(counter >> 8);
                block[seed.Length + 3] = (byte)counter;
                HashDigest digest = new HashDigest();
                digest.SelectAlgorithm(hashName);
                digest.Transform(block, 0, block.Length, true);
                byte[] h = digest.GetHash();
                int n = Math.Min(h.Length, length - done);
                Array.Copy(h, 0, mask, done, n);
                done += n;
            }
            return mask;
        }
    }
}
