/*
 * Derives a key of tagLength bytes from the password, the data passed to DeriveKey, and the
 * optional secret and associated data, using a memory-hard fill over 1024-byte blocks. DeriveKey
 * first hashes all parameters and inputs into a 64-byte seed with one reused Blake2bHash. It then
 * seeds the first two blocks of each lane through InitHash and ExtractHash, and runs the
 * configured passes, in which Compress mixes each previous block with a chosen reference block.
 * Compress is built from Round, which applies Mix to 64-bit words held as pairs of ints. The
 * setters only store values for DeriveKey to read; a password and a positive parallelism are
 * required, while secret and associated data may stay null.
 */
namespace CloudStorage2
{
    using System;

    /// <summary>
    /// One instance holds parameters between calls; DeriveKey only reads the fields, so it can be
    /// called repeatedly with different data.
    /// </summary>
    internal sealed class Argon2Engine
    {
        /// <summary>
        /// Selects addressing. 0 derives reference positions from the previous block from the
        /// start. 2 switches to that at the third slice of the first pass. Any other value uses
        /// generated address blocks throughout. The value is also hashed into the seed and into
        /// each address input block.
        /// </summary>
        private int type = 0;
        private int iterations = 0;
        /// <summary>
        /// Number of 1024-byte blocks requested; DeriveKey rounds it down to a multiple of 4 ×
        /// parallelism.
        /// </summary>
        private int memoryCost = 0;
        private int parallelism = 0;
        /// <summary>
        /// Output size in bytes of DeriveKey; it is also hashed into the seed, so changing it
        /// changes every output byte, not just the length.
        /// </summary>
        private int tagLength = 80;
        /// <summary>
        /// Must be non-null when DeriveKey runs, since its Length is read unconditionally.
        /// </summary>
        private byte[] password = null;
        private byte[] secret = null;
        private byte[] associatedData = null;

        public void SetType(int value)
        {
            type = value;
        }

        public void SetIterations(int value)
        {
            iterations = value;
        }

        public void SetMemoryCost(int value)
        {
            memoryCost = value;
        }

        public void SetParallelism(int value)
        {
            parallelism = value;
        }

        public void SetTagLength(int value)
        {
            tagLength = value;
        }

        public void SetPassword(byte[] value)
        {
            password = value;
        }

        public void SetSecret(byte[] value)
        {
            secret = value;
        }

        public void SetAssociatedData(byte[] value)
        {
            associatedData = value;
        }

