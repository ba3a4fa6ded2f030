/*
 * Provides three HashAlgorithm subclasses that take data in through HashCore and produce a digest
 * in HashFinal; the base class routes TransformBlock and ComputeHash into these two methods.
 * BlockDigest128 and Md5Digest both gather input into 64-byte blocks and fold each full block into
 * a four-word state that starts from the same four constants. At the end each appends a 0x80 byte,
 * zero padding and the little-endian bit length, then emits the state as 16 little-endian bytes.
 * Md5Digest raises an error unless CryptoProviderBase.allowWeakAlgorithms is set, and it can clone
 * its running state. DualHashAlgorithm feeds the same bytes to an Md5Digest and a Sha1Hash and
 * joins their two results.
 */
using System;
using System.Security.Cryptography;

namespace CloudStorage2
{

    /// <summary>
    /// Gathers input in a 64-byte buffer and compresses each full buffer with three rounds of
    /// sixteen steps over four 32-bit registers. Unlike Md5Digest, a step does not add another
    /// register after its rotation.
    /// </summary>
    internal sealed class BlockDigest128 : HashAlgorithm
    {
        /// <summary>
        /// Running chaining value. ProcessBlock adds each block's result into it, and HashFinal
        /// writes it out and then zeros it.
        /// </summary>
        private uint[] state = new uint[4];
        /// <summary>
        /// Holds the bytes of the current partial block. bufferLength counts how many of them are
        /// valid, and ProcessBlock resets that count to zero.
        /// </summary>
        private byte[] buffer = new byte[64];
        /// <summary>
        /// Scratch array of sixteen words decoded from buffer on every ProcessBlock call. It is
        /// reused across calls rather than allocated for each block.
        /// </summary>
        private uint[] block = new uint[16];
        private int bufferLength = 0;
        /// <summary>
        /// Total bytes hashed since Initialize. HashFinal multiplies it by 8 in place to get the
        /// bit length it appends.
        /// </summary>
        private long byteCount = 0;

        public BlockDigest128()
        {
            // HashSizeValue is in bits, so 128 matches the 16-byte HashValue built in HashFinal.
            base.HashSizeValue = 128;
            Initialize();
        }

        public override void Initialize()
        {
            // Clears the counters but not the buffer bytes. Stale bytes past bufferLength are
            // overwritten before ProcessBlock reads them, because ProcessBlock only runs on a full
            // or fully padded buffer.
            byteCount = bufferLength = 0;
            state[0] = 0x67452301;
            state[1] = 0xefcdab89;
            state[2] = 0x98badcfe;
            state[3] = 0x10325476;
        }

        protected override void HashCore(byte[] array, int offset, int count)
        {
            // Each pass copies as much as fits in the rest of the current block. With 10 bytes
            // already buffered and 100 arriving, the first pass copies 54 and compresses, and the
            // second copies the remaining 46 and leaves them buffered.
            while (count > 0)
            {
                int chunk = Math.Min(count, 64 - bufferLength);
                Array.Copy(array, offset, buffer, bufferLength, chunk);

                count = count - chunk;
                offset = offset + chunk;
                byteCount = byteCount + chunk;
                bufferLength += chunk;

                // ProcessBlock resets bufferLength to zero, so the next pass starts a fresh block.
                // A call with count 0 does nothing.
                if (bufferLength == 64)
                {
                    ProcessBlock();
                }
            }
        }

        protected override byte[] HashFinal()
        {
            // bufferLength is below 64 here because HashCore compresses a buffer as soon as it is
            // full, so the 0x80 marker byte always fits.
            buffer[bufferLength++] = 0x80;

            // The last eight bytes of a block hold the length. If the marker pushed the buffer
            // past 56, the rest is zero-filled and compressed, and the length goes into a new
            // block. 55 buffered bytes end at exactly 56 and need one block; 56 buffered bytes end
            // at 57 and need two.
            if (bufferLength > 56)
            {
                while (bufferLength < 64) buffer[bufferLength++] = 0;
                ProcessBlock();
            }

            while (bufferLength < 56) buffer[bufferLength++] = 0;

            // Converts bytes to bits. The loop then runs twice, writing the low 32 bits and then
            // the high 32 bits, each little-endian, into bytes 56 to 63.
            byteCount *= 8;
            while (bufferLength < 64)
            {
                buffer[bufferLength++] = (byte)(byteCount & 0xFF);
                buffer[bufferLength++] = (byte)(byteCount >> 8);
                buffer[bufferLength++] = (byte)(byteCount >> 16);
                buffer[bufferLength++] = (byte)(byteCount >> 24);
                byteCount >>= 32;
            }

            ProcessBlock();

            // Each state word becomes four little-endian bytes and is zeroed once copied, so
            // Initialize must run before this instance hashes again.
            base.HashValue = new byte[16];
            for (int word = 0, index = 0; word < 4; word++)
            {
                base.HashValue[index++] = (byte)(state[word] & 0xFF);
                base.HashValue[index++] = (byte)(state[word] >> 8);
                base.HashValue[index++] = (byte)(state[word] >> 16);
                base.HashValue[index++] = (byte)(state[word] >> 24);
                state[word] = 0;
            }
            return base.HashValue;
        }

