/*
 * Derives a tag of tagLength bytes from a password, an optional salt, optional associated data and
 * a caller-given data range, using a memory-hard block-filling scheme. Callers set every parameter
 * through the setters first, then call ComputeHash. ComputeHash hashes all inputs into a seed,
 * seeds the first two 1024-byte blocks of each lane, and fills the rest over several passes with
 * FillBlock. It then hashes the XOR of each lane's last block into the tag. FillBlock mixes blocks
 * through PermuteRow and MixRound, which do 64-bit arithmetic on pairs of 32-bit ints, and
 * ExtractLongHash stretches hash output past 64 bytes.
 */
using System;
using System.Security.Cryptography;

namespace CloudStorage2
{
    internal sealed class MemoryHardHasher
    {
        /// <summary>
        /// Addressing mode: 0 reads block positions from the previous block throughout, 2 switches
        /// to that from the third slice of the first pass on, and any other value derives positions
        /// from generated address blocks.
        /// </summary>
        private int variant=0;
        private int iterations=0;
        /// <summary>
        /// Memory in 1024-byte blocks, rounded down to a multiple of 4 * parallelism; for example
        /// 100 with parallelism 3 gives segmentLength 8 and 96 blocks.
        /// </summary>
        private int memoryCost=0;
        /// <summary>
        /// Number of lanes; zero makes the segmentLength division in ComputeHash throw
        /// DivideByZeroException.
        /// </summary>
        private int parallelism=0;
        /// <summary>
        /// Defaults to 80 bytes, which is over 64, so the final output goes through
        /// ExtractLongHash's chaining.
        /// </summary>
        private int tagLength=80;
        /// <summary>
        /// Must be set before ComputeHash, which reads password.Length without a null check.
        /// </summary>
        private byte[] password=null;
        /// <summary>
        /// A null salt and an empty salt both hash as a zero length with no bytes, so they give the
        /// same tag.
        /// </summary>
        private byte[] salt=null;
        private byte[] associatedData = null;

        public void SetVariant(int value)
        {
            this.variant=value;
        }
        public void SetIterations(int value)
        {
            this.iterations=value;
        }
        public void SetMemoryCost(int value)
        {
            this.memoryCost=value;
        }
        public void SetParallelism(int value)
        {
            this.parallelism=value;
        }
        public void SetTagLength(int value)
        {
            this.tagLength=value;
        }
        public void SetPassword(byte[] value)
        {
            this.password=value;
        }
        public void SetSalt(byte[] value)
        {
            this.salt=value;
        }
        public void SetAssociatedData(byte[] value)
        {
            this.associatedData=value;
        }