        public byte[] DeriveKey(byte[] data, int offset, int length)
        {
            // The same hash object serves for the seed and for every later expansion; InitHash
            // resets it before each reuse.
            Blake2bHash hash = (Blake2bHash)CryptoHelpers.CreateHashAlgorithm("blake2B");
            // Each integer is fed as 4 little-endian bytes in this fixed order, followed by the
            // data, password, secret and associated data, each preceded by its length; reordering
            // any of them changes the seed. The constant 19 is hashed like the other parameters.
            hash.TransformBlock(Int32ToBytes(parallelism), 0, 4, null, 0);
            hash.TransformBlock(Int32ToBytes(tagLength), 0, 4, null, 0);
            hash.TransformBlock(Int32ToBytes(memoryCost), 0, 4, null, 0);
            hash.TransformBlock(Int32ToBytes(iterations), 0, 4, null, 0);
            hash.TransformBlock(Int32ToBytes(19), 0, 4, null, 0);
            hash.TransformBlock(Int32ToBytes(type), 0, 4, null, 0);
            hash.TransformBlock(Int32ToBytes(length), 0, 4, null, 0);
            hash.TransformBlock(data, offset, length, null, 0);
            hash.TransformBlock(Int32ToBytes(password.Length), 0, 4, null, 0);
            hash.TransformBlock(password, 0, password.Length, null, 0);

            // A null secret and an empty one both contribute only a zero length, so they give the
            // same seed.
            if (secret == null || secret.Length == 0)
            {
                hash.TransformBlock(Int32ToBytes(0), 0, 4, null, 0);
            }
            else
            {
                hash.TransformBlock(Int32ToBytes(secret.Length), 0, 4, null, 0);
                hash.TransformBlock(secret, 0, secret.Length, null, 0);
            }

            // Associated data comes last, so its branch closes the hash with TransformFinalBlock;
            // an absent value closes it with a zero length instead.
            if (associatedData == null || associatedData.Length == 0)
            {
                hash.TransformFinalBlock(Int32ToBytes(0), 0, 4);
            }
            else
            {
                hash.TransformBlock(Int32ToBytes(associatedData.Length), 0, 4, null, 0);
                hash.TransformFinalBlock(associatedData, 0, associatedData.Length);
            }

            // Both lane-seeding loops read 64 bytes of this digest, so it must be at least 64
            // bytes long.
            byte[] seed = CryptoHelpers.GetHashValue(hash);
            // Integer division drops any remainder. memoryCost 4096 with parallelism 2 gives
            // segmentLength 512, laneLength 2048 and 4096 blocks, while memoryCost 100 with
            // parallelism 4 gives 6, 24 and 96. A parallelism of 0 throws DivideByZeroException.
            int segmentLength = memoryCost / (4 * parallelism);
            int laneLength = 4 * segmentLength;
            int blockCount = laneLength * parallelism;
            // Lanes lie back to back, so block j of lane L is memory[L * laneLength + j]; the
            // array takes blockCount KiB in all.
            byte[][] memory = new byte[blockCount][];

            int startIndex;
            bool dataDependent;
            byte[] addressBlock, finalBlock, result;

            for (int block = 0; block < blockCount; block++)
            {
                memory[block] = new byte[1024];
            }

            // Block 0 of each lane is a 1024-byte expansion of the seed, the value 0 and the lane
            // number; the next loop does the same with 1 to fill block 1.
            for (int lane = 0; lane < parallelism; lane++)
            {
                hash = InitHash(hash, 1024);
                hash.TransformBlock(seed, 0, 64, null, 0);
                hash.TransformBlock(Int32ToBytes(0), 0, 4, null, 0);
                hash.TransformFinalBlock(Int32ToBytes(lane), 0, 4);
                this.ExtractHash(hash, 1024, memory[lane * laneLength], 0);
            }

            for (int lane = 0; lane < parallelism; lane++)
            {
                hash = InitHash(hash, 1024);
                hash.TransformBlock(seed, 0, 64, null, 0);
                hash.TransformBlock(Int32ToBytes(1), 0, 4, null, 0);
                hash.TransformFinalBlock(Int32ToBytes(lane), 0, 4);
                this.ExtractHash(hash, 1024, memory[lane * laneLength + 1], 0);
            }

            // The first slice of the first pass starts at index 2 so the two seeded blocks are
            // kept; startIndex becomes 0 after that slice and stays 0.
            startIndex = 2;
            // Type 0 uses data-dependent addressing from the start. Type 2 turns it on at pass 0,
            // slice 2 and never turns it off. Other types keep generated address blocks.
            dataDependent = type == 0;
            addressBlock = new byte[1024];

            for (int pass = 0; pass < iterations; pass++)
            {
                for (int slice = 0; slice < 4; slice++)
                {
                    if (pass == 0 && slice == 2 && type == 2)
                        dataDependent = true;

                    for (int lane = 0; lane < parallelism; lane++)
                    {
                        for (int index = startIndex; index < segmentLength; index++)
                        {
                            // current is the block position within the lane. previous wraps to the
                            // lane's last block when current is 0, which happens only from the
                            // second pass on.
                            int current = slice * segmentLength + index;
                            int previous = current == 0 ? laneLength - 1 : current - 1;
                            int rand1 = 0, rand2 = 0;

                            if (dataDependent)
                            {
                                // The first 8 bytes of the previous block supply the two
                                // pseudo-random values.
                                rand1 = this.ReadInt32(memory[lane * laneLength + previous], 0);
                                rand2 = this.ReadInt32(memory[lane * laneLength + previous], 4);
                            }
                            else
                            {
                                // An address block yields 128 value pairs of 8 bytes each. A new
                                // one is therefore built at the segment start and whenever index
                                // reaches a multiple of 128. The last field is a counter: index 2
                                // gives 1, and index 128 gives 2.
                                if (index == startIndex || index % 128 == 0)
                                {
                                    byte[] inputBlock = new byte[1024];
                                    WriteInt64(inputBlock, 0, pass);
                                    WriteInt64(inputBlock, 8, lane);
                                    WriteInt64(inputBlock, 16, slice);
                                    WriteInt64(inputBlock, 24, blockCount);
                                    WriteInt64(inputBlock, 32, iterations);
                                    WriteInt64(inputBlock, 40, type);
                                    WriteInt64(inputBlock, 48, index / 128 + 1);

                                    byte[] tempBlock = new byte[1024];
                                    // Compress XORs into its output. Starting from zeroed arrays,
                                    // tempBlock is inputBlock run once through Compress against a
                                    // zero block, and addressBlock is tempBlock run through it
                                    // again.
                                    this.Compress(tempBlock, 0, tempBlock, 0, inputBlock, 0);
                                    addressBlock = new byte[1024];
                                    this.Compress(addressBlock, 0, addressBlock, 0, tempBlock, 0);
                                }
                                // Index 130, for example, reads the pair at bytes 16 and 20 of the
                                // current address block.
                                rand1 = this.ReadInt32(addressBlock, 8 * (index % 128));
                                rand2 = this.ReadInt32(addressBlock, 8 * (index % 128) + 4);
                            }

                            int refLane, startPosition, areaEnd, areaSize, x, y, relativePosition, refIndex;

                            // Masking with 0xffffffff widens to long and treats the value as
                            // unsigned, so the remainder is never negative. The first slice of the
                            // first pass stays in its own lane.
                            refLane = (pass == 0 && slice == 0) ? lane : (int)((rand2 & 0xffffffff) % parallelism);
                            // On the first pass the window starts at block 0; later it starts at
                            // the segment after the current slice. refIndex is reduced modulo
                            // laneLength, so slice 3 with segmentLength 512 gives 2048, which
                            // wraps to 0.
                            startPosition = pass == 0 ? 0 : ((slice + 1) % laneLength) * segmentLength;
                            // In its own lane every block up to the previous one is usable. In
                            // another lane only the slices before the current one are usable, with
                            // one block fewer when index is 0.
                            if (refLane == lane)
                            {
                                areaEnd = previous;
                            }
                            else
                            {
                                areaEnd = segmentLength * slice;
                                if (index == 0)
                                    areaEnd = (areaEnd + laneLength - 1) % laneLength;
                            }

                            // areaSize is the circular distance from startPosition to areaEnd. y =
                            // areaSize * x / 2^32 lies in [0, areaSize), so relativePosition
                            // counts back from areaEnd into the window. For pass 0, slice 0, index
                            // 2: previous is 1, areaSize is 1, y is 0, and the reference is block
                            // 0.
                            areaSize = (areaEnd + laneLength - startPosition) % laneLength;
                            x = (int)(((rand1 & 0xffffffff) * (rand1 & 0xffffffff)) >> 32);
                            y = (int)(((areaSize & 0xffffffff) * (x & 0xffffffff)) >> 32);
                            relativePosition = areaSize - 1 - y;
                            refIndex = (startPosition + relativePosition) % laneLength;
                            // Compress XORs into the current block. On the first pass that block
                            // is still zero, so it receives just the compression of the previous
                            // and reference blocks; later passes fold the new value into the old
                            // one.
                            this.Compress(memory[lane * laneLength + current], 0, memory[lane * laneLength + previous], 0, memory[refLane * laneLength + refIndex], 0);
                        }
                    }
                    startIndex = 0;
                }
            }

            // The result depends on the last block of every lane: lane 0's is copied, and the
            // others are XORed in.
            finalBlock = new byte[1024];
            System.Array.Copy(memory[laneLength - 1], 0, finalBlock, 0, 1024);

            for (int lane = 1; lane < parallelism; lane++)
                this.XorBytes(finalBlock, 0, finalBlock, 0, memory[lane * laneLength + (laneLength - 1)], 0, 1024);

            result = new byte[tagLength];
            // InitHash prefixes the requested length, and ExtractHash stretches the digest when
            // tagLength exceeds 64 bytes.
            hash = InitHash(hash, tagLength);
            hash.TransformFinalBlock(finalBlock, 0, 1024);
            ExtractHash(hash, tagLength, result, 0);
            return result;
        }