        private void ProcessBlock() {
            // unchecked keeps every addition wrapping modulo 2^32, even in builds with overflow
            // checking turned on.
            unchecked {

                uint a = state[0], b = state[1], c = state[2], d = state[3];

                // C# evaluates operands left to right, so the four index++ reads take the bytes in
                // order and build each word little-endian: bytes 01 02 03 04 give 0x04030201.
                for (int word = 0, index = 0; word < 16; word++) {
                    block[word] = (uint)(buffer[index++] & 0xFF | buffer[index++] << 8 & 0xFF00 | buffer[index++] << 16 & 0xFF0000) | (uint)buffer[index++] << 24 & 0xFF000000;
                }

                // Round one uses the selection function, which takes bits of c where b is set and
                // bits of d elsewhere. It reads message words 0 to 15 in order, with rotations
                // cycling 3, 7, 11, 19.
                a += (b & c | ~b & d) + block[0];
                a = a << 3 | a >> 29;
                d += (a & b | ~a & c) + block[1];
                d = d << 7 | d >> 25;
                c += (d & a | ~d & b) + block[2];
                c = c << 11 | c >> 21;
                b += (c & d | ~c & a) + block[3];
                b = b << 19 | b >> 13;
                a += (b & c | ~b & d) + block[4];
                a = a << 3 | a >> 29;
                d += (a & b | ~a & c) + block[5];
                d = d << 7 | d >> 25;
                c += (d & a | ~d & b) + block[6];
                c = c << 11 | c >> 21;
                b += (c & d | ~c & a) + block[7];
                b = b << 19 | b >> 13;
                a += (b & c | ~b & d) + block[8];
                a = a << 3 | a >> 29;
                d += (a & b | ~a & c) + block[9];
                d = d << 7 | d >> 25;
                c += (d & a | ~d & b) + block[10];
                c = c << 11 | c >> 21;
                b += (c & d | ~c & a) + block[11];
                b = b << 19 | b >> 13;
                a += (b & c | ~b & d) + block[12];
                a = a << 3 | a >> 29;
                d += (a & b | ~a & c) + block[13];
                d = d << 7 | d >> 25;
                c += (d & a | ~d & b) + block[14];
                c = c << 11 | c >> 21;
                b += (c & d | ~c & a) + block[15];
                b = b << 19 | b >> 13;

                // Round two uses the majority of three registers plus a fixed constant. It takes
                // message words column-wise (0, 4, 8, 12, 1, 5, ...), with rotations 3, 5, 9, 13.
                a += (b & c | b & d | c & d) + block[0] + 1518500249;
                a = a << 3 | a >> 29;
                d += (a & b | a & c | b & c) + block[4] + 1518500249;
                d = d << 5 | d >> 27;
                c += (d & a | d & b | a & b) + block[8] + 1518500249;
                c = c << 9 | c >> 23;
                b += (c & d | c & a | d & a) + block[12] + 1518500249;
                b = b << 13 | b >> 19;
                a += (b & c | b & d | c & d) + block[1] + 1518500249;
                a = a << 3 | a >> 29;
                d += (a & b | a & c | b & c) + block[5] + 1518500249;
                d = d << 5 | d >> 27;
                c += (d & a | d & b | a & b) + block[9] + 1518500249;
                c = c << 9 | c >> 23;
                b += (c & d | c & a | d & a) + block[13] + 1518500249;
                b = b << 13 | b >> 19;
                a += (b & c | b & d | c & d) + block[2] + 1518500249;
                a = a << 3 | a >> 29;
                d += (a & b | a & c | b & c) + block[6] + 1518500249;
                d = d << 5 | d >> 27;
                c += (d & a | d & b | a & b) + block[10] + 1518500249;
                c = c << 9 | c >> 23;
                b += (c & d | c & a | d & a) + block[14] + 1518500249;
                b = b << 13 | b >> 19;
                a += (b & c | b & d | c & d) + block[3] + 1518500249;
                a = a << 3 | a >> 29;
                d += (a & b | a & c | b & c) + block[7] + 1518500249;
                d = d << 5 | d >> 27;
                c += (d & a | d & b | a & b) + block[11] + 1518500249;
                c = c << 9 | c >> 23;
                b += (c & d | c & a | d & a) + block[15] + 1518500249;
                b = b << 13 | b >> 19;

                // Round three uses the XOR of three registers plus a second constant. It takes
                // message words in bit-reversed index order (0, 8, 4, 12, 2, 10, ...), with
                // rotations 3, 9, 11, 15.
                a += (b ^ c ^ d) + block[0] + 1859775393;
                a = a << 3 | a >> 29;
                d += (a ^ b ^ c) + block[8] + 1859775393;
                d = d << 9 | d >> 23;
                c += (d ^ a ^ b) + block[4] + 1859775393;
                c = c << 11 | c >> 21;
                b += (c ^ d ^ a) + block[12] + 1859775393;
                b = b << 15 | b >> 17;
                a += (b ^ c ^ d) + block[2] + 1859775393;
                a = a << 3 | a >> 29;
                d += (a ^ b ^ c) + block[10] + 1859775393;
                d = d << 9 | d >> 23;
                c += (d ^ a ^ b) + block[6] + 1859775393;
                c = c << 11 | c >> 21;
                b += (c ^ d ^ a) + block[14] + 1859775393;
                b = b << 15 | b >> 17;
                a += (b ^ c ^ d) + block[1] + 1859775393;
                a = a << 3 | a >> 29;
                d += (a ^ b ^ c) + block[9] + 1859775393;
                d = d << 9 | d >> 23;
                c += (d ^ a ^ b) + block[5] + 1859775393;
                c = c << 11 | c >> 21;
                b += (c ^ d ^ a) + block[13] + 1859775393;
                b = b << 15 | b >> 17;
                a += (b ^ c ^ d) + block[3] + 1859775393;
                a = a << 3 | a >> 29;
                d += (a ^ b ^ c) + block[11] + 1859775393;
                d = d << 9 | d >> 23;
                c += (d ^ a ^ b) + block[7] + 1859775393;
                c = c << 11 | c >> 21;
                b += (c ^ d ^ a) + block[15] + 1859775393;
                b = b << 15 | b >> 17;

                // The block's registers are added to the prior state rather than replacing it.
                state[0] += a;
                state[1] += b;
                state[2] += c;
                state[3] += d;

                // Marks the buffer empty. Both HashCore and HashFinal rely on this reset after
                // every compression.
                bufferLength = 0;
            }
        }
    }
    /// <summary>
    /// Incremental MD5 digest that keeps a 64-bit bit count in two words. It copies input straight
    /// into blocks once enough arrives, and finishes by hashing the padding and length through its
    /// own HashCore.
    /// </summary>
    internal sealed class Md5Digest : HashAlgorithm
    {
        private uint[] state = new uint[4];
        /// <summary>
        /// Bit count as two 32-bit halves, low word first, so ToBytes emits it in the little-endian
        /// order the length field needs. Bits 3 to 8 of the low word also give the buffer position.
        /// </summary>
        private uint[] bitCount = new uint[2];
        private byte[] buffer = new byte[64];

