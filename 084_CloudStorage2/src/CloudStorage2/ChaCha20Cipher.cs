/*
 * Generates a 20-round ChaCha keystream from a 32-byte key, a 12- or 8-byte nonce and a block
 * counter, and XORs it into byte arrays in place. Initialize loads the state through InitState.
 * Each XorKeyStream call continues where the previous one stopped inside the current 64-byte
 * keystream block, because position is kept modulo 64. ApplyKeyStream produces a new block each
 * time the running offset reaches a 64-byte boundary, then increments state[12]. Reset zeroes
 * everything, so Initialize must follow it before keystream is used.
 */
namespace CloudStorage2
{
    using System;
    using System.Security.Cryptography;

    internal sealed class ChaCha20Cipher
    {
        /// <summary>
        /// Input words: constants, key, counter and nonce; state[12] advances once per generated
        /// block.
        /// </summary>
        private uint[] state = new uint[16];
        /// <summary>
        /// Scratch copy that Block permutes.
        /// </summary>
        private uint[] working = new uint[16];
        /// <summary>
        /// Last generated 64-byte block, reused by later calls until the offset wraps.
        /// </summary>
        private byte[] keyStream = new byte[64];
        /// <summary>
        /// Offset into keyStream from which the next byte is taken.
        /// </summary>
        private int position = 0;
        private ulong counter = 0;

        public ChaCha20Cipher()
        {
            this.Reset();
        }

        public void Reset()
        {
            for (int i = 0; i < 16; i++)
            {
                state[i] = working[i] = 0;
            }
            for (int i = 0; i < 64; i++)
            {
                keyStream[i] = 0;
            }
            position = 0;
            counter = 0;
        }

        /// <summary>
        /// Only loads state; position and keyStream are left as they are, so call Reset first when
        /// reusing an instance.
        /// </summary>
        public void Initialize(byte[] key, byte[] nonce, long initialCounter)
        {
            InitState(state, key, nonce, initialCounter);
        }

        /// <summary>
        /// Advances position by the data length modulo 64. After 10 bytes it is 10, and the next
        /// call resumes at byte 10 of the same block; after 70 bytes it is 6.
        /// </summary>
        public void XorKeyStream(byte[] data)
        {
            ApplyKeyStream(data, state, working, keyStream, position);
            position += data.Length;
            position %= 64;
        }

        /// <summary>
        /// Has the same body as XorKeyStream.
        /// </summary>
        public void XorKeyStreamSeparate(byte[] data)
        {
            ApplyKeyStream(data, state, working, keyStream, position);
            position += data.Length;
            position %= 64;
        }


        /// <summary>
        /// Each loop iteration is a double round: four quarter rounds down the columns, then four
        /// along the diagonals, so 20 rounds take 10 iterations. The input words are then added
        /// back and written out little-endian.
        /// </summary>
        private static void Block(int rounds, uint[] input, uint[] x, byte[] output)
        {
            System.Array.Copy(input, 0, x, 0, 16);

            for (int i = rounds; i > 0; i -= 2)
            {
                x[0] += x[4];
                x[12] = RotateLeft((x[12] ^ x[0]), 16);
                x[8] += x[12];
                x[4] = RotateLeft((x[4] ^ x[8]), 12);
                x[0] += x[4];
                x[12] = RotateLeft((x[12] ^ x[0]), 8);
                x[8] += x[12];
                x[4] = RotateLeft((x[4] ^ x[8]), 7);
                x[1] += x[5];
                x[13] = RotateLeft((x[13] ^ x[1]), 16);
                x[9] += x[13];
                x[5] = RotateLeft((x[5] ^ x[9]), 12);
                x[1] += x[5];
                x[13] = RotateLeft((x[13] ^ x[1]), 8);
                x[9] += x[13];
                x[5] = RotateLeft((x[5] ^ x[9]), 7);
                x[2] += x[6];
                x[14] = RotateLeft((x[14] ^ x[2]), 16);
                x[10] += x[14];
                x[6] = RotateLeft((x[6] ^ x[10]), 12);
                x[2] += x[6];
                x[14] = RotateLeft((x[14] ^ x[2]), 8);
                x[10] += x[14];
                x[6] = RotateLeft((x[6] ^ x[10]), 7);
                x[3] += x[7];
                x[15] = RotateLeft((x[15] ^ x[3]), 16);
                x[11] += x[15];
                x[7] = RotateLeft((x[7] ^ x[11]), 12);
                x[3] += x[7];
                x[15] = RotateLeft((x[15] ^ x[3]), 8);
                x[11] += x[15];
                x[7] = RotateLeft((x[7] ^ x[11]), 7);
                x[0] += x[5];
                x[15] = RotateLeft((x[15] ^ x[0]), 16);
                x[10] += x[15];
                x[5] = RotateLeft((x[5] ^ x[10]), 12);
                x[0] += x[5];
                x[15] = RotateLeft((x[15] ^ x[0]), 8);
                x[10] += x[15];
                x[5] = RotateLeft((x[5] ^ x[10]), 7);
                x[1] += x[6];
                x[12] = RotateLeft((x[12] ^ x[1]), 16);
                x[11] += x[12];
                x[6] = RotateLeft((x[6] ^ x[11]), 12);
                x[1] += x[6];
                x[12] = RotateLeft((x[12] ^ x[1]), 8);
                x[11] += x[12];
                x[6] = RotateLeft((x[6] ^ x[11]), 7);
                x[2] += x[7];
                x[13] = RotateLeft((x[13] ^ x[2]), 16);
                x[8] += x[13];
                x[7] = RotateLeft((x[7] ^ x[8]), 12);
                x[2] += x[7];
                x[13] = RotateLeft((x[13] ^ x[2]), 8);
                x[8] += x[13];
                x[7] = RotateLeft((x[7] ^ x[8]), 7);
                x[3] += x[4];
                x[14] = RotateLeft((x[14] ^ x[3]), 16);
                x[9] += x[14];
                x[4] = RotateLeft((x[4] ^ x[9]), 12);
                x[3] += x[4];
                x[14] = RotateLeft((x[14] ^ x[3]), 8);
                x[9] += x[14];
                x[4] = RotateLeft((x[4] ^ x[9]), 7);
            }

            for (int i = 0; i < 16; i++)
            {
                WriteUInt32LE(x[i] + input[i], output, i * 4);
            }
        }