        /// <summary>
        /// Little-endian: 1024 becomes 00 04 00 00.
        /// </summary>
        private byte[] Int32ToBytes(int value)
        {
            byte[] bytes = new byte[4];
            bytes[0] = (byte)(value & 255);
            bytes[1] = (byte)((value >> 8) & 255);
            bytes[2] = (byte)((value >> 16) & 255);
            bytes[3] = (byte)((value >> 24) & 255);
            return bytes;
        }

        /// <summary>
        /// Works in 16-byte chunks and writes nothing unless length is a multiple of 16; DeriveKey
        /// passes 1024, which gives 64 chunks.
        /// </summary>
        private void XorBytes(byte[] dest, int destOffset, byte[] left, int leftOffset, byte[] right, int rightOffset, int length)
        {
            if ((length & 15) == 0)
            {
                while (!(length < 16))
                {
                    length -= 16;
                    for (int k = 0; k < 16; k++)
                        dest[destOffset++] = (byte)(left[leftOffset++] ^ right[rightOffset++]);
                }
            }
        }

        /// <summary>
        /// Little-endian with the top byte carrying the sign, so FF FF FF FF reads as -1.
        /// </summary>
        private int ReadInt32(byte[] buffer, int offset)
        {
            return ((buffer[offset] & 255) | ((buffer[offset + 1] & 255) << 8) | ((buffer[offset + 2] & 255) << 16) | ((buffer[offset + 3] & 255) << 24));
        }