        public Md5Digest()
        {
            base.HashSizeValue = 128;
            Initialize();
        }

        /// <summary>
        /// Copies state, bit count and buffer element by element into a fresh instance, so
        /// finalizing the copy leaves this instance's running state untouched.
        /// </summary>
        public object CreateCopy()
        {
            Md5Digest copy = new Md5Digest();
            for (int i = 0; i < this.state.Length; i++)
            {
                copy.state[i] = this.state[i];
            }
            for (int j = 0; j < this.bitCount.Length; j++)
            {
                copy.bitCount[j] = this.bitCount[j];
            }
            for (int k = 0; k < this.buffer.Length; k++)
            {
                copy.buffer[k] = this.buffer[k];
            }

            return copy;
        }

        public override void Initialize()
        {
            // Unlike BlockDigest128, this also clears the buffer bytes. The buffer position is
            // derived from bitCount, so zeroing bitCount is what empties the buffer.
            bitCount[0] = bitCount[1] = 0;
            state[0] = 0x67452301;
            state[1] = 0xefcdab89;
            state[2] = 0x98badcfe;
            state[3] = 0x10325476;
            for (int i = 0; i < buffer.Length; i++)
            {
                buffer[i] = 0;
            }
        }

        protected override void HashCore(byte[] rgb, int ib, int cb)
        {
			// The static flag is read on every call. When it is false, CodecException 702 is
			// raised before any state changes.
			if (!CryptoProviderBase.allowWeakAlgorithms) {
				throw new CodecException(702, "MD5 is deprecated.");			
			}
            int processed;
            // Bytes already buffered, taken from the count before this call: (bits / 8) mod 64.
            int bufferIndex = (int)(bitCount[0] >> 3) & 0x3F;
            // Adds cb*8 to the 64-bit count. A low-word result smaller than the addend means it
            // wrapped, so one carries into the high word, and cb >> 29 supplies the bits of cb*8
            // above 32. For cb = 0x20000000, the low addend is 0 and the high word gains 1.
            if ((bitCount[0] += ((uint)cb << 3)) < ((uint)cb << 3)) bitCount[1]++;
            bitCount[1] += (uint)cb >> 29;
            // Room left in the current block.
            int partLength = 64 - bufferIndex;
            // With enough input to finish the block, the code fills and compresses the buffer,
            // then compresses each further whole 64-byte run through a scratch array. processed
            // ends at the first byte not yet hashed. Example: 20 bytes buffered and cb = 200, so
            // 44 bytes fill the block, two runs cover bytes 44 to 171, and 28 remain.
            if (cb >= partLength)
            {
                Array.Copy(rgb, ib, buffer, bufferIndex, partLength);
                ProcessBlock(buffer);
                byte[] block = new byte[64];
                for (processed = partLength; processed + 63 < cb; processed += 64)
                {
                    Array.Copy(rgb, processed + ib, block, 0, block.Length);
                    ProcessBlock(block);
                }
                bufferIndex = 0;
            }
            else
            {
                // Too little input to fill the block, so all of it is appended at bufferIndex.
                processed = 0;
            }
            // Stores the leftover tail. After a full block, bufferIndex is 0, so the tail starts
            // the buffer anew.
            Array.Copy(rgb, ib + processed, buffer, bufferIndex, cb - processed);
        }

