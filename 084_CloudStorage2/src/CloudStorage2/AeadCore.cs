using System;
using System.Security.Cryptography;

namespace CloudStorage2
{
    /// <summary>
    /// AES-OCB (RFC 7253) over an AesAeadAlgorithm.AeadState: Begin starts a message (key, nonce,
    /// associated data, tag size), ProcessBlocks runs whole blocks, Finish runs the last part and gives the tag.
    /// As an algorithm object it is AesAeadAlgorithm.
    /// </summary>
    internal sealed class AeadCore : AesAeadAlgorithm
    {
        private static void Xor(byte[] target, byte[] value)
        {
            for (int i = 0; i < 16; i++) target[i] ^= value[i];
        }

        /// <summary>Doubling in GF(2^128), big-endian as RFC 7253 defines it.</summary>
        private static byte[] Double(byte[] block)
        {
            byte[] result = new byte[16];
            int carry = block[0] >> 7;
            for (int i = 0; i < 15; i++) result[i] = (byte)((block[i] << 1) | (block[i + 1] >> 7));
            result[15] = (byte)((block[15] << 1) ^ (carry == 1 ? 0x87 : 0));
            return result;
        }

        private static byte[] LValue(AesAeadAlgorithm.AeadState s, int index)
        {
            while (s.lTable.Count <= index) s.lTable.Add(Double(s.lTable[s.lTable.Count - 1]));
            return s.lTable[index];
        }

        private static int TrailingZeros(int i)
        {
            int n = 0;
            while ((i & 1) == 0) { i >>= 1; n++; }
            return n;
        }

        private static byte[] Encipher(AesAeadAlgorithm.AeadState s, byte[] block)
        {
            byte[] b = (byte[])block.Clone();
            AesCipher.EncryptBlock(b, s.roundKeysEncrypt, s.rounds);
            return b;
        }

        /// <summary>Starts a message: key schedule, L values, the nonce's first offset and HASH(K, A).</summary>
        public static void Begin(AesAeadAlgorithm.AeadState s, bool encrypt, byte[] key, byte[] nonce, byte[] associatedData, int tagBits)
        {
            if (nonce == null || nonce.Length == 0 || nonce.Length > 15) throw new CryptographicException("Invalid nonce size.");
            s.roundKeysEncrypt = new uint[64];
            s.roundKeysDecrypt = new uint[64];
            s.rounds = AesCipher.ExpandKey(key, 0, key.Length, s.roundKeysEncrypt, s.roundKeysDecrypt);
            s.tagLength = tagBits / 8;
            s.lStar = Encipher(s, new byte[16]);
            s.delta = Double(s.lStar);
            s.lTable.Clear();
            s.lTable.Add(Double(s.delta));
            byte[] n = new byte[16];
            n[0] = (byte)((tagBits % 128) << 1);
            Array.Copy(nonce, 0, n, 16 - nonce.Length, nonce.Length);
            n[15 - nonce.Length] |= 1;
            int bottom = n[15] & 0x3F;
            n[15] &= 0xC0;
            byte[] ktop = Encipher(s, n);
            byte[] stretch = new byte[24];
            Array.Copy(ktop, stretch, 16);
            for (int i = 0; i < 8; i++) stretch[16 + i] = (byte)(ktop[i] ^ ktop[i + 1]);
            s.offset = new byte[16];
            int byteShift = bottom / 8, bitShift = bottom % 8;
            for (int i = 0; i < 16; i++)
            {
                int hi = stretch[i + byteShift] << bitShift;
                int lo = bitShift == 0 ? 0 : stretch[i + byteShift + 1] >> (8 - bitShift);
                s.offset[i] = (byte)(hi | lo);
            }
            s.checksum = new byte[16];
            s.blockCounter = 0;
            s.decrypting = !encrypt;
            s.headerBlock = Hash(s, associatedData ?? new byte[0]);
        }

        private static byte[] Hash(AesAeadAlgorithm.AeadState s, byte[] a)
        {
            byte[] sum = new byte[16], offset = new byte[16];
            int full = a.Length / 16;
            for (int i = 1; i <= full; i++)
            {
                Xor(offset, LValue(s, TrailingZeros(i)));
                byte[] block = new byte[16];
                Array.Copy(a, (i - 1) * 16, block, 0, 16);
                Xor(block, offset);
                Xor(sum, Encipher(s, block));
            }
            int rest = a.Length % 16;
            if (rest > 0)
            {
                Xor(offset, s.lStar);
                byte[] block = new byte[16];
                Array.Copy(a, full * 16, block, 0, rest);
                block[rest] = 0x80;
                Xor(block, offset);
                Xor(sum, Encipher(s, block));
            }
            return sum;
        }

        /// <summary>Runs whole 16-byte blocks (deciphering for a decrypting state).</summary>
        public static void ProcessBlocks(AesAeadAlgorithm.AeadState s, byte[] input, int inputOffset, int inputCount, byte[] output, int outputOffset)
        {
            if (inputCount % 16 != 0) throw new CryptographicException("OCB data before the last part must come in whole blocks.");
            bool decrypt = s.decrypting;
            for (int pos = 0; pos < inputCount; pos += 16)
            {
                s.blockCounter++;
                Xor(s.offset, LValue(s, TrailingZeros(s.blockCounter)));
                byte[] block = new byte[16];
                Array.Copy(input, inputOffset + pos, block, 0, 16);
                if (!decrypt) Xor(s.checksum, block);
                Xor(block, s.offset);
                if (decrypt) AesCipher.DecryptBlock(block, s.roundKeysDecrypt, s.rounds);
                else AesCipher.EncryptBlock(block, s.roundKeysEncrypt, s.rounds);
                Xor(block, s.offset);
                if (decrypt) Xor(s.checksum, block);
                Array.Copy(block, 0, output, outputOffset + pos, 16);
            }
        }

        /// <summary>Runs the last part in place (whole blocks, then the partial one) and writes the tag.</summary>
        public static void Finish(AesAeadAlgorithm.AeadState s, byte[] data, byte[] tag)
        {
            bool decrypt = s.decrypting;
            int full = data.Length / 16 * 16;
            ProcessBlocks(s, data, 0, full, data, 0);
            int rest = data.Length - full;
            if (rest > 0)
            {
                Xor(s.offset, s.lStar);
                byte[] pad = Encipher(s, s.offset);
                byte[] last = new byte[16];
                for (int i = 0; i < rest; i++)
                {
                    byte plain = decrypt ? (byte)(data[full + i] ^ pad[i]) : data[full + i];
                    data[full + i] ^= pad[i];
                    last[i] = plain;
                }
                last[rest] = 0x80;
                Xor(s.checksum, last);
            }
            byte[] t = (byte[])s.checksum.Clone();
            Xor(t, s.offset);
            Xor(t, s.delta);
            t = Encipher(s, t);
            Xor(t, s.headerBlock);
            Array.Copy(t, tag, Math.Min(tag.Length, 16));
        }
    }
}