        private void WriteInt32(byte[] buffer, int offset, int value)
        {
            buffer[offset] = (byte)value;
            buffer[offset + 1] = (byte)(value >> 8);
            buffer[offset + 2] = (byte)(value >> 16);
            buffer[offset + 3] = (byte)(value >> 24);
        }

        /// <summary>
        /// Little-endian; DeriveKey uses it to lay out the 64-bit fields of an address input block.
        /// </summary>
        private void WriteInt64(byte[] buffer, int offset, long value)
        {
            buffer[offset] = (byte)value;
            buffer[offset + 1] = (byte)(value >> 8);
            buffer[offset + 2] = (byte)(value >> 16);
            buffer[offset + 3] = (byte)(value >> 24);
            buffer[offset + 4] = (byte)(value >> 32);
            buffer[offset + 5] = (byte)(value >> 40);
            buffer[offset + 6] = (byte)(value >> 48);
            buffer[offset + 7] = (byte)(value >> 56);
        }

        /// <summary>
        /// Resets the shared hash, caps its digest at 64 bytes and feeds the full requested length
        /// first. 1024 sets a 64-byte digest with prefix 1024, 80 sets 64 with prefix 80, and 32
        /// sets 32. The caller then adds its input and finishes the hash.
        /// </summary>
        private Blake2bHash InitHash(Blake2bHash hash, int length)
        {
            hash.Initialize();
            hash.SetOutputLength(length > 64 ? 64 : length);
            hash.TransformBlock(Int32ToBytes(length), 0, 4, null, 0);
            return hash;
        }

        /// <summary>
        /// Above 64 bytes, each round keeps the first 32 bytes of a 64-byte digest and rehashes
        /// that whole digest with the remaining length as output size; the last digest fills the
        /// rest. For 80 bytes this gives 32 bytes, then a 48-byte digest. For 1024 it gives thirty
        /// rounds of 32 bytes, then 64.
        /// </summary>
        private Blake2bHash ExtractHash(Blake2bHash hash, int length, byte[] output, int offset)
        {
            int position = offset;
            byte[] digest = null;

            while (length > 64)
            {
                digest = CryptoHelpers.GetHashValue(hash);
                System.Array.Copy(digest, 0, output, position, 32);
                position += 32;
                length -= 32;

                hash.Initialize();
                hash.SetOutputLength(length > 64 ? 64 : length);
                hash.TransformFinalBlock(digest, 0, 64);
            }

            digest = CryptoHelpers.GetHashValue(hash);
            System.Array.Copy(digest, 0, output, position, length);
            return hash;
        }

        /// <summary>
        /// Splits both operands into 16-bit halves and combines the partial products with a carry
        /// term into the upper word that Mix pairs with MulLow's result.
        /// </summary>
        private int MulHigh(int left, int right)
        {
            int leftHigh = (left >> 16) & 0xffff;
            int leftLow = (left >> 0) & 0xffff;
            int rightHigh = (right >> 16) & 0xffff;
            int rightLow = (right >> 0) & 0xffff;
            int carry = (((leftHigh * rightLow + leftLow * rightHigh) & 0xffff) + ((leftLow * rightLow >> 16) & 0xffff) >> 16);
            return ((int)(((long)leftHigh * rightLow + (long)leftLow * rightHigh) >> 16) & 0xfffff) + leftHigh * rightHigh + carry;
        }