        protected override byte[] HashFinal()
        {
			if (!CryptoProviderBase.allowWeakAlgorithms) {
				throw new CodecException(702, "MD5 is deprecated.");			
			}
            uint index;
            uint padLength;
            // The length is captured before padding, because the padding also goes through
            // HashCore and raises bitCount. Only the message length may be appended.
            byte[] lengthBytes = this.ToBytes(bitCount);
            index = bitCount[0] >> 3 & 0x3f;
            // Pads so the position lands on 56, leaving eight bytes for the length. Index 0 pads
            // 56, index 55 pads 1, index 56 pads 64, and index 60 pads 60 and spills into a second
            // block.
            padLength = (index < 56) ? (56 - index) : (120 - index);

            byte[] padding = new byte[padLength];
            padding[0] = 128;
            for (int j = 1; j < padLength; j++) padding[j] = 0;
            // The marker and zeros pass through HashCore, so any full block is compressed as
            // usual. The eight length bytes then complete exactly one block.
            HashCore(padding, 0, padding.Length);
            HashCore(lengthBytes, 0, lengthBytes.Length);
            // The four state words written out as 16 little-endian bytes.
            HashValue = this.ToBytes(this.state);
            return HashValue;
        }

        /// <summary>
        /// Expects a 64-byte block and runs four rounds of sixteen steps. Each step adds a round
        /// function, one message word and a per-step constant, rotates, then adds the register
        /// computed just before it in the a, d, c, b cycle.
        /// </summary>
        private void ProcessBlock(byte[] rgb)
        {
            unchecked {
                uint a = state[0];
                uint b = state[1];
                uint c = state[2];
                uint d = state[3];
                // Decodes the 64 bytes into sixteen little-endian words, x[0] to x[15].
                uint[] x = ToWords(rgb);

                // Round one applies the selection function of b, c and d to x[0] to x[15] in
                // order, with rotations 7, 12, 17, 22.
                a += (b & c | ~b & d) + x[0] + 0xd76aa478;
                a = a << 7 | a >> 25;
                a += b;
                d += (a & b | ~a & c) + x[1] + 0xe8c7b756;
                d = d << 12 | d >> 20;
                d += a;
                c += (d & a | ~d & b) + x[2] + 0x242070db;
                c = c << 17 | c >> 15;
                c += d;
                b += (c & d | ~c & a) + x[3] + 0xc1bdceee;
                b = b << 22 | b >> 10;
                b += c;
                a += (b & c | ~b & d) + x[4] + 0xf57c0faf;
                a = a << 7 | a >> 25;
                a += b;
                d += (a & b | ~a & c) + x[5] + 0x4787c62a;
                d = d << 12 | d >> 20;
                d += a;
                c += (d & a | ~d & b) + x[6] + 0xa8304613;
                c = c << 17 | c >> 15;
                c += d;
                b += (c & d | ~c & a) + x[7] + 0xfd469501;
                b = b << 22 | b >> 10;
                b += c;
                a += (b & c | ~b & d) + x[8] + 0x698098d8;
                a = a << 7 | a >> 25;
                a += b;
                d += (a & b | ~a & c) + x[9] + 0x8b44f7af;
                d = d << 12 | d >> 20;
                d += a;
                c += (d & a | ~d & b) + x[10] + 0xffff5bb1;
                c = c << 17 | c >> 15;
                c += d;
                b += (c & d | ~c & a) + x[11] + 0x895cd7be;
                b = b << 22 | b >> 10;
                b += c;
                a += (b & c | ~b & d) + x[12] + 0x6b901122;
                a = a << 7 | a >> 25;
                a += b;
                d += (a & b | ~a & c) + x[13] + 0xfd987193;
                d = d << 12 | d >> 20;
                d += a;
                c += (d & a | ~d & b) + x[14] + 0xa679438e;
                c = c << 17 | c >> 15;
                c += d;
                b += (c & d | ~c & a) + x[15] + 0x49b40821;
                b = b << 22 | b >> 10;
                b += c;
                // Round two uses selection with d as the selector and words x[(1 + 5i) mod 16],
                // with rotations 5, 9, 14, 20.
                a += (b & d | c & ~d) + x[1] + 0xf61e2562;
                a = a << 5 | a >> 27;
                a += b;
                d += (a & c | b & ~c) + x[6] + 0xc040b340;
                d = d << 9 | d >> 23;
                d += a;
                c += (d & b | a & ~b) + x[11] + 0x265e5a51;
                c = c << 14 | c >> 18;
                c += d;
                b += (c & a | d & ~a) + x[0] + 0xe9b6c7aa;
                b = b << 20 | b >> 12;
                b += c;
                a += (b & d | c & ~d) + x[5] + 0xd62f105d;
                a = a << 5 | a >> 27;
                a += b;
                d += (a & c | b & ~c) + x[10] + 0x02441453;
                d = d << 9 | d >> 23;
                d += a;
                c += (d & b | a & ~b) + x[15] + 0xd8a1e681;
                c = c << 14 | c >> 18;
                c += d;
                b += (c & a | d & ~a) + x[4] + 0xe7d3fbc8;
                b = b << 20 | b >> 12;
                b += c;
                a += (b & d | c & ~d) + x[9] + 0x21e1cde6;
                a = a << 5 | a >> 27;
                a += b;
                d += (a & c | b & ~c) + x[14] + 0xc33707d6;
                d = d << 9 | d >> 23;
                d += a;
                c += (d & b | a & ~b) + x[3] + 0xf4d50d87;
                c = c << 14 | c >> 18;
                c += d;
                b += (c & a | d & ~a) + x[8] + 0x455a14ed;
                b = b << 20 | b >> 12;
                b += c;
                a += (b & d | c & ~d) + x[13] + 0xa9e3e905;
                a = a << 5 | a >> 27;
                a += b;
                d += (a & c | b & ~c) + x[2] + 0xfcefa3f8;
                d = d << 9 | d >> 23;
                d += a;
                c += (d & b | a & ~b) + x[7] + 0x676f02d9;
                c = c << 14 | c >> 18;
                c += d;
                b += (c & a | d & ~a) + x[12] + 0x8d2a4c8a;
                b = b << 20 | b >> 12;
                b += c;
                // Round three uses the XOR of three registers and words x[(5 + 3i) mod 16], with
                // rotations 4, 11, 16, 23.
                a += (b ^ c ^ d) + x[5] + 0xfffa3942;
                a = a << 4 | a >> 28;
                a += b;
                d += (a ^ b ^ c) + x[8] + 0x8771f681;
                d = d << 11 | d >> 21;
                d += a;
                c += (d ^ a ^ b) + x[11] + 0x6d9d6122;
                c = c << 16 | c >> 16;
                c += d;
                b += (c ^ d ^ a) + x[14] + 0xfde5380c;
                b = b << 23 | b >> 9;
                b += c;
                a += (b ^ c ^ d) + x[1] + 0xa4beea44;
                a = a << 4 | a >> 28;
                a += b;
                d += (a ^ b ^ c) + x[4] + 0x4bdecfa9;
                d = d << 11 | d >> 21;
                d += a;
                c += (d ^ a ^ b) + x[7] + 0xf6bb4b60;
                c = c << 16 | c >> 16;
                c += d;
                b += (c ^ d ^ a) + x[10] + 0xbebfbc70;
                b = b << 23 | b >> 9;
                b += c;
                a += (b ^ c ^ d) + x[13] + 0x289b7ec6;
                a = a << 4 | a >> 28;
                a += b;
                d += (a ^ b ^ c) + x[0] + 0xeaa127fa;
                d = d << 11 | d >> 21;
                d += a;
                c += (d ^ a ^ b) + x[3] + 0xd4ef3085;
                c = c << 16 | c >> 16;
                c += d;
                b += (c ^ d ^ a) + x[6] + 0x04881d05;
                b = b << 23 | b >> 9;
                b += c;
                a += (b ^ c ^ d) + x[9] + 0xd9d4d039;
                a = a << 4 | a >> 28;
                a += b;
                d += (a ^ b ^ c) + x[12] + 0xe6db99e5;
                d = d << 11 | d >> 21;
                d += a;
                c += (d ^ a ^ b) + x[15] + 0x1fa27cf8;
                c = c << 16 | c >> 16;
                c += d;
                b += (c ^ d ^ a) + x[2] + 0xc4ac5665;
                b = b << 23 | b >> 9;
                b += c;
                // Round four uses c ^ (b | ~d) and words x[7i mod 16], with rotations 6, 10, 15,
                // 21.
                a += (c ^ (b | ~d)) + x[0] + 0xf4292244;
                a = a << 6 | a >> 26;
                a += b;
                d += (b ^ (a | ~c)) + x[7] + 0x432aff97;
                d = d << 10 | d >> 22;
                d += a;
                c += (a ^ (d | ~b)) + x[14] + 0xab9423a7;
                c = c << 15 | c >> 17;
                c += d;
                b += (d ^ (c | ~a)) + x[5] + 0xfc93a039;
                b = b << 21 | b >> 11;
                b += c;
                a += (c ^ (b | ~d)) + x[12] + 0x655b59c3;
                a = a << 6 | a >> 26;
                a += b;
                d += (b ^ (a | ~c)) + x[3] + 0x8f0ccc92;
                d = d << 10 | d >> 22;
                d += a;
                c += (a ^ (d | ~b)) + x[10] + 0xffeff47d;
                c = c << 15 | c >> 17;
                c += d;
                b += (d ^ (c | ~a)) + x[1] + 0x85845dd1;
                b = b << 21 | b >> 11;
                b += c;
                a += (c ^ (b | ~d)) + x[8] + 0x6fa87e4f;
                a = a << 6 | a >> 26;
                a += b;
                d += (b ^ (a | ~c)) + x[15] + 0xfe2ce6e0;
                d = d << 10 | d >> 22;
                d += a;
                c += (a ^ (d | ~b)) + x[6] + 0xa3014314;
                c = c << 15 | c >> 17;
                c += d;
                b += (d ^ (c | ~a)) + x[13] + 0x4e0811a1;
                b = b << 21 | b >> 11;
                b += c;
                a += (c ^ (b | ~d)) + x[4] + 0xf7537e82;
                a = a << 6 | a >> 26;
                a += b;
                d += (b ^ (a | ~c)) + x[11] + 0xbd3af235;
                d = d << 10 | d >> 22;
                d += a;
                c += (a ^ (d | ~b)) + x[2] + 0x2ad7d2bb;
                c = c << 15 | c >> 17;
                c += d;
                b += (d ^ (c | ~a)) + x[9] + 0xeb86d391;
                b = b << 21 | b >> 11;
                b += c;
                // Adds the block's result into the running state.
                state[0] += a;
                state[1] += b;
                state[2] += c;
                state[3] += d;
            }
        }