        private static uint[] Sigma = new uint[] { 0x61707865, 0x3320646E, 0x79622D32, 0x6B206574 };

        private static uint ReadUInt32LE(byte[] buffer, int offset)
        {
            return (uint)(buffer[offset] & 0xff | (buffer[offset + 1] << 8) & 0xff00 | (buffer[offset + 2] << 16) & 0xff0000 | (buffer[offset + 3] << 24) & 0xff000000);
        }

        public static void WriteUInt32LE(uint value, byte[] buffer, int offset)
        {
            buffer[offset++] = (byte)value;
            buffer[offset++] = (byte)(value >> 8);
            buffer[offset++] = (byte)(value >> 16);
            buffer[offset++] = (byte)(value >> 24);
        }

        /// <summary>
        /// C# masks a uint shift count to its low 5 bits, so shifting right by -bits equals
        /// shifting by 32 - bits; for example, bits 12 shifts right by 20.
        /// </summary>
        private static uint RotateLeft(uint value, int bits)
        {
            return (value << bits) | (value >> -bits);
        }

        /// <summary>
        /// The key must have at least 32 bytes. A 12-byte nonce gets a 32-bit counter in word 12,
        /// while an 8-byte nonce gets the 64-bit counter split over words 12 and 13. Any other
        /// nonce length leaves words 12 to 15 unchanged.
        /// </summary>
        public static void InitState(uint[] state, byte[] key, byte[] nonce, long initialCounter)
        {
            System.Array.Copy(Sigma, 0, state, 0, 4);
            state[4] = ReadUInt32LE(key, 0);
            state[5] = ReadUInt32LE(key, 4);
            state[6] = ReadUInt32LE(key, 8);
            state[7] = ReadUInt32LE(key, 12);
            state[8] = ReadUInt32LE(key, 16);
            state[9] = ReadUInt32LE(key, 20);
            state[10] = ReadUInt32LE(key, 24);
            state[11] = ReadUInt32LE(key, 28);

            if (nonce.Length == 12)
            {
                state[12] = (uint)initialCounter;
                state[13] = ReadUInt32LE(nonce, 0);
                state[14] = ReadUInt32LE(nonce, 4);
                state[15] = ReadUInt32LE(nonce, 8);
            }
            else if (nonce.Length == 8)
            {
                state[12] = (uint)initialCounter;
                state[13] = (uint)(initialCounter >> 32);
                state[14] = ReadUInt32LE(nonce, 0);
                state[15] = ReadUInt32LE(nonce, 4);
            }
        }

        /// <summary>
        /// position is passed by value, so the caller must advance its own copy. A block is
        /// generated only when the running offset is 0 modulo 64, so a call starting at 0 generates
        /// one before its first byte, using the counter value from before the increment.
        /// </summary>
        internal static void ApplyKeyStream(byte[] data, uint[] state, uint[] working, byte[] keyStream, int position)
        {
            /**
             * Encrypt/decrypt plain.
             */
            int index;

            for (int m = 0; m < data.Length; m++)
            {
                index = (m + position) % 64;

                if (index == 0)
                {
                    Block(20, state, working, keyStream);

                    // Only word 12 is incremented, so a wrap to 0 throws rather than carrying into
                    // word 13, even with an 8-byte nonce.
                    if (++state[12] == 0)
                    {
                        throw new CryptographicException("The ChaCha counter overflow.");
                    }
                }

                data[m] = (byte)((int)keyStream[index] ^ data[m]);
            }
        }
    }
}