        /// <summary>
        /// Low 32 bits of the product: only the low 16 bits of the cross terms survive the shift
        /// into the upper half, and int overflow wraps the rest away.
        /// </summary>
        private int MulLow(int left, int right)
        {
            int leftHigh = (left >> 16) & 0xffff;
            int leftLow = (left >> 0) & 0xffff;
            int rightHigh = (right >> 16) & 0xffff;
            int rightLow = (right >> 0) & 0xffff;
            return (((leftHigh * rightLow + leftLow * rightHigh) & 0xffff) << 16) + leftLow * rightLow;
        }

        /// <summary>
        /// Each 64-bit word is stored as two ints, with the high half at the even index; a, b, c
        /// and d are int indices of those pairs. Every addition step adds two words plus twice the
        /// product of their low halves, carrying the low-word sum into the high half through the
        /// long sum. The XOR steps then swap the halves, rotate right by 24, rotate right by 16,
        /// and finally rotate left by one.
        /// </summary>
        private void Mix(int[] v, int a, int b, int c, int d)
        {
            int high = 0, low = 0;
            long sum = 0;

            high = this.MulHigh(v[a + 1], v[b + 1]);
            low = this.MulLow(v[a + 1], v[b + 1]);
            // Doubles the 64-bit product: the high word shifts left and receives the top bit of
            // the low word.
            high = (high << 1) + (((low >> 24) & 0xff) >> 7);
            low <<= 1;
            sum = (v[a + 1] & 0xffffffff) + (v[b + 1] & 0xffffffff) + (low & 0xffffffff);
            v[a] += (int)(v[b] + high + (int)(sum >> 32));
            v[a + 1] = (int)(sum & 0xffffffff);

            high = v[d] ^ v[a];
            low = v[d + 1] ^ v[a + 1];
            v[d] = low;
            v[d + 1] = high;

            high = this.MulHigh(v[c + 1], v[d + 1]);
            low = this.MulLow(v[c + 1], v[d + 1]);
            high = (high << 1) + (((low >> 24) & 0xff) >> 7);
            low <<= 1;
            sum = (v[c + 1] & 0xffffffff) + (v[d + 1] & 0xffffffff) + (low & 0xffffffff);
            v[c] += (int)(v[d] + high + (int)(sum >> 32));
            v[c + 1] = (int)(sum & 0xffffffff);

            high = v[b] ^ v[c];
            low = v[b + 1] ^ v[c + 1];
            v[b] = (int)((low << 8) | (((high >> 24) & 0xff)));
            v[b + 1] = (int)((high << 8) | (((low >> 24) & 0xff)));

            high = this.MulHigh(v[a + 1], v[b + 1]);
            low = this.MulLow(v[a + 1], v[b + 1]);
            high = (high << 1) + (((low >> 24) & 0xff) >> 7);
            low <<= 1;
            sum = (v[a + 1] & 0xffffffff) + (v[b + 1] & 0xffffffff) + (low & 0xffffffff);
            v[a] += (int)(v[b] + high + (int)(sum >> 32));
            v[a + 1] = (int)(sum & 0xffffffff);

            high = v[d] ^ v[a];
            low = v[d + 1] ^ v[a + 1];
            v[d] = (int)((low << 16) ^ (((high >> 16) & 0xffff)));
            v[d + 1] = (int)((high << 16) ^ (((low >> 16) & 0xffff)));

            high = this.MulHigh(v[c + 1], v[d + 1]);
            low = this.MulLow(v[c + 1], v[d + 1]);
            high = (high << 1) + (((low >> 24) & 0xff) >> 7);
            low <<= 1;
            sum = (v[c + 1] & 0xffffffff) + (v[d + 1] & 0xffffffff) + (low & 0xffffffff);
            v[c] += (int)(v[d] + high + (int)(sum >> 32));
            v[c + 1] = (int)(sum & 0xffffffff);

            high = v[b] ^ v[c];
            low = v[b + 1] ^ v[c + 1];
            v[b] = (int)((high << 1) ^ (((low >> 24) & 0xff) >> 7));
            v[b + 1] = (int)((low << 1) ^ (((high >> 24) & 0xff) >> 7));
        }