        /// <summary>
        /// Writes each word as four bytes, low byte first. It builds both the 8-byte length from
        /// bitCount and the 16-byte digest from state.
        /// </summary>
        private byte[] ToBytes(uint[] words)
        {
            uint i, j;
            int length = words.Length * 4;
            byte[] result = new byte[length];
            i = 0;
            for (j = 0; j < length; i++)
            {
                result[j++] = (byte)(words[i] & 0xFF);
                result[j++] = (byte)(words[i] >> 8 & 0xFF);
                result[j++] = (byte)(words[i] >> 16 & 0xFF);
                result[j++] = (byte)(words[i] >> 24 & 0xFF);
            }
            return result;
        }

        /// <summary>
        /// Inverse of ToBytes. count is length / 4, so trailing bytes of a length not divisible by
        /// four would be dropped; ProcessBlock passes only 64-byte arrays.
        /// </summary>
        private uint[] ToWords(byte[] bytes)
        {
            int count = bytes.Length / 4;
			uint[] words = new uint[count];
            for (uint i = 0, j = 0; i < count; i++)
            {
                words[i] = (uint)(bytes[j++] & 0xFF | bytes[j++] << 8 & 0xFF00 | bytes[j++] << 16 & 0xFF0000) | (uint)bytes[j++] << 24 & 0xFF000000;
            }
            return words;
        }
    }
    /// <summary>
    /// Hashes the same input with an Md5Digest and a Sha1Hash side by side and returns their values
    /// joined, MD5 first.
    /// </summary>
    internal sealed class DualHashAlgorithm : HashAlgorithm
    {
        private HashAlgorithm md5;
        private HashAlgorithm sha1;