        /// <summary>
        /// Only data[offset..offset+count) is used, absorbed after its 4-byte length, so the same
        /// bytes at another offset give the same tag.
        /// </summary>
        public byte[] ComputeHash(byte[] data, int offset, int count)
        {
            // The seed hash takes every parameter as a 4-byte little-endian value in a fixed
            // order; reordering these calls changes every tag.
            Blake2bHashAlgorithm hash=(Blake2bHashAlgorithm)CryptoUtilities.CreateHashAlgorithm("blake2B");
            hash.TransformBlock(ToLittleEndianBytes(this.parallelism), 0, 4, null, 0);
            hash.TransformBlock(ToLittleEndianBytes(this.tagLength), 0, 4, null, 0);
            hash.TransformBlock(ToLittleEndianBytes(this.memoryCost), 0, 4, null, 0);
            hash.TransformBlock(ToLittleEndianBytes(this.iterations), 0, 4, null, 0);
            hash.TransformBlock(ToLittleEndianBytes(0x13), 0, 4, null, 0);
            hash.TransformBlock(ToLittleEndianBytes(this.variant), 0, 4, null, 0);
            hash.TransformBlock(ToLittleEndianBytes(count), 0, 4, null, 0);
            hash.TransformBlock(data, offset, count, null, 0);
            hash.TransformBlock(ToLittleEndianBytes(this.password.Length), 0, 4, null, 0);
            hash.TransformBlock(this.password, 0, this.password.Length, null, 0);
            if(this.salt==null||this.salt.Length==0)
            {
                hash.TransformBlock(ToLittleEndianBytes(0), 0, 4, null, 0);
            }
            else
            {
                hash.TransformBlock(ToLittleEndianBytes(this.salt.Length), 0, 4, null, 0);
                hash.TransformBlock(this.salt, 0, this.salt.Length, null, 0);
            }
            // As with the salt, null or empty associated data ends the seed with a bare zero
            // length.
            if(this.associatedData==null||this.associatedData.Length==0)
            {
                hash.TransformFinalBlock(ToLittleEndianBytes(0), 0, 4);
            }
            else
            {
                hash.TransformBlock(ToLittleEndianBytes(this.associatedData.Length), 0, 4, null, 0);
                hash.TransformFinalBlock(this.associatedData, 0, this.associatedData.Length);
            }
            // The lane-seeding loops read 64 bytes of this seed.
            byte[] initialHash=CryptoUtilities.GetHashValue(hash);
            // Each lane has 4 slices of segmentLength blocks; with memoryCost 100 and parallelism
            // 3, segmentLength is 8, laneLength 32 and blockCount 96.
            int segmentLength=this.memoryCost/(4*this.parallelism);
            int laneLength=4*segmentLength;
            int blockCount=laneLength*this.parallelism;
            // Lane L owns blocks[L*laneLength] through blocks[L*laneLength + laneLength - 1]; all
            // start zeroed, which the first pass relies on because FillBlock XORs into its output.
            byte[][] blocks=new byte[blockCount][];
            for(int index=0;index<blockCount;index++)
            {
                blocks[index]=new byte[1024];
            }
            for(int lane=0;lane<this.parallelism;lane++)
            {
                // InitializeHash prefixes the requested 1024-byte length; the seed, a block
                // counter of 0 and the lane number follow, and ExtractLongHash expands the result
                // into the lane's first block.
                hash=this.InitializeHash(hash, 1024);
                hash.TransformBlock(initialHash, 0, 64, null, 0);
                hash.TransformBlock(ToLittleEndianBytes(0), 0, 4, null, 0);
                hash.TransformFinalBlock(ToLittleEndianBytes(lane), 0, 4);
                ExtractLongHash(hash, 1024, blocks[lane*laneLength], 0);
            }
            for(int lane=0;lane<this.parallelism;lane++)
            {
                // Same seeding with counter 1, producing each lane's second block.
                hash=this.InitializeHash(hash, 1024);
                hash.TransformBlock(initialHash, 0, 64, null, 0);
                hash.TransformBlock(ToLittleEndianBytes(1), 0, 4, null, 0);
                hash.TransformFinalBlock(ToLittleEndianBytes(lane), 0, 4);
                ExtractLongHash(hash, 1024, blocks[lane*laneLength+1], 0);
            }
            // The first segment of the first pass starts at index 2 to keep the two seeded blocks;
            // after the first slice this becomes 0 for every later slice.
            int startIndex=2;
            bool dataDependent=this.variant==0;
            byte[] addressBlock=new byte[1024];
            for(int pass=0;pass<this.iterations;pass++)
            {
                for(int slice=0;slice<4;slice++)
                {
                    // Once set here dataDependent is never reset, so variant 2 stays
                    // data-dependent for the rest of the run.
                    if(pass==0 && slice==2 && this.variant==2)
                    {
                        dataDependent=true;
                    }
                    for(int lane=0;lane<this.parallelism;lane++)
                    {
                        for(int index=startIndex;index<segmentLength;index++)
                        {
                            int position=slice*segmentLength+index;
                            // Position 0 wraps to the lane's last block, so a later pass chains
                            // from the end of the previous pass.
                            int previousPosition=(position==0)?laneLength-1:position-1;
                            int pseudoRandom1=0; // pseudorandom value
                            int pseudoRandom2=0;
                            if(dataDependent)
                            {
                                // Both pseudo-random values come from the first 8 bytes of the
                                // block just written.
                                pseudoRandom1=this.ReadInt32(blocks[lane * laneLength + previousPosition], 0);
                                pseudoRandom2 = this.ReadInt32(blocks[lane * laneLength + previousPosition], 4);
                            }
                            else
                            {
                                // One address block yields 128 pairs of 32-bit values, so it is
                                // rebuilt at the start of each segment and at every multiple of
                                // 128; index 130 reads the pair at byte 16.
                                if (index == startIndex || index % 128 == 0)
                                {
                                    byte[] inputBlock = new byte[1024];
                                    // The input block holds pass, lane, slice, blockCount,
                                    // iterations, variant and a counter (index/128 + 1) as 64-bit
                                    // little-endian values; the remaining bytes stay zero.
                                    WriteInt64(inputBlock, 0, (long)pass);
                                    WriteInt64(inputBlock, 8, (long)lane);
                                    WriteInt64(inputBlock, 16, (long)slice);
                                    WriteInt64(inputBlock, 24, (long)blockCount);
                                    WriteInt64(inputBlock, 32, (long)this.iterations);
                                    WriteInt64(inputBlock, 40, (long)this.variant);
                                    WriteInt64(inputBlock, 48, (long)(index/128+1));
                                    byte[] tempBlock=new byte[1024];
                                    // FillBlock XORs into its output, so tempBlock and
                                    // addressBlock must be fresh zeroed arrays here; passing the
                                    // output as the previous block is allowed because FillBlock
                                    // reads both inputs before writing.
                                    FillBlock(tempBlock, 0, tempBlock, 0, inputBlock, 0);
                                    addressBlock=new byte[1024];
                                    FillBlock(addressBlock, 0, addressBlock, 0, tempBlock, 0);
                                }
                                pseudoRandom1 = this.ReadInt32(addressBlock, 8*(index%128));
                                pseudoRandom2 = this.ReadInt32(addressBlock, 8*(index%128) + 4);
                            }
                            // In the first slice of the first pass references stay in the current
                            // lane. Otherwise, masking with 0xffffffff widens the value to a
                            // non-negative long, so the lane remainder is never negative.
                            int refLane=(pass==0 && slice==0)?lane:(int)((pseudoRandom2&0xffffffff)%this.parallelism);
                            // In the first pass the reference window starts at the lane's first
                            // block.
                            int areaStart=(pass==0)?0:((slice+1)%laneLength)*segmentLength;
                            int areaEnd;
                            // A block in the same lane may reference anything up to the previous
                            // block. Other lanes are only referenced up to the start of the
                            // current slice, stepping back one with wraparound when index is 0.
                            if(refLane==lane)
                            {
                                areaEnd=previousPosition;
                            }
                            else
                            {
                                areaEnd=segmentLength*slice;
                                if(index==0)
                                {
                                    areaEnd=(areaEnd + laneLength - 1) % laneLength;
                                }
                            }
                            int areaSize = (areaEnd + laneLength - areaStart) % laneLength;
                            // squared is the high 32 bits of x*x with x taken as unsigned, and
                            // scaled is the high 32 bits of areaSize*squared. So scaled < areaSize
                            // and relativePosition lies in 0..areaSize-1. For x = 2^31, squared is
                            // 2^30; with areaSize 10, scaled is 2 and relativePosition 7.
                            int squared = (int)((pseudoRandom1 & 0xffffffff)* (pseudoRandom1 & 0xffffffff) >> 32);
                            int scaled = (int)((areaSize & 0xffffffff) * (squared & 0xffffffff) >> 32);
                            int relativePosition = areaSize - 1- scaled;
                            int refPosition = (areaStart+relativePosition)%laneLength;
                            // The new block is FillBlock of the previous and reference blocks,
                            // XORed into the current contents: zero in the first pass, the earlier
                            // pass's block afterwards.
                            FillBlock(blocks[lane*laneLength+position], 0, blocks[lane * laneLength + previousPosition], 0, blocks[refLane * laneLength + refPosition], 0);
                        }
                    }
                    startIndex=0;
                }
            }
            // The final block is the XOR of every lane's last block, starting from lane 0's copy.
            byte[] finalBlock=new byte[1024];
            Array.Copy(blocks[laneLength-1], 0, finalBlock, 0, 1024);
            for(int lane=1;lane<this.parallelism;lane++)
            {
                this.XorBytes(finalBlock, 0, finalBlock, 0, blocks[lane*laneLength+(laneLength-1)], 0, 1024);
            }
            byte[] tag=new byte[this.tagLength];
            // The tag hash is prefixed with the full tag length, and ExtractLongHash writes
            // tagLength bytes into tag.
            hash=this.InitializeHash(hash, this.tagLength);
            hash.TransformFinalBlock(finalBlock, 0, 1024);
            this.ExtractLongHash(hash, this.tagLength, tag, 0);
            return tag;
        }
        /// <summary>
        /// Encodes least significant byte first; 1024 becomes 00 04 00 00.
        /// </summary>
        private byte[] ToLittleEndianBytes(int value)
        {
            byte[] bytes=new byte[4];
            bytes[0]=(byte)(value&0xff);
            bytes[1]=(byte)((value>>8)&0xff);
            bytes[2]=(byte)((value>>16)&0xff);
            bytes[3]=(byte)((value>>24)&0xff);
            return bytes;
        }
        /// <summary>
        /// Destination may be the same array as left, since each byte is read before it is written.
        /// </summary>
        private void XorBytes(byte[] destination, int destinationOffset, byte[] left, int leftOffset, byte[] right, int rightOffset, int length)
        {
            // Works in 16-byte groups; the 1024-byte call in ComputeHash divides evenly.
            if((length & 15)==0)
            {
                while(!(length<16))
                {
                    length=length-16;
                    for(int i=0;i<16;i++)
                    {
                        destination[destinationOffset++]=(byte)(left[leftOffset++]^right[rightOffset++]);
                    }
                }
            }
        }
        /// <summary>
        /// Reads four bytes least significant first, the inverse of WriteInt32.
        /// </summary>
        private int ReadInt32(byte[] buffer, int offset)
        {
            return (buffer[offset] & 0xff) | ((buffer[offset + 1] & 0xff) << 8) | ((buffer[offset + 2] & 0xff) << 16) | ((buffer[offset + 3] & 0xff) << 24);
        }
        private void WriteInt32(byte[] buffer, int offset, int value)
        {
            buffer[offset] = (byte)value;
            buffer[offset+1] = (byte)(value >> 8);
            buffer[offset+2] = (byte)(value >> 16);
            buffer[offset+3] = (byte)(value >> 24);
        }
        /// <summary>
        /// Writes eight bytes least significant first, as in the address input block.
        /// </summary>
        private void WriteInt64(byte[] buffer, int offset, long value)
        {
            buffer[offset] = (byte)value;
            buffer[offset+1] = (byte)(value >> 8);
            buffer[offset+2] = (byte)(value >> 16);
            buffer[offset+3] = (byte)(value >> 24);
            buffer[offset+4] = (byte)(value >> 32);
            buffer[offset+5] = (byte)(value >> 40);
            buffer[offset+6] = (byte)(value >> 48);
            buffer[offset+7] = (byte)(value >> 56);
        }
        /// <summary>
        /// Resets the hash, caps its output at 64 bytes and absorbs the full requested length. The
        /// caller then adds input and finalizes before ExtractLongHash reads the digest.
        /// </summary>
        private Blake2bHashAlgorithm InitializeHash(Blake2bHashAlgorithm hash, int outputLength)
        {
            hash.Initialize();
            hash.SetOutputLength(outputLength>64?64:outputLength);
            hash.TransformBlock(ToLittleEndianBytes(outputLength), 0, 4, null, 0);
            return hash;
        }
        /// <summary>
        /// While more than 64 bytes remain, emits the first 32 bytes of the current digest and
        /// rehashes that 64-byte digest; the last digest supplies what remains. For 1024 bytes, 30
        /// rounds give 960 bytes and the final 64-byte digest the rest; for 80, one round of 32 and
        /// a final 48.
        /// </summary>
        private Blake2bHashAlgorithm ExtractLongHash(Blake2bHashAlgorithm hash, int length, byte[] output, int outputOffset)
        {
            int position=outputOffset;
            byte[] digest=null;
            while(length>64)
            {
                digest=CryptoUtilities.GetHashValue(hash);
                Array.Copy(digest, 0, output, position, 32);
                position=position+32;
                length=length-32;
                hash.Initialize();
                hash.SetOutputLength(length>64?64:length);
                // Feeding all 64 digest bytes holds because the previous output length was 64
                // whenever the loop runs.
                hash.TransformFinalBlock(digest, 0, 64);
            }
            digest=CryptoUtilities.GetHashValue(hash);
            Array.Copy(digest, 0, output, position, length);
            return hash;
        }
        /// <summary>
        /// Splits both operands into 16-bit halves to build the upper 32 bits of their 32x32-bit
        /// product without 64-bit multiplication.
        /// </summary>
        private int MultiplyHigh(int x, int y)
        {
            int xHigh=((x>>16)&0xffff);
            int xLow=(x&0xffff);
            int yHigh=((y>>16)&0xffff);
            int yLow=(y&0xffff);
            int carry=((xHigh*yLow+xLow*yHigh&0xffff)+((xLow*yLow>>16)&0xffff)>>16);
            return (int)(((uint)((long)xHigh*(long)yLow+(long)xLow*(long)yHigh>>16) & 0xfffff)+xHigh*yHigh+carry);
        }
        /// <summary>
        /// Lower 32 bits of the product; overflow wraps in the default unchecked context.
        /// </summary>
        private int MultiplyLow(int x, int y)
        {
            int xHigh=((x>>16)&0xffff);
            int xLow=(x&0xffff);
            int yHigh=((y>>16)&0xffff);
            int yLow=(y&0xffff);
            return ((xHigh*yLow+xLow*yHigh&0xffff)<<16)+xLow*yLow;
        }
        /// <summary>
        /// Each 64-bit word is stored as a high int at an even index and its low int at index+1.
        /// Each step adds two words plus the doubled product of their low halves. The shift moves
        /// lo's top bit into hi, and a long sum carries the low-half overflow. It then XORs with
        /// another word and rotates across the pair.
        /// </summary>
        private void MixRound(int[] state, int indexA, int indexB, int indexC, int indexD)
        {
            int hi=0;
            int lo=0;
            long sum=0;
            hi=this.MultiplyHigh(state[indexA+1], state[indexB+1]);
            lo=this.MultiplyLow(state[indexA+1], state[indexB+1]);
            hi=(hi<<1)+(((lo>>24)&0xff)>>7);
            lo=(lo<<1);
            sum=(long)(uint)state[indexA+1] + (uint)state[indexB+1] + (uint)lo;
            state[indexA]=state[indexA]+state[indexB]+hi+(int)(sum>>32);
            state[indexA+1]=(int)(sum&0xffffffff);
            hi=state[indexD]^state[indexA];
            lo=state[indexD+1]^state[indexA+1];
            // Swapping the halves is a 64-bit rotation by 32.
            state[indexD]=lo;
            state[indexD+1]=hi;
            hi=this.MultiplyHigh(state[indexC+1], state[indexD+1]);
            lo=this.MultiplyLow(state[indexC+1], state[indexD+1]);
            hi=(hi<<1)+(((lo>>24)&0xff)>>7);
            lo=(lo<<1);
            sum=(long)(uint)state[indexC+1] + (uint)state[indexD+1] + (uint)lo;
            state[indexC]=state[indexC]+state[indexD]+hi+(int)(sum>>32);
            state[indexC+1]=(int)(sum&0xffffffff);
            hi=state[indexB]^state[indexC];
            lo=state[indexB+1]^state[indexC+1];
            // Moves bytes across the pair: a 64-bit rotation right by 24.
            state[indexB] = (int)((uint)lo << 8 | (uint)hi >> 24 & 0xff);
            state[indexB+1] = (int)((uint)hi << 8 | (uint)lo >> 24 & 0xff);
            hi=this.MultiplyHigh(state[indexA+1], state[indexB+1]);
            lo=this.MultiplyLow(state[indexA+1], state[indexB+1]);
            hi=(hi<<1)+(((lo>>24)&0xff)>>7);
            lo=(lo<<1);
            sum=(long)(uint)state[indexA+1] + (uint)state[indexB+1] + (uint)lo;
            state[indexA]=state[indexA]+state[indexB]+hi+(int)(sum>>32);
            state[indexA+1]=(int)(sum&0xffffffff);
            hi=state[indexD]^state[indexA];
            lo=state[indexD+1]^state[indexA+1];
            // Rotation right by 16; XOR equals OR here because the shifted parts do not overlap.
            state[indexD] = (int)((uint)lo << 16 ^ (uint)hi >> 16 & 0xffff);
            state[indexD+1] = (int)((uint)hi << 16 ^ (uint)lo >> 16 & 0xffff);
            hi=this.MultiplyHigh(state[indexC+1], state[indexD+1]);
            lo=this.MultiplyLow(state[indexC+1], state[indexD+1]);
            hi=(hi<<1)+(((lo>>24)&0xff)>>7);
            lo=(lo<<1);
            sum=(long)(uint)state[indexC+1] + (uint)state[indexD+1] + (uint)lo;
            state[indexC]=state[indexC]+state[indexD]+hi+(int)(sum>>32);
            state[indexC+1]=(int)(sum&0xffffffff);
            hi=state[indexB]^state[indexC];
            lo=state[indexB+1]^state[indexC+1];
            // Rotation left by 1: each half takes the top bit of the other half.
            state[indexB] = (int)((uint)hi << 1 ^ (uint)(lo>>24 & 0xff) >> 7);
            state[indexB+1] = (int)((uint)lo << 1 ^ (uint)(hi>>24 & 0xff) >> 7);
        }
        /// <summary>
        /// Copies 8 pairs of 64-bit words from source at the given stride, then mixes them in place
        /// with four column mixes followed by four diagonal mixes. Indices are in words, doubled to
        /// reach the int array.
        /// </summary>
        private void PermuteRow(int[] target, int start, int stride, int[] source, int sourceStart, int sourceStride)
        {
            for(int i=0;i<8;i++)
            {
                target[(start+i*stride)*2]=source[(sourceStart+i*sourceStride)*2];
                target[(start+i*stride)*2+1]=source[(sourceStart+i*sourceStride)*2+1];
                target[(start+i*stride)*2+2]=source[(sourceStart+i*sourceStride)*2+2];
                target[(start+i*stride)*2+3]=source[(sourceStart+i*sourceStride)*2+3];
            }
            this.MixRound(target, start*2, (start+2*stride)*2, (start+4*stride)*2, (start+6*stride)*2);
            this.MixRound(target, (start+1)*2, (start+2*stride+1)*2, (start+4*stride+1)*2, (start+6*stride+1)*2);
            this.MixRound(target, (start+stride)*2, (start+3*stride)*2, (start+5*stride)*2, (start+7*stride)*2);
            this.MixRound(target, (start+stride+1)*2, (start+3*stride+1)*2, (start+5*stride+1)*2, (start+7*stride+1)*2);
            // Diagonal mixes pair words from different columns so every word affects every other
            // after both rounds.
            this.MixRound(target, start*2, (start+2*stride+1)*2, (start+5*stride)*2, (start+7*stride+1)*2);
            this.MixRound(target, (start+1)*2, (start+3*stride)*2, (start+5*stride+1)*2, (start+6*stride)*2);
            this.MixRound(target, (start+stride)*2, (start+3*stride+1)*2, (start+4*stride)*2, (start+6*stride+1)*2);
            this.MixRound(target, (start+stride+1)*2, (start+2*stride)*2, (start+4*stride+1)*2, (start+7*stride)*2);
        }
        /// <summary>
        /// Computes previous XOR reference, permutes each of the 8 rows of 16 words, then each of
        /// the 8 columns, and XORs both results into the output's existing bytes. Because both
        /// inputs are read into xored first, output may be the same array as previous.
        /// </summary>
        private void FillBlock(byte[] output, int outputOffset, byte[] previous, int previousOffset, byte[] reference, int referenceOffset)
        {
            //saved r value as 1024 bytes as 128 int64
            int[] xored=new int[256]; // store intermediate result r^q=r^x ^ r^y
            int[] rowPermuted=new int[256]; // store intermediate result z=PIncrement_n(r^q)

            int[] permuted=new int[256]; // q=Q(z)
            // Bytes at 4*i form the low half stored at i+1, and bytes at 4*i+4 the high half at i.
            for(int i=0;i<256;i=i+2)
            {
                xored[i+1]=this.ReadInt32(previous, previousOffset+4*i) ^ this.ReadInt32(reference, referenceOffset+4*i);
                xored[i]=this.ReadInt32(previous, previousOffset+4*i+4) ^ this.ReadInt32(reference, referenceOffset+4*i+4);
            }
            for(int row=0;row<8;row++)
            {
                // Row r covers words 16r through 16r+15, that is, bytes 128r to 128r+127.
                this.PermuteRow(rowPermuted, 16*row, 2, xored, 16*row, 2);
            }
            for(int column=0;column<8;column++)
            {
                // Columns take two adjacent words from each row at a stride of 16 words, so they
                // read the row-permuted result.
                this.PermuteRow(permuted, 2*column, 16, rowPermuted, 2*column, 16);
            }
            for(int i=0;i<256;i=i+2)
            {
                // Each half is read from output before being rewritten, so the XOR keeps whatever
                // the block held before.
                this.WriteInt32(output, outputOffset + 4 * i, (int)((uint)this.ReadInt32(output, outputOffset + 4 * i) ^ (uint)xored[i + 1] ^ (uint)permuted[i + 1]));
                this.WriteInt32(output, outputOffset + 4 * i + 4, (int)((uint)this.ReadInt32(output, outputOffset + 4 * i + 4) ^ (uint)xored[i] ^ (uint)permuted[i]));
            }
        }
    }
}