        /// <summary>
        /// Copies sixteen words from src into dest as eight adjacent pairs, spaced srcStep and
        /// destStep words apart, then mixes them. The first four Mix calls take disjoint groups of
        /// four words, and the last four regroup across them. Indices are passed as word positions
        /// times 2, since each word occupies two ints.
        /// </summary>
        private void Round(int[] dest, int destStart, int destStep, int[] src, int srcStart, int srcStep)
        {
            for (int k = 0; k < 8; k++)
            {
                dest[(destStart + k * destStep) * 2] = src[(srcStart + k * srcStep) * 2];
                dest[(destStart + k * destStep) * 2 + 1] = src[(srcStart + k * srcStep) * 2 + 1];
                dest[(destStart + k * destStep) * 2 + 2] = src[(srcStart + k * srcStep) * 2 + 2];
                dest[(destStart + k * destStep) * 2 + 3] = src[(srcStart + k * srcStep) * 2 + 3];
            }

            this.Mix(dest, destStart * 2, (destStart + 2 * destStep) * 2, (destStart + 4 * destStep) * 2, (destStart + 6 * destStep) * 2);
            this.Mix(dest, (destStart + 1) * 2, (destStart + 2 * destStep + 1) * 2, (destStart + 4 * destStep + 1) * 2, (destStart + 6 * destStep + 1) * 2);
            this.Mix(dest, (destStart + destStep) * 2, (destStart + 3 * destStep) * 2, (destStart + 5 * destStep) * 2, (destStart + 7 * destStep) * 2);
            this.Mix(dest, (destStart + destStep + 1) * 2, (destStart + 3 * destStep + 1) * 2, (destStart + 5 * destStep + 1) * 2, (destStart + 7 * destStep + 1) * 2);
            this.Mix(dest, destStart * 2, (destStart + 2 * destStep + 1) * 2, (destStart + 5 * destStep) * 2, (destStart + 7 * destStep + 1) * 2);
            this.Mix(dest, (destStart + 1) * 2, (destStart + 3 * destStep) * 2, (destStart + 5 * destStep + 1) * 2, (destStart + 6 * destStep) * 2);
            this.Mix(dest, (destStart + destStep) * 2, (destStart + 3 * destStep + 1) * 2, (destStart + 4 * destStep) * 2, (destStart + 6 * destStep + 1) * 2);
            this.Mix(dest, (destStart + destStep + 1) * 2, (destStart + 2 * destStep) * 2, (destStart + 4 * destStep + 1) * 2, (destStart + 7 * destStep) * 2);
        }

        /// <summary>
        /// Output is XORed with r and z, not overwritten, so a caller wanting a plain result passes
        /// a zeroed output. DeriveKey relies on the XOR to fold new data into existing blocks.
        /// </summary>
        private void Compress(byte[] output, int outputOffset, byte[] left, int leftOffset, byte[] right, int rightOffset)
        {
            int[] r = new int[256];
            int[] temp = new int[256];
            int[] z = new int[256];

            for (int index = 0; index < 256; index += 2)
            {
                // r holds left XOR right as 128 words. The first 4 bytes of each 8-byte group go
                // to the odd index, so the high half sits at the even index, as Mix expects.
                r[index + 1] = this.ReadInt32(left, leftOffset + 4 * index) ^ this.ReadInt32(right, rightOffset + 4 * index);
                r[index] = this.ReadInt32(left, leftOffset + 4 * index + 4) ^ this.ReadInt32(right, rightOffset + 4 * index + 4);
            }

            // The first stage runs Round on 8 rows of 16 consecutive words; the second runs it on
            // 8 columns built from word pairs 16 words apart.
            for (int row = 0; row < 8; row++)
            {
                this.Round(temp, 16 * row, 2, r, 16 * row, 2);
            }

            for (int column = 0; column < 8; column++)
            {
                this.Round(z, 2 * column, 16, temp, 2 * column, 16);
            }

            for (int index = 0; index < 256; index += 2)
            {
                // Writes back with the half order reversed again, so the byte layout matches the
                // input.
                this.WriteInt32(output, outputOffset + 4 * index, this.ReadInt32(output, outputOffset + 4 * index) ^ r[index + 1] ^ z[index + 1]);
                this.WriteInt32(output, outputOffset + 4 * index + 4, this.ReadInt32(output, outputOffset + 4 * index + 4) ^ r[index] ^ z[index]);
            }
        }
    }
}