        public DualHashAlgorithm()
        {
            // 288 bits makes a 36-byte HashValue: 16 bytes from Md5Digest and the remaining 20 for
            // the second value. Initialize creates both inner algorithms before any data arrives.
            base.HashSizeValue = 288;
            Initialize();
        }

        protected override void HashCore(byte[] rgb, int ib, int cb)
        {
            // Null input is rejected before either inner algorithm sees it.
            if (rgb == null)
            {
                throw new ArgumentNullException("data");
            }
            // Because the output array and offset are the same as the input, TransformBlock has
            // nothing to copy. Both inner hashes receive identical bytes, and the MD5 half raises
            // CodecException when weak algorithms are disallowed.
            md5.TransformBlock(rgb, ib, cb, rgb, ib);
            sha1.TransformBlock(rgb, ib, cb, rgb, ib);
        }

        protected override byte[] HashFinal()
        {
            // Empty final blocks finish both inner hashes without adding data, since every byte
            // already went through HashCore.
            byte[] rgb = new byte[0];
            md5.TransformFinalBlock(rgb, 0, rgb.Length);
            sha1.TransformFinalBlock(rgb, 0, rgb.Length);
            byte[] rgb1 = CryptoHelpers.GetHashValue(md5);
            byte[] rgb2 = CryptoHelpers.GetHashValue(sha1);
            // MD5's 16 bytes go at offset 0 and the second value follows directly after them.
            this.HashValue = new byte[HashSizeValue / 8];
            Array.Copy(rgb1, 0, this.HashValue, 0, rgb1.Length);
            Array.Copy(rgb2, 0, this.HashValue, rgb1.Length, rgb2.Length);
            return HashValue;
        }

        /// <summary>
        /// Replaces both inner algorithms with new instances rather than resetting them. This is
        /// how the class returns to its starting state.
        /// </summary>
        public override void Initialize()
        {
            md5 = new Md5Digest();
            sha1 = new Sha1Hash();
        }
    }
}
