/*
 * Compresses and decompresses data in the deflate format, with zlib framing on top. For
 * decompression, BitReader reads input least significant bit first, InflateInputStream gets
 * inflated bytes from InputBuffer, and OutputWindow keeps recent output for back-references. For
 * compression, Lz77Deflater moves input from LzStateBase into a sliding window and finds matches
 * through hash chains. It passes literals and matches to DeflateBlockWriter, which writes
 * dynamic-Huffman blocks through BitWriter when it holds 16384 entries or when a flush stage
 * forces out what is left. The inflating stream calls innerStream.Lc only when
 * InputBuffer.WantsInput asks for more. The zlib subclasses add a two-byte header and a four-byte
 * Adler-32 trailer.
 */
using System;
namespace CloudStorage2 {
    /// <summary>
    /// Holds pending input bits in bitBuffer, lowest bit first, ahead of the unread array range
    /// position..end. SetInput and ReadBytes move an odd leftover byte into bitBuffer, so the array
    /// remainder stays even and PeekBits can normally load two bytes at once.
    /// </summary>
    internal sealed class BitReader {
        /// <summary>
        /// Returns the next count bits without consuming them, or -1 if too few are available. It
        /// refills at most once per call: 16 bits from two bytes, low byte first, or 8 bits from
        /// the final byte. Example: an empty buffer over bytes 0xB4 0x01 with count 3 gives
        /// bitBuffer 0x01B4 and returns 0x01B4 &amp; 7 = 4.
        /// </summary>
        public int PeekBits(int count) {
            if (bitsInBuffer < count) {
                if (position == end) {
                    return -1;
                } else if (position == end - 1) {
                    // With one byte left, a request that eight more bits still cannot meet fails
                    // without consuming that byte.
                    if (bitsInBuffer + 8 < count) return -1;
                    bitBuffer |= (buffer[position++] & 0xff) << bitsInBuffer;
                    bitsInBuffer += 8;
                } else {
                    // C# evaluates the operands left to right, so the first byte read lands in the
                    // lower eight of the sixteen new bits.
                    bitBuffer |= ((buffer[position++] & 0xff) | ((buffer[position++] & 0xff) << 8)) << bitsInBuffer;
                    bitsInBuffer += 16;
                }
            }
            // Only the low count bits are returned; the rest stay buffered for later reads.
            return bitBuffer & ((1 << count) - 1);
        }
        /// <summary>
        /// Precondition: count bits must already be buffered, as a successful PeekBits with the
        /// same count guarantees.
        /// </summary>
        public void DropBits(int count) {
            bitBuffer >>= count;
            bitsInBuffer -= count;
        }
        /// <summary>
        /// Peeks and then drops. On -1 nothing is consumed, so the same read can be retried after
        /// SetInput supplies more bytes.
        /// </summary>
        public int ReadBits(int count) {
            int value = PeekBits(count);
            if (!(value == -1)) this.DropBits(count);
            return value;
        }
        /// <summary>
        /// Behaves exactly like ReadBits; a -1 result leaves the reader unchanged.
        /// </summary>
        public int TryReadBits(int count) {
            int value = PeekBits(count);
            if (!(value == -1)) this.DropBits(count);
            return value;
        }
        public int BitCount() {
            return bitsInBuffer;
        }
        /// <summary>
        /// Counts the whole bytes not yet consumed: the unread array bytes plus the complete bytes
        /// in bitBuffer. Example: position 10, end 14 and 13 buffered bits give 4 + 1 = 5.
        /// </summary>
        public int AvailableBytes() {
            return end - position + (bitsInBuffer >> 3);
        }
        /// <summary>
        /// Discards the 0 to 7 bits left over from a partly read byte, so the next read starts on a
        /// byte boundary, as ReadBytes needs. Example: 13 buffered bits lose 5, leaving 8.
        /// </summary>
        public void AlignToByte() {
            bitBuffer >>= (bitsInBuffer & 7);
            bitsInBuffer &= ~7;
        }
        /// <summary>
        /// True once the array range is used up; bits may still remain in bitBuffer.
        /// </summary>
        public bool IsAtEnd() {
            return position == end;
        }
        /// <summary>
        /// Copies up to count raw bytes and returns how many it copied. It takes whole bytes from
        /// bitBuffer first, eight bits at a time, so the caller must align first. The rest comes
        /// straight from the array.
        /// </summary>
        public int ReadBytes(byte[] output, int offset, int count) {
            int copied = 0;
            while (bitsInBuffer > 0 && count > 0) {
                output[offset++] = (byte)bitBuffer;
                bitBuffer >>= 8;
                bitsInBuffer -= 8;
                count--;
                copied++;
            }
            if (count == 0) return copied;
            int remaining = end - position;
            // The copy is limited to what the array still holds, so a result shorter than count
            // means the input ran out.
            if (count > remaining) count = remaining;
            ArrayHelper.ArrayCopy(buffer, position, output, offset, count);
            position += count;
            // Parsed as (position - end) & 1. If an odd number of array bytes remain, one moves
            // into bitBuffer, so the remainder is even again for PeekBits' two-byte loads.
            if ((position - end & 1) != 0) {
                bitBuffer = buffer[position++] & 0xff;
                bitsInBuffer = 8;
            }
            return copied + count;
        }
        public BitReader() {}
        /// <summary>
        /// Appends input after any unread bytes of the previous array. The leftover bytes and the
        /// new ones are copied into a fresh array, so nothing is lost between calls. Throws
        /// CryptoException 199 if offset and count fall outside the array.
        /// </summary>
        public void SetInput(byte[] input, int offset, int count) {
            if (position < end) { 
                byte[] merged = new byte[count + (end - position)];
                ArrayHelper.ArrayCopy(buffer, position, merged, 0, end - position);
                ArrayHelper.ArrayCopy(input, offset, merged, end - position, count);
                offset = 0;
                count = merged.Length;
                input = merged;
            }
            int limit = offset + count;
            // The check runs after any merge, so it then tests the merged array with offset 0.
            if (!(offset >= 0 && limit <= input.Length) || offset > limit) throw new CryptoException(199, "Argument out of range");
            // An odd-length input sends its first byte to bitBuffer at once, which keeps the array
            // remainder even.
            if ((count & 1) != 0) {
                bitBuffer |= (input[offset++] & 0xff) << bitsInBuffer;
                bitsInBuffer += 8;
            }
            buffer = input;
            position = offset;
            end = limit;
        }
        private int position = 0;
        private int end = 0;
        private int bitBuffer = 0;
        private int bitsInBuffer = 0;
        private byte[] buffer;
    }
    /// <summary>
    /// Pull-based inflating stream. Lc passes compressed bytes from innerStream to InputBuffer and
    /// returns inflated bytes. VF runs the end-of-stream checks, including the virtual VerifyFooter
    /// that subclasses override.
    /// </summary>
    internal class InflateInputStream : StreamAdapter, ILengthProvider {
        protected internal InputBuffer inputBuffer;
        public void SetCloseUnderlying(bool close) {
            closeUnderlying = close;
        }
        /// <summary>
        /// Adds up the counts FillBuffer gets from innerStream, plus what ReadFooter and
        /// ZlibInputStream.ReadHeader add.
        /// </summary>
        protected internal long totalBytesRead = 0;
        /// <summary>
        /// Optional. When set, Lc passes every inflated chunk through it, and VF compares its value
        /// with expectedCrc.
        /// </summary>
        protected internal IBufferSource checksum = null;
        protected internal byte[] buffer;
        protected internal int bytesRead;
        /// <summary>
        /// Zero turns off the CRC comparison in VF.
        /// </summary>
        internal int expectedCrc = 0;
        protected internal bool isClosed;
        protected internal StreamAdapter innerStream;
        public InflateInputStream(StreamAdapter stream) {
            this.innerStream = stream;
            inputBuffer = new InputBuffer();
            bytesRead = 0;
            // 4096-byte staging buffer for raw compressed reads.
            buffer = new byte[4096];
            this.isClosed = false;
        }
        public InflateInputStream(StreamAdapter stream, InputBuffer input, int bufferSize) {
            this.innerStream = stream;
            inputBuffer = input;
            bytesRead = 0;
            buffer = new byte[bufferSize];
            this.expectedCrc = 0;
            this.isClosed = false;
        }
        /// <summary>
        /// Returns 1 until InputBuffer reports it has finished, then 0. Throws once the stream is
        /// closed.
        /// </summary>
        public override int VN() {
            if (this.isClosed) throw new System.IO.IOException("Input stream was already closed.");
            if (inputBuffer.IsFinished()) return 0;
            return 1;
        }
        /// <summary>
        /// Runs its steps in order: the CRC comparison, VerifyFooter only if inflation finished,
        /// then innerStream.VF() if closeUnderlying is set. isClosed is set last, so a failed check
        /// throws before the stream counts as closed.
        /// </summary>
        public override void VF() {
            if (this.isClosed) return;
            if (this.expectedCrc != 0) {
                if (checksum != null)
                    if (!((uint)this.expectedCrc == checksum.GetChecksumValue())) throw new CryptoException(127, "The CRC checksum is incorrect.");
            }
            if ((inputBuffer.IsFinished())) VerifyFooter();
            if (closeUnderlying) this.innerStream.VF();
            this.isClosed = true;
        }
        private byte[] singleByte = new byte[1];
        /// <summary>
        /// When set, a result of zero or less from innerStream.Lc makes FillBuffer return 0 at
        /// once, without calling EndInput or passing anything on.
        /// </summary>
        public void MarkSourceExhausted(bool exhausted) {
            sourceExhausted = exhausted;
        }
        private bool stopOnEmpty = false;
        private bool sourceExhausted = false;
        /// <summary>
        /// Fills buffer through innerStream.Lc. A negative result calls inputBuffer.EndInput.
        /// Otherwise buffer, 0 and the count go to inputBuffer.b. Returns the raw count, which Lc
        /// compares with 0 when stopOnEmpty is set.
        /// </summary>
        protected internal int FillBuffer() {
            bytesRead = this.innerStream.Lc(buffer, 0, buffer.Length);
            totalBytesRead += bytesRead;
            if ((sourceExhausted && !(bytesRead > 0))) return 0;
            if (bytesRead < 0) {
                inputBuffer.EndInput();
            } else if ((bytesRead > -1)) inputBuffer.b(buffer, 0, bytesRead);
            return bytesRead;
        }
        /// <summary>
        /// Reads one inflated byte through Lc and returns it as 0 to 255. Any result that is not
        /// positive, including the 0 from stopOnEmpty, becomes -1.
        /// </summary>
        public override int Vr() {
            int read = Lc(singleByte, 0, 1);
            if (read > 0) return singleByte[0] & 0xff;
            return -1;
        }
        protected internal bool closeUnderlying = false;
        /// <summary>
        /// Loops until inflation yields bytes or ends. Raw input is pulled only when ReadInflated
        /// gives nothing, InputBuffer is not finished and it wants input. Returns the positive
        /// count, -1 at the end of the compressed data, or 0 when stopOnEmpty is set and
        /// innerStream gave nothing. If InputBuffer is neither finished nor wanting input, it
        /// throws CryptoException 199.
        /// </summary>
        public override int Lc(byte[] output, int offset, int count) {
            if (this.isClosed) throw new System.IO.IOException("Input stream was already closed.");
            if (offset < 0 || offset + count > output.Length) throw new System.Exception("Array index out of bounds.");
            int read;
            int result;
            while (true) {
                read = inputBuffer.ReadInflated(output, offset, count);
                // The checksum sees each chunk before it is returned, including zero-length ones.
                if ((checksum != null)) checksum.Update(output, offset, read);
                if (read > 0) {
                    result = read;
                    break;
                }
                if ((inputBuffer.IsFinished())) {
                    result = -1;
                    break;
                }
                if ((inputBuffer.WantsInput())) {
                    try {
                        int filled = this.FillBuffer();
                        if (filled == 0 && this.stopOnEmpty) {
                            result = 0;
                            break;
                        }
                    } catch (CryptoException ex) {
                        if (read > 0) {
                            result = read;
                            break;
                        }
                        throw ex;
                    }
                } else {
                    throw new CryptoException(199, "Internal error.");
                }
            }
            return result;
        }
        /// <summary>
        /// Skips by reading inflated bytes into a scratch array, at most 1000 per call. Returns
        /// count when all were skipped; if Lc returns 0 or -1 first, it returns the smaller number
        /// skipped so far. Example: count 2500 reads 1000, 1000 and then 500.
        /// </summary>
        public override long Ts(long count) {
            byte[] scratch = new byte[1000];
            int read = 0;
            long skipped = count;
            while ((read = Lc(scratch, 0, (int)((count > 1000L) ? 1000 : count))) > 0) {
                count -= read;
                if (count == 0) return skipped;
            }
            return (skipped - count);
        }
        public long GetTotalBytesRead() {
            return totalBytesRead;
        }
        public void SetStopOnEmpty(bool stop) {
            this.stopOnEmpty = stop;
        }
        /// <summary>
        /// Builds the value from the last byte down, so the first byte is the least significant.
        /// Example: bytes 0x34 0x12 with length 2 give 0x1234. Lengths over four shift the earlier
        /// bytes out of the int.
        /// </summary>
        protected internal int ReadLittleEndian(byte[] data, int offset, int length) {
            int value = 0;
            for (int i = length - 1; !(i < 0); i--)
                value = ((value << 8) + (data[offset + i] & 0xff));
            return value;
        }
        /// <summary>
        /// Does nothing here. VF calls it only after inflation has finished, and ZlibInputStream
        /// overrides it to check the Adler-32 trailer.
        /// </summary>
        protected internal virtual void VerifyFooter() {
        }
        /// <summary>
        /// Returns length trailer bytes. It first takes the ones InputBuffer.TakeTrailer already
        /// holds, then reads the rest one at a time with innerStream.Vr(). A -1 or an IOException
        /// becomes CryptoException 127.
        /// </summary>
        protected internal byte[] ReadFooter(int length) {
            byte[] footer = new byte[length];
            byte[] buffered = inputBuffer.TakeTrailer(length);

            ArrayHelper.ArrayCopy(buffered, 0, footer, 0, buffered.Length);
            
            if (buffered.Length < length) {
                try {
                    int next;
                    for (int i = buffered.Length; i < length; i++) {
                        next = this.innerStream.Vr();
                        totalBytesRead++;
                        if (next == -1) throw new CryptoException(127, "The footer is truncated or absent.");
                        footer[i] = (byte)next;
                    }
                } catch (System.IO.IOException) {
                    throw new CryptoException(127, "The footer is truncated or absent.");
                }
            }
            
            return footer;
        }
    }
    /// <summary>
    /// Circular buffer of recent output for back-references. writePos is where the next byte goes,
    /// and filled counts bytes written but not yet taken out by ReadWindow. Masking with size - 1
    /// wraps correctly only when size is a power of two.
    /// </summary>
    internal sealed class OutputWindow {
        private int size = 0;
        private int mask = 0;
        public OutputWindow(int windowSize) {
            this.size = windowSize;
            mask = windowSize - 1;
            window = new byte[windowSize];
        }
        private byte[] window = null;
        private int filled = 0;
        private int writePos = 0;
        /// <summary>
        /// Stores one byte, then masks writePos; with size 32768, a write at index 32767 leaves
        /// writePos at 0.
        /// </summary>
        public void WriteByte(int value) {
            this.filled++;
            window[writePos++] = (byte)value;
            writePos &= mask;
        }
        /// <summary>
        /// Copies byte by byte and masks both positions after each byte, so either side may cross
        /// the end of the array. Going one byte at a time also lets an overlapping match repeat
        /// bytes it has just written.
        /// </summary>
        private void CopyWrapped(int source, int length, int distance) {
            for (int i = 0; i < length; i++) {
                window[writePos++] = window[source++];
                writePos &= mask;
                source &= mask;
            }
        }
        /// <summary>
        /// Appends length bytes copied from distance bytes behind writePos. The source is (writePos
        /// - distance) &amp; mask, because - binds tighter than &amp;. Example: size 8, writePos 2
        /// and distance 3 give source 7.
        /// </summary>
        public void CopyMatch(int length, int distance) {
            this.filled += length;
            int source = writePos - distance & mask;
            int limit = this.size - length;
            // The fast paths need both ranges to end below size. source > size - length means the
            // read would run past the end; writePos >= size - length means the write would reach
            // or pass it. Reaching exactly size also goes here, so writePos wraps to 0.
            if (source > limit || !(writePos < limit)) {
                CopyWrapped(source, length, distance);
            } else {
                // When length <= distance, source and destination do not overlap, so one block
                // copy is enough. writePos stays below size here, so it needs no mask.
                if (!(length > distance)) {
                    ArrayHelper.ArrayCopy(window, source, window, writePos, length);
                    writePos += length;
                } else {
                    // For an overlapping match, the forward copy reads bytes written earlier in
                    // this same loop; distance 1 with length 4 repeats the previous byte four
                    // times.
                    for (int i = 0; i < length; i++) {
                        window[writePos++] = window[source + i];
                    }
                }
            }
        }
        /// <summary>
        /// Copies raw bytes from reader into the window, limited by free space (size - filled) and
        /// by reader.AvailableBytes(). A copy that would pass the end of the array is split into a
        /// tail part and a part from index 0. Returns the number copied, which can be less than
        /// count.
        /// </summary>
        public int FillFrom(BitReader reader, int count) {
            if (this.size - this.filled < count) {
                count = this.size - this.filled;
            }
            if (reader.AvailableBytes() < count) {
                count = reader.AvailableBytes();
            }
            int copied;
            int tail = this.size - writePos;
            if (count > tail) {
                copied = reader.ReadBytes(window, writePos, tail);
                // The part from index 0 is read only if the tail part was filled completely, so a
                // short reader stops there.
                if (copied == tail) {
                    copied += reader.ReadBytes(window, 0, count - tail);
                }
            } else {
                copied = reader.ReadBytes(window, writePos, count);
            }
            // Parsed as (writePos + copied) & mask.
            writePos = writePos + copied & mask;
            this.filled += copied;
            return copied;
        }
        public int AvailableSpace() {
            return this.size - this.filled;
        }
        public int GetFilledCount() {
            return this.filled;
        }
        /// <summary>
        /// Copies the oldest count unread bytes, at most filled, to output and marks them as read.
        /// pos ends up just after those bytes; if they straddle index 0, the wrapped bytes at the
        /// end of the array are copied first. Example: size 8, writePos 2, filled 5, count 5 give
        /// pos 2 and wrapped 3, so window[5..7] is copied and then window[0..1].
        /// </summary>
        public int ReadWindow(byte[] output, int offset, int count) {
            int pos = this.writePos;
            if (count > this.filled) count = this.filled;
            else pos = pos - this.filled + count & this.mask;
            int total = count;
            int wrapped = count - pos;
            if (!(wrapped <= 0)) {
                ArrayHelper.ArrayCopy(this.window, this.size - wrapped, output, offset, wrapped);
                offset += wrapped;
                count = pos;
            }

            ArrayHelper.ArrayCopy(this.window, pos - count, output, offset, count);
            this.filled -= total;
            if (this.filled < 0) {
                throw new CryptoException(199, "window not filled");
            }
            return total;
        }
    }
    /// <summary>
    /// LZ77 stage of the deflater. It finds matches in the window using hash chains over
    /// three-byte prefixes, and passes literals and matches to blockWriter.
    /// </summary>
    internal sealed class Lz77Deflater : LzStateBase {
        internal DeflateBlockWriter blockWriter;
        /// <summary>
        /// Longest match FindLongestMatch may report. Compress sets it to 258; FlushRemaining
        /// lowers it to the bytes left when fewer remain.
        /// </summary>
        internal int maxMatchLength;
        /// <summary>
        /// Clamps level to 1..6 and takes the chain budget from chainLengths: level 1 gives 6,
        /// level 6 gives 1000.
        /// </summary>
        public void SetLevel(int level) {
            if (level < 1) level = 1;
            if (level > 6) level = 6;
            maxChainLength = chainLengths[level - 1];
        }
        /// <summary>
        /// hashHead maps each 14-bit hash to the latest window position with that prefix, and
        /// hashPrev links each position to the previous one. Positions are stored as shorts and
        /// read back with &amp; 0xffff. Because the window is 65535 bytes, positions stay within
        /// 0..65534, which leaves 0xffff free.
        /// </summary>
        internal short[] hashHead;
        internal short[] hashPrev;
        /// <summary>
        /// Mixes three bytes into 0..16383, one value per HashSize entry. Example: bytes 1, 2, 3
        /// give (64 ^ 16 ^ 3) &amp; 0x3fff = 83.
        /// </summary>
        private int ComputeHash(int first, int second, int third) {
            return ((first << 6) ^ (second << 3) ^ third) & 0x3fff;
        }
        /// <summary>
        /// Pushes pos onto the front of its chain. Each position should be inserted at most once,
        /// because a second insert would make it its own predecessor.
        /// </summary>
        private void InsertHash(int first, int second, int third, int pos) {
            int hash = ((first << 6) ^ (second << 3) ^ third) & 0x3fff;
            short previous = hashHead[hash];
            hashHead[hash] = (short)pos;
            hashPrev[pos] = previous;
        }
        /// <summary>
        /// Results of FindLongestMatch. bestMatchLength is also the length a new candidate must
        /// beat, so callers set it to 0 before a fresh search.
        /// </summary>
        internal int bestMatchLength;
        internal int bestMatchPos;
        /// <summary>
        /// Rebases the chains after FillWindow moves the window down by shift bytes. Entries below
        /// shift have left the window and become empty; the rest drop by shift. It runs before
        /// windowPos is reduced, so the hashPrev loop covers the old positions shift..windowPos-1.
        /// </summary>
        private void SlideHash(int shift) {
            for (int i = 0; i < HashSize; i++) {
                int head = hashHead[i] & 0xffff;
                // 0xffff marks an empty entry, which is LzStateBase.EmptyHashEntry seen as unsigned.
                if (!(head == 0xffff)) {
                    if (head < shift) {
                        hashHead[i] = LzStateBase.EmptyHashEntry;
                    } else {
                        hashHead[i] -= (short)shift;
                    }
                }
            }
            for (int j = shift; j < base.windowPos; j++) {
                int prev = hashPrev[j] & 0xffff;
                if (prev == 0xffff || prev < shift) {
                    hashPrev[j - shift] = LzStateBase.EmptyHashEntry;
                } else {
                    hashPrev[j - shift] = (short)(prev - shift);
                }
            }
        }
        private int[] chainLengths = new int[6];
        /// <summary>
        /// Starts at 80, the level 4 budget, until SetLevel is called.
        /// </summary>
        internal int maxChainLength = 80;
        public Lz77Deflater() {
            chainLengths[0] = 6;
            chainLengths[1] = 20;
            chainLengths[2] = 45;
            chainLengths[3] = 80;
            chainLengths[4] = 200;
            chainLengths[5] = 1000;
            blockWriter = new DeflateBlockWriter();
            outputBits = new BitWriter();
            stage = 0;
            totalIn = 0L;
            window = new byte[65535];
            base.windowPos = 0;
            base.windowEnd = 0;
            hashHead = new short[HashSize];
            for (int i = 0; i < HashSize; i++) {
                hashHead[i] = LzStateBase.EmptyHashEntry;
            }
            hashPrev = new short[65535];
            for (int j = 0; j < 65535; j++) {
                hashPrev[j] = LzStateBase.EmptyHashEntry;
            }
            Reset();
        }
        /// <summary>
        /// Clears the base state and the pending block, and empties every chain, so no old
        /// positions get matched against new data.
        /// </summary>
        public override void Reset() {
            base.Reset();
            blockWriter.Reset();
            for (int i = 0; i < HashSize; i++) {
                hashHead[i] = LzStateBase.EmptyHashEntry;
            }
            for (int j = 0; j < 65535; j++) {
                hashPrev[j] = LzStateBase.EmptyHashEntry;
            }
        }
        /// <summary>
        /// Walks the chain for hash, starting from the most recent entry, looking for the longest
        /// match with the bytes at windowPos + offset. It stops at an empty link, at a candidate
        /// more than 32768 bytes back, or when the budget is spent. The budget drops by two for
        /// each candidate, so maxChainLength 6 examines at most three.
        /// </summary>
        private void FindLongestMatch(int hash, int offset) {
            int chain = maxChainLength;
            int candidate = hashHead[hash] & 0xffff;
            int current = base.windowPos + offset;
            while (candidate != 0xffff && candidate >= current - 32768 && chain-->0) {
                // A candidate can beat the current best only if it matches at index
                // bestMatchLength, so that byte is compared before counting.
                if (window[candidate + bestMatchLength] == window[current + bestMatchLength]) {
                    int length = 0;
                    while (length < maxMatchLength && window[candidate + length] == window[current + length]) length++;
                    if (length > bestMatchLength) {
                        bestMatchLength = length;
                        bestMatchPos = candidate;
                        // A match of maxMatchLength cannot be improved, so the search ends here.
                        if (length == maxMatchLength) return;
                    }
                }
                // When the budget runs out, this candidate's link is cleared, so later searches
                // along this chain also stop here.
                if ((chain-=1) == 0) {
                    hashPrev[candidate] = LzStateBase.EmptyHashEntry;
                    return;
                }
                candidate = hashPrev[candidate] & 0xffff;
            }
        }
        /// <summary>
        /// Greedy matching with one lazy step, over positions that have more than 259 bytes after
        /// them. Returns true as soon as the block writer holds 16384 entries. With keepTail set,
        /// the last bytes stay in the window to wait for more input and false is returned.
        /// Otherwise FlushRemaining encodes them as well and the result is true.
        /// </summary>
        private bool Compress(bool keepTail) {
            int hash, previous, matchEnd;
            bool full = false;
            int h;
            // Stopping 259 bytes before windowEnd leaves room for a 258-byte match at windowPos +
            // 1 and for hashing windowPos + 3 in the lazy step.
            int limit = base.windowEnd - 257 - 2;
            maxMatchLength = 258;
            while (base.windowPos < limit) {
                h = ComputeHash(window[base.windowPos], window[base.windowPos + 1], window[base.windowPos + 2]);
                bestMatchLength = 0;
                if (!(hashHead[h] == LzStateBase.EmptyHashEntry)) this.FindLongestMatch(h, 0);
                // Deflate's shortest match is 3, so shorter results are sent as literals.
                if (bestMatchLength > 2) {
                    int prevLength = bestMatchLength;
                    // Lazy step: if the position one byte later has a longer match, this byte goes
                    // out as a literal and that match is used instead. bestMatchLength is not
                    // reset, so FindLongestMatch replaces the match only with a strictly longer
                    // one.
                    h = ComputeHash(window[base.windowPos + 1], window[base.windowPos + 2], window[base.windowPos + 3]);
                    if (!(hashHead[h] == LzStateBase.EmptyHashEntry)) {
                        this.FindLongestMatch(h, 1);
                        if (prevLength < bestMatchLength) {
                            InsertHash(window[base.windowPos], window[base.windowPos + 1], window[base.windowPos + 2], base.windowPos);
                            full = blockWriter.AddLiteral(window[base.windowPos++] & 0xFF);
                            if (full) {
                                return true;
                            }
                        }
                    }
                    // Either way, bestMatchLength and bestMatchPos now describe a match at the
                    // current windowPos, so its distance is windowPos - bestMatchPos.
                    InsertHash(window[base.windowPos], window[base.windowPos + 1], window[base.windowPos + 2], base.windowPos);
                    full = blockWriter.AddMatch(bestMatchLength, base.windowPos - bestMatchPos);
                    matchEnd = base.windowPos + bestMatchLength; base.windowPos++;
                    // If the block is full, windowPos jumps past the match without hashing the
                    // bytes inside it.
                    if (full) {
                        base.windowPos = matchEnd;
                        return true;
                    }
                    // Inserts each further position covered by the match into the chains, the same
                    // way InsertHash does, so later data can refer back to them.
                    while (base.windowPos < matchEnd) {
                        hash = (window[base.windowPos] << 6 ^ window[base.windowPos + 1] << 3 ^ window[base.windowPos + 2]) & 0x3fff;
                        previous = hashHead[hash];
                        hashHead[hash] = (short) base.windowPos;
                        hashPrev[base.windowPos] = (short) previous;
                        base.windowPos++;
                    }
                } else {
                    hash = (window[base.windowPos] << 6 ^ window[base.windowPos + 1] << 3 ^ window[base.windowPos + 2]) & 0x3fff;
                    previous = hashHead[hash];
                    hashHead[hash] = (short) base.windowPos;
                    hashPrev[base.windowPos] = (short) previous;
                    full = blockWriter.AddLiteral(window[base.windowPos++] & 0xFF);
                }
                if (full) {
                    return true;
                }
            }
            if (keepTail) {
                return false;
            }
            FlushRemaining();
            return true;
        }
        /// <summary>
        /// Encodes the tail of the window without waiting for more input. Positions with at least
        /// three bytes left are matched, with maxMatchLength capped at the bytes remaining. The
        /// last one or two bytes cannot be hashed and become literals. Returns early when the block
        /// fills, leaving windowPos short of windowEnd.
        /// </summary>
        private void FlushRemaining() {
            bool full = true;
            int matchEnd;
            while (base.windowPos < base.windowEnd - 2) {
                int hash = ComputeHash(window[base.windowPos], window[base.windowPos + 1], window[base.windowPos + 2]);
                bestMatchLength = 0;
                if (!(hashHead[hash] == LzStateBase.EmptyHashEntry)) {
                    // Example: with 100 bytes left, maxMatchLength is 100, so matching never reads
                    // past windowEnd.
                    maxMatchLength = (base.windowEnd - base.windowPos) < 258 ? (base.windowEnd - base.windowPos) : 258;
                    this.FindLongestMatch(hash, 0);
                }

                InsertHash(window[base.windowPos], window[base.windowPos + 1], window[base.windowPos + 2], base.windowPos);
                if (!(bestMatchLength < 3)) {
                    full = blockWriter.AddMatch(bestMatchLength, base.windowPos - bestMatchPos);
                    matchEnd = base.windowPos + bestMatchLength; base.windowPos++;
                    while (base.windowPos < matchEnd) {
                        // Positions among the last two bytes have no three-byte prefix, so they
                        // are passed over.
                        if (base.windowPos < base.windowEnd - 2) {
                            InsertHash(window[base.windowPos], window[base.windowPos + 1], window[base.windowPos + 2], base.windowPos);
                        }
                        base.windowPos++;
                    }
                } else {
                    full = blockWriter.AddLiteral(window[base.windowPos++] & 0xFF);
                }
                if (full) {
                    return;
                }
            }
            while (base.windowPos < base.windowEnd) {
                full = blockWriter.AddLiteral(window[base.windowPos++] & 0xFF);
                if (full) {
                    return;
                }
            }
        }
        /// <summary>
        /// Copies as much pending input as fits into the window. If not all of it fits, the window
        /// first slides down, keeping the 32768 bytes before windowPos that matches may still refer
        /// to, and the chains are rebased. Example: windowPos 40000 and windowEnd 60000 give shift
        /// 7232, so bytes 7232..59999 move to 0..52767 and windowPos becomes 32768.
        /// </summary>
        private void FillWindow() {
            if (!(base.windowEnd + inputEnd - base.inputPos < 65535)) {
                int shift = System.Math.Max(0, base.windowPos - 32768);

                ArrayHelper.ArrayCopy(window, shift, window, 0, base.windowEnd - shift);

                SlideHash(shift);
                base.windowPos -= shift;
                base.windowEnd -= shift;
            }
            // Example: windowEnd 52767 with 20000 pending bytes copies 12768 and leaves the rest
            // for a later call.
            int count = System.Math.Min(65535 - base.windowEnd, inputEnd - base.inputPos);

            ArrayHelper.ArrayCopy(this.input, base.inputPos, window, base.windowEnd, count);

            base.windowEnd += count;
            base.inputPos += count;
        }
        /// <summary>
        /// Produces compressed output in steps driven by stage from LzStateBase. Pending bits are
        /// drained first. Otherwise input moves into the window, and blocks are compressed while at
        /// least 257 bytes of lookahead remain. Stage 1 writes everything left as the last block
        /// and moves to stage 2, where only draining happens. Stage 3 writes everything left as a
        /// non-last block and returns to stage 0.
        /// </summary>
        public override int Compress(byte[] output, int offset, int count) {
            if (!outputBits.IsEmpty()) {
                return DrainOutput(output, offset, count);
            }
            if (base.inputPos < inputEnd) {
                FillWindow();
            }
            // Too little lookahead means waiting for more input, unless the stage checks below
            // force the tail out.
            if (!(base.windowPos + 257 > base.windowEnd)) {
                bool blockFull = this.Compress(true);
                if (blockFull) {
                    blockWriter.WriteBlock(outputBits, false);
                    blockWriter.Reset();
                    return DrainOutput(output, offset, count);
                }
            }
            if (stage == 1 || stage == 3) {
                this.Compress(false);
                // FlushRemaining stopped on a full block, so it is written as non-last and the
                // tail is finished on a later call.
                if (!(base.windowPos == base.windowEnd)) {
                    blockWriter.WriteBlock(outputBits, false);
                    blockWriter.Reset();
                    return DrainOutput(output, offset, count);
                }
                blockWriter.WriteBlock(outputBits, (stage == 1));
                blockWriter.Reset();
                if (stage == 1) {
                    outputBits.FlushBits();
                }
                stage = stage == 1 ? 2 : 0;
                return DrainOutput(output, offset, count);
            }
            if (stage == 2) {
                return DrainOutput(output, offset, count);
            }
            return 0;
        }
        /// <summary>
        /// One entry for each value of ComputeHash's 14-bit result.
        /// </summary>
        public static int HashSize = 1 << 14;
    }
    /// <summary>
    /// Huffman tree node. A leaf holds a symbol with its frequency as weight; an internal node has
    /// symbol -1 and the sum of its children's weights.
    /// </summary>
    internal sealed class HuffmanNode {
        public int weight;
        public int symbol;
        public HuffmanNode left;
        public HuffmanNode right;
        public HuffmanNode(int nodeWeight, int nodeSymbol) {
            this.weight = nodeWeight;
            this.symbol = nodeSymbol;
            this.left = null;
            right = null;
        }
        public HuffmanNode(HuffmanNode leftNode, HuffmanNode rightNode) {
            this.left = leftNode;
            right = rightNode;
            this.weight = leftNode.weight+rightNode.weight;
            this.symbol = -1;
        }
        /// <summary>
        /// Writes each leaf's depth into lengths[symbol]. That depth is the symbol's code length,
        /// which may exceed maxBits until LimitLengths clamps it.
        /// </summary>
        public void AssignLengths(byte[] lengths, int depth) {
            if (this.left == null)
                lengths[this.symbol] = (byte)depth;
            else {
                this.left.AssignLengths(lengths, depth+1);
                right.AssignLengths(lengths, depth+1);
            }
        }
    }
    /// <summary>
    /// Array-backed binary min-heap of nodes ordered by weight; the children of index i are at 2i+1
    /// and 2i+2.
    /// </summary>
    internal sealed class NodeMinHeap {
        internal HuffmanNode[] nodes;
        /// <summary>
        /// Weight given to missing children in SiftDown. It must exceed any real weight so that
        /// they never win.
        /// </summary>
        public static int SentinelWeight = 50000000;
        private void SiftDown(int index) {
            int leftWeight = 2 * index + 1 < count ? nodes[2 * index + 1].weight : SentinelWeight;
            int rightWeight = 2 * index + 2 < count ? nodes[2 * index + 2].weight : SentinelWeight;
            int smallest = index;
            if (leftWeight < nodes[index].weight) smallest = 2 * index + 1;
            if (rightWeight < nodes[smallest].weight) smallest = 2 * index + 2;
            if (!(smallest == index)) {
                HuffmanNode swap = nodes[index];
                nodes[index] = nodes[smallest];
                nodes[smallest] = swap;
                SiftDown(smallest);
            }
        }
        public int count = 0;
        /// <summary>
        /// Adds a leaf only for nonzero frequencies, then heapifies from the last parent down to
        /// the root. Fewer than two leaves throws code 132, which callers catch as the trivial
        /// case.
        /// </summary>
        public NodeMinHeap(short[] frequencies, int capacity) {
            nodes = new HuffmanNode[capacity];
            count = 0;
            for (int i = 0; i < frequencies.Length; i++)
                if (frequencies[i]!=0) nodes[count++] = new HuffmanNode(frequencies[i], i);
            if (count < 2) {
                throw new CryptoException(132, "Trivial heap exception.");
            }
            for (int j = count/2-1; !(j<0); j--) SiftDown(j);
        }
        /// <summary>
        /// Moves the last node to the root and sifts it down; an empty heap throws code 199.
        /// </summary>
        public HuffmanNode ExtractMin() {
            if (count<1) throw new CryptoException(199, "extract attempted of empty heap");
            HuffmanNode min = nodes[0];
            nodes[0] = nodes[count - 1];
            count--;
            SiftDown(0);
            return min;
        }
        /// <summary>
        /// Sifts up by moving heavier parents down into the gap, then places node. Capacity is
        /// fixed, so a full heap throws code 199. Tree building never reaches it, since each step
        /// removes two nodes and adds one.
        /// </summary>
        public void Insert(HuffmanNode node) {
            if (count == nodes.Length) throw new CryptoException(199, "heap too large");
            count++;
            int index = count - 1;
            for (; (index > 0) && (nodes[(index-1)/2].weight>node.weight); index = (index-1)/2) {
                nodes[index] = nodes[(index - 1) / 2];
            }
            nodes[index] = node;
        }
    }
    /// <summary>
    /// Builds length-limited canonical Huffman codes from symbolFrequencies and writes symbols
    /// through a BitWriter. Codes are stored bit-reversed, so the first code bit sits in bit 0 of
    /// codes[s].
    /// </summary>
    internal class HuffmanEncoder {
        public short[] symbolFrequencies;
        public short[] codes;
        public byte[] codeLengths;
        /// <summary>
        /// Holds the reversal of each 4-bit value; for example, 1 (0001) maps to 8 (1000). Entries
        /// 0..3 are set directly, and each later quarter adds 2, 1 or 3 for the reversed high bits.
        /// </summary>
        private static byte[] bitReverseTable = null;
        public byte maxBits = 15;
        static HuffmanEncoder() {
            bitReverseTable = new byte[16];
            bitReverseTable[0] = 0; bitReverseTable[1] = 8; bitReverseTable[2] = 4; bitReverseTable[3] = 12;
            for (int i = 0; i < 4; i++) {
                bitReverseTable[4 + i] = (byte)(bitReverseTable[i] + 2 & 15);
                bitReverseTable[8 + i] = (byte)(bitReverseTable[i] + 1 & 15);
                bitReverseTable[12 + i] = (byte)(bitReverseTable[i] + 3 & 15);
            }
        }
        /// <summary>
        /// Reverses the low 16 bits one nibble at a time, moving each reversed nibble to the
        /// mirrored position. Example: 0xC000 becomes 0x0003.
        /// </summary>
        public static short ReverseBits16(int value) {
            return (short)((bitReverseTable[value & 15] << 12) | (bitReverseTable[(value >> 4) & 15] << 8) |
                    (bitReverseTable[(value >> 8) & 15] << 4) | (bitReverseTable[(value >> 12)] & 15));
        }
        private BitWriter bitWriter = null;
        /// <summary>
        /// symbols is the alphabet size, and bits becomes maxBits, the longest code length allowed.
        /// </summary>
        public HuffmanEncoder(int symbols, int bits) {
            this.maxBits = (byte)bits;
            this.symbolFrequencies = new short[symbols];
            codes = new short[symbols];
            codeLengths = new byte[symbols];
            for (int i = 0; i < symbols; i++) {
                this.symbolFrequencies[i] = 0;
                codes[i] = 0;
                codeLengths[i] = 0;
            }
        }
        /// <summary>
        /// Builds the tree from the frequencies, takes its depths as code lengths, clamps them to
        /// maxBits and assigns canonical codes. With fewer than two used symbols, code 132 is
        /// caught: the only used symbol, or symbol 0 if none is used, gets length 1 and keeps code
        /// 0.
        /// </summary>
        public void BuildCodeLengths() {
            try {
            HuffmanNode root = BuildTree(this.symbolFrequencies);
            root.AssignLengths(codeLengths, 0);
            short[] lengthCounts = LimitLengths(codeLengths);
            AssignCodes(codeLengths, lengthCounts);
            } catch (CryptoException e) {
                if (e.Code() == 132) {
                    AssignTrivialLength();
                }
                else {
                    throw e;
                }
            }
        }
        public void SetBitWriter(BitWriter writer) {
            bitWriter = writer;
        }
        /// <summary>
        /// Needs SetBitWriter first, and the symbol must have a nonzero length.
        /// </summary>
        public void WriteSymbol(int symbol) {
            bitWriter.WriteBits(codes[symbol], codeLengths[symbol]);
        }
        /// <summary>
        /// Returns the index of the last symbol with a nonzero length plus one, and never less than
        /// 1. DeflateBlockWriter sends this count in the block header.
        /// </summary>
        public int CountUsedCodes() {
            int last = codeLengths.Length - 1;
            while (codeLengths[last]==0 && last>0) last--;
            return last + 1;
        }
        /// <summary>
        /// Repeatedly joins the two lightest nodes until one is left, which is returned as the
        /// root.
        /// </summary>
        private HuffmanNode BuildTree(short[] frequencies) {
            NodeMinHeap heap = new NodeMinHeap(frequencies, frequencies.Length);
            while (heap.count > 1) {
                HuffmanNode first = heap.ExtractMin();
                HuffmanNode second = heap.ExtractMin();
                heap.Insert(new HuffmanNode(first, second));
            }
            return heap.ExtractMin();
        }
        /// <summary>
        /// Repairs the code after LimitLengths has clamped lengths. Moving one symbol from length b
        /// to b+1 lowers overflow by 1 &lt;&lt; (maxBits - b), for example by 2 when moving from 14
        /// to 15 with maxBits 15. It moves symbols from the longest length below maxBits that has
        /// any until overflow is zero or below. A negative remainder is evened out by moving
        /// symbols from maxBits to maxBits - 1.
        /// </summary>
        private void RebalanceLengths(byte[] lengths, short[] counts, int overflow) {
            int bits = this.maxBits;
            do {
                while (counts[--bits]==0);
                bool more;
                do {
                    counts[bits]--;
                    counts[bits+1]++;
                    overflow -= 1 << (this.maxBits - bits);
                    bits++;
                    more = (overflow > 0 && bits < this.maxBits);
                } while (more);
            } while (overflow>0);
            if (overflow<0) {
                counts[this.maxBits] += (short)(overflow / 2);
                counts[this.maxBits - 1] -= (short)(overflow / 2);
            }
            try {
                // Lengths are then handed out again by frequency: the rarest symbols come out of
                // the heap first and get the longest lengths. A trivial heap here becomes code
                // 199, since clamping happened only if some symbol was deeper than maxBits.
                NodeMinHeap heap = new NodeMinHeap(this.symbolFrequencies, this.symbolFrequencies.Length);
                for (int length = this.maxBits; !(length<1); length--) {
                    for (int j = 0; j < counts[length]; j++) {
                        lengths[heap.ExtractMin().symbol] = (byte)length;
                    }
                }
            }
            catch (CryptoException ex) {
                if (ex.Code() == 132) {
                    throw new CryptoException(199, "Unexpected trivial heap.");
                }
                throw ex;
            }
        }
        /// <summary>
        /// Works from the deepest original length up to maxBits + 1, carrying half of each deeper
        /// level's total into the next. With maxBits 15, two symbols of length 16 give 2, and two
        /// of length 17 plus one of 16 give 4. An odd carry throws code 199.
        /// </summary>
        private int ComputeOverflow(byte[] overflowCounts) {
            int total = 0;
            int carry = 0;
            for (int i = this.maxBits+100-1; !(i<this.maxBits+1); i--) {
                if (carry % 2 != 0) throw new CryptoException(199, "Uneven overflow.");
                carry /= 2;
                total += overflowCounts[i]+carry;
                carry += overflowCounts[i];
            }
            return total;
        }
        /// <summary>
        /// Clamps every length above maxBits to maxBits, recording how many symbols had each
        /// original length, and counts the symbols at each length. It rebalances only if something
        /// was clamped. The counts it returns go to AssignCodes; counts[0] holds the unused
        /// symbols.
        /// </summary>
        private short[] LimitLengths(byte[] lengths) {
            // Original depths serve directly as indexes, so they must stay below maxBits + 100.
            byte[] overflow = new byte[this.maxBits + 100];
            for (int i = 0; i < this.maxBits + 100; i++) overflow[i] = 0;
            bool adjusted = false;
            short[] counts = new short[this.maxBits + 1];
            for (int j = 0; !(j > this.maxBits); j++) counts[j] = 0;
            for (int k = 0; k < lengths.Length; k++) {
                if (lengths[k] > this.maxBits) {
                    overflow[lengths[k]]++;
                    lengths[k] = this.maxBits;
                    adjusted = true;
                }
                counts[lengths[k]]++;
            }
            if (adjusted) this.RebalanceLengths(lengths, counts, ComputeOverflow(overflow));
            return counts;
        }
        /// <summary>
        /// Assigns canonical codes, left-aligned in 16 bits: each length starts where the previous
        /// one ended, and equal lengths get consecutive codes in symbol order. The total must reach
        /// exactly 1 &lt;&lt; 16, or code 199 is thrown. Example: lengths 1, 2, 2 give 0x0000,
        /// 0x8000 and 0xC000, stored reversed as 0, 1 and 3.
        /// </summary>
        private void AssignCodes(byte[] lengths, short[] counts) {
            int code = 0;
            // Unused symbols are counted at length 0 and must not take up code space.
            counts[0] = 0;
            int[] nextCode = new int[this.maxBits + 1];
            for (int bits = 1; !(bits > this.maxBits); bits++) {
                nextCode[bits] = code;
                code += (counts[bits] << (16 - bits));
            }
            if (!(code == (1 << 16))) throw new CryptoException(199, "Codes do not add up");
            for (int i = 0; i < lengths.Length; i++) {
                if (lengths[i] != 0) {
                    codes[i] = ReverseBits16(nextCode[lengths[i]]);
                    nextCode[lengths[i]] += (1 << (16 - lengths[i]));
                }
            }
        }
        private void AssignTrivialLength() {
            int index = 0;
            while (index < this.symbolFrequencies.Length && this.symbolFrequencies[index] == 0) index++;
            if (!(index == this.symbolFrequencies.Length)) codeLengths[index] = 1;
            else codeLengths[0] = 1;
        }
    }
    /// <summary>
    /// Adds deflate's run-length form of a code-length table. Symbols 0..15 are lengths, 16 repeats
    /// the previous length 3 to 6 times, 17 stands for 3 to 10 zeros and 18 for 11 to 138 zeros.
    /// Their extra values go in extraBits and extraBitLengths.
    /// </summary>
    internal sealed class CodeLengthEncoder : HuffmanEncoder {
        internal byte[] symbolList;
        internal int[] extraBits;
        internal int[] extraBitLengths;
        internal int symbolCount = 0;
        public CodeLengthEncoder(int symbols, int bits) : base(symbols, bits) {
            symbolCount = 0;
        }
        /// <summary>
        /// Counts consecutive entries equal to value from start onward, stopping at max.
        /// </summary>
        private int CountRun(int value, int start, int max) {
            int run = 0;
            while (start < codeLengths.Length && run < max && codeLengths[start++] == value) run++;
            return run;
        }
        /// <summary>
        /// Fills symbolList from codeLengths. Trailing zeros are not encoded, since CountUsedCodes
        /// leaves them out of the header count; if nothing came before them, a single 0 is emitted.
        /// symbolCount starts at 0 only in a new instance, which DeflateBlockWriter.Reset creates
        /// for each block. Example: 8, 8, 8, 8, 8 gives 8, then 16 with extra value 1, meaning four
        /// more copies.
        /// </summary>
        public void EncodeCodeLengths() {
            int pos = 0;
            symbolList = new byte[codeLengths.Length];
            this.extraBits = new int[codeLengths.Length];
            extraBitLengths = new int[codeLengths.Length];
            while (pos < codeLengths.Length) {
                if (codeLengths[pos] == 0) {
                    int zeros = 1 + CountRun(0, pos + 1, 137);
                    if (pos + zeros == codeLengths.Length) {
                        if (symbolCount == 0) symbolList[symbolCount++] = 0;
                        return;
                    } else if (!(zeros < 11)) {
                        extraBitLengths[symbolCount] = 7;
                        this.extraBits[symbolCount] = zeros - 11;
                        symbolList[symbolCount++] = 18;
                        pos += zeros;
                    } else if (!(zeros < 3)) {
                        extraBitLengths[symbolCount] = 3;
                        this.extraBits[symbolCount] = zeros - 3;
                        symbolList[symbolCount++] = 17;
                        pos += zeros;
                    } else {
                        symbolList[symbolCount++] = 0;
                        pos++;
                    }
                } else {
                    // A nonzero length is sent once. If at least three more copies follow, one 16
                    // covers them, with repeats - 4 in 2 bits. Runs of two or three are sent one
                    // by one over the next passes.
                    int repeats = 1 + CountRun(codeLengths[pos], pos + 1, 6);
                    symbolList[symbolCount++] = codeLengths[pos];
                    pos++;
                    if (!(repeats < 4)) {
                        // The extra value is stored at the index the 16 is about to take, which
                        // symbolCount already points to.
                        this.extraBits[symbolCount] = (byte)(repeats - 4);
                        extraBitLengths[symbolCount] = 2;
                        symbolList[symbolCount++] = 16;
                        pos += repeats - 1;
                    }
                }
            }
        }
        /// <summary>
        /// Writes each symbol with encoder's code, followed by the extra bits for 16, 17 and 18.
        /// </summary>
        public void WriteEncoded(BitWriter writer, HuffmanEncoder encoder) {
            encoder.SetBitWriter(writer);
            for (int i = 0; i < symbolCount; i++) {
                encoder.WriteSymbol(symbolList[i]);
                if (symbolList[i] > 15) writer.WriteBits(this.extraBits[i], extraBitLengths[i]);
            }
        }
        /// <summary>
        /// Adds this table's symbols to encoder's frequencies, so one code-length code serves both
        /// tables.
        /// </summary>
        public void CountFrequencies(HuffmanEncoder encoder) {
            for (int i = 0; i < symbolCount; i++) encoder.symbolFrequencies[(int)symbolList[i]]++;
        }
    }
    /// <summary>
    /// Collects literals and matches for one dynamic-Huffman deflate block, and WriteBlock writes
    /// the whole block. AddLiteral and AddMatch return true at 16384 entries. The caller must then
    /// write and Reset before adding more, since entries and frequencies are cleared only there.
    /// </summary>
    internal sealed class DeflateBlockWriter {
        internal CodeLengthEncoder literalLengthTree;
        internal CodeLengthEncoder distanceTree;
        internal HuffmanEncoder codeLengthTree;
        /// <summary>
        /// A pendingDistances entry of 0 marks a literal byte in pendingLiterals. Otherwise
        /// pendingLiterals holds the match length minus 3 and pendingDistances the distance.
        /// </summary>
        internal byte[] pendingLiterals;
        internal short[] pendingDistances;
        internal int pendingCount;
        /// <summary>
        /// The deflate format's fixed order for sending the 3-bit lengths of the code-length code;
        /// WriteBlock trims zero entries from its end.
        /// </summary>
        internal byte[] codeLengthOrder = new byte[19];
        public DeflateBlockWriter() {
            codeLengthOrder[0] = 16; codeLengthOrder[1] = 17; codeLengthOrder[2] = 18; codeLengthOrder[3] = 0; codeLengthOrder[4] = 8; codeLengthOrder[5] = 7; codeLengthOrder[6] = 9; codeLengthOrder[7] = 6; codeLengthOrder[8] = 10;
            codeLengthOrder[9] = 5; codeLengthOrder[10] = 11; codeLengthOrder[11] = 4; codeLengthOrder[12] = 12; codeLengthOrder[13] = 3; codeLengthOrder[14] = 13; codeLengthOrder[15] = 2; codeLengthOrder[16] = 14; codeLengthOrder[17] = 1; codeLengthOrder[18] = 15;

            // 286 literal/length symbols and 30 distance symbols, both limited to 15-bit codes;
            // the code-length code has 19 symbols limited to 7 bits.
            literalLengthTree = new CodeLengthEncoder(286, 15);
            distanceTree = new CodeLengthEncoder(30, 15);
            codeLengthTree = new HuffmanEncoder(19, 7);
            pendingLiterals = new byte[16384];
            pendingDistances = new short[16384];
            pendingCount = 0;
        }
        public void Reset() {
            literalLengthTree = new CodeLengthEncoder(286, 15);
            distanceTree = new CodeLengthEncoder(30, 15);
            codeLengthTree = new HuffmanEncoder(19, 7);
            for (int i = 0; i < 16384; i++) {
                pendingLiterals[i] = 0;
                pendingDistances[i] = 0;
            }
            pendingCount = 0;
        }
        /// <summary>
        /// Maps a match length minus 3 (0..255) to its literal/length symbol, halving until the
        /// value is below 8 and adding 4 for each halving. Example: length 12 gives 9, halved once
        /// to 4, so 257 + 4 + 4 = 265. The value 255 (length 258) maps straight to 285.
        /// </summary>
        private int LengthCode(int length) {
            if (length == 255) return 285;
            int code = 257;
            while (!(length < 8)) {
                code += 4;
                length >>= 1;
            }
            return code + length;
        }
        /// <summary>
        /// Maps a distance of 1..32768 to symbols 0..29 by finding the top bits of distance - 1 in
        /// steps of 8, 4, 2 and 1 bits, adding 2 per bit removed. Example: distance 5 gives 4,
        /// which exceeds 3, so 2 + (4 &gt;&gt; 1) = 4.
        /// </summary>
        private int DistanceCode(int distance) {
            distance--;
            int code = 0;
            if (distance > 511) {
                code += 16;
                distance >>= 8;
            }
            if (distance > 31) {
                code += 8;
                distance >>= 4;
            }
            if (distance > 7) {
                code += 4;
                distance >>= 2;
            }
            if (distance > 3) {
                code += 2;
                distance >>= 1;
            }
            return code + distance;
        }
        /// <summary>
        /// Records a literal and counts it toward the literal/length code; true means the block is
        /// full.
        /// </summary>
        public bool AddLiteral(int literal) {
            this.pendingLiterals[pendingCount] = (byte)literal;
            pendingDistances[pendingCount] = 0;
            pendingCount++;
            literalLengthTree.symbolFrequencies[literal]++;
            return pendingCount == 16384;
        }
        /// <summary>
        /// Records a match and counts both its length symbol and its distance symbol.
        /// </summary>
        public bool AddMatch(int length, int distance) {
            this.pendingLiterals[pendingCount] = (byte)(length - 3);
            pendingDistances[pendingCount] = (short)distance;
            pendingCount++;
            literalLengthTree.symbolFrequencies[LengthCode(length - 3)]++;
            this.distanceTree.symbolFrequencies[this.DistanceCode(distance)]++;
            return pendingCount == 16384;
        }
        /// <summary>
        /// Builds all three codes, then writes the header, both encoded code-length tables, every
        /// pending entry and the end-of-block symbol 256. The header holds the last flag, the block
        /// type, the symbol counts and the lengths of the code-length code. Symbol 256 is counted
        /// first, so it always gets a code.
        /// </summary>
        public void WriteBlock(BitWriter writer, bool last) {
            literalLengthTree.symbolFrequencies[256]++;
            literalLengthTree.BuildCodeLengths();
            this.distanceTree.BuildCodeLengths();
            literalLengthTree.EncodeCodeLengths();
            this.distanceTree.EncodeCodeLengths();
            literalLengthTree.CountFrequencies(codeLengthTree);
            this.distanceTree.CountFrequencies(codeLengthTree);
            codeLengthTree.BuildCodeLengths();
            // codeCount becomes one past the last nonzero entry in codeLengthOrder order, and at
            // least 4. The loop ends at the first one found, because i then no longer exceeds
            // codeCount.
            int codeCount = 4;
            for (int i = 18; i > codeCount; i--)
                if (codeLengthTree.codeLengths[(int)codeLengthOrder[i]] != 0) codeCount = i + 1;
            writer.WriteBits(last?1:0, 1);
            // The value 2 in two bits marks a dynamic Huffman block.
            writer.WriteBits(2, 2);
            // The counts are sent as offsets: literal/length count minus 257, distance count minus
            // 1, code-length count minus 4.
            writer.WriteBits(literalLengthTree.CountUsedCodes() - 257, 5);
            writer.WriteBits(this.distanceTree.CountUsedCodes() - 1, 5);
            writer.WriteBits(codeCount - 4, 4);
            for (int j = 0; j < codeCount; j++) writer.WriteBits(codeLengthTree.codeLengths[(int)codeLengthOrder[j]], 3);
            literalLengthTree.WriteEncoded(writer, codeLengthTree);
            this.distanceTree.WriteEncoded(writer, codeLengthTree);
            literalLengthTree.SetBitWriter(writer);
            this.distanceTree.SetBitWriter(writer);
            for (int k = 0; k < pendingCount; k++) {
                if (pendingDistances[k] == 0) literalLengthTree.WriteSymbol(this.pendingLiterals[k] & 0xff);
                else {
                    int length = this.pendingLiterals[k] & 0xff;
                    int distance = pendingDistances[k] & 0xffff;
                    int lengthCode = LengthCode(length);
                    int distanceCode = this.DistanceCode(distance);
                    literalLengthTree.WriteSymbol(lengthCode);
                    // Length symbols 261..284 carry (code - 261) / 4 extra bits, taken from the
                    // low bits of length - 3; 257..260 and 285 carry none. Example: length 12 is
                    // symbol 265 with one extra bit, 9 & 1 = 1.
                    if (lengthCode >= 261 && !(lengthCode > 284)) {
                        int lengthExtra = (lengthCode - 261) / 4;
                        writer.WriteBits(length & ((1 << lengthExtra) - 1), lengthExtra);
                    }
                    this.distanceTree.WriteSymbol(distanceCode);
                    // Distance symbols from 4 upward carry (code - 2) / 2 extra bits, taken from
                    // the low bits of distance - 1. Example: distance 6 is symbol 4 with one extra
                    // bit, 5 & 1 = 1.
                    if (!(distanceCode < 4)) {
                        int distanceExtra = (distanceCode - 2) / 2;
                        writer.WriteBits((distance - 1) & ((1 << distanceExtra) - 1), distanceExtra);
                    }
                }
            }
            literalLengthTree.WriteSymbol(256);
        }
    }
    /// <summary>
    /// Three 32-bit keys advanced one byte at a time. UpdateKeys mixes each byte in, and
    /// NextKeyByte derives a byte from key2 without changing any key.
    /// </summary>
    internal sealed class ZipCipherKeys {
        private uint key0 = 0;
        private uint key1 = 0;
        private uint key2 = 0;
        public ZipCipherKeys() {
        }
        public byte NextKeyByte() {
            // Uses only the low 16 bits of key2, with bit 1 forced on. Example: key2 0x1234 gives
            // temp 4662; 4662 * 4663 = 21738906, shifted right 8 gives 84917, whose low byte is
            // 181.
            uint temp = key2 & 0xffff | 2;
            return (byte)(temp * (temp ^ 1) >> 8);
        }
        /// <summary>
        /// key0 takes the byte through Crc32Table.Update. key1 adds the low byte of key0, then
        /// multiplies by 134775813 and adds 1. key2 takes the top byte of key1 through
        /// Crc32Table.Update. Each key reads the one just updated, so the order matters. uint
        /// arithmetic wraps modulo 2^32 in the default unchecked context.
        /// </summary>
        public void UpdateKeys(byte value) {
            this.key0 = Crc32Table.Update(this.key0, value);
            key1 += this.key0 & 0xff;
            key1 = key1 * 134775813 + 1;
            key2 = Crc32Table.Update(key2, (byte)(key1>>24));
        }
    }
    /// <summary>
    /// Sends output to stream.LO, writer.Write or both, collecting single bytes in a 1000-byte
    /// buffer first. Named marks record positions so output can be rewound and resumed. This needs
    /// a stream, no block writer and a seekable underlying stream.
    /// </summary>
    internal sealed class MarkableOutputStream : IStreamSink {
        public MarkableOutputStream(StreamAdapter output, IBlockWriter blockWriter) {
            this.stream = output;
            writer = blockWriter;
        }
        internal ObjectList markNames = new ObjectList();
        internal ObjectList markPositions = new ObjectList();
        /// <summary>
        /// Position saved by the latest RewindToMark, even one that found no mark, for
        /// RestorePosition to return to.
        /// </summary>
        internal long savedPosition = 0;
        public void SetCloseOnFinish(bool close) {
            this.closeOnFinish = close;
        }
        private bool closeOnFinish = false;
        private StreamAdapter stream;
        private IBlockWriter writer;
        internal byte[] pendingBuffer = new byte[1000];
        internal int pendingCount = 0;
        /// <summary>
        /// Sends any buffered single bytes before data, so writes keep their order. With count 0 it
        /// only empties the buffer, which is how the other methods use it.
        /// </summary>
        public void WriteData(byte[] data, int offset, int count) {
            if (pendingCount != 0) {
                if (this.stream != null) this.stream.LO(this.pendingBuffer, 0, pendingCount);
                if (writer != null) writer.Write(this.pendingBuffer, 0, pendingCount);
                pendingCount = 0;
            }
            if (count != 0) {
                if (this.stream != null) this.stream.LO(data, offset, count);
                if (writer != null) writer.Write(data, offset, count);
            }
        }
        /// <summary>
        /// Buffers one byte, sending the whole buffer on first when it is full.
        /// </summary>
        public void WriteByte(int value) {
            if (pendingCount == this.pendingBuffer.Length) {
                if (this.stream != null) this.stream.LO(this.pendingBuffer, 0, this.pendingBuffer.Length);
                if (writer != null) writer.Write(this.pendingBuffer, 0, this.pendingBuffer.Length);
                pendingCount = 0;
            }
            this.pendingBuffer[pendingCount++] = (byte)value;
        }
        public void FlushStream() {
            WriteData(null, 0, 0);
            if (this.stream != null) this.stream.FlushNow();
        }
        /// <summary>
        /// Sends buffered bytes, and calls stream.VF() only after SetCloseOnFinish(true).
        /// </summary>
        public void FinishStream() {
            WriteData(null, 0, 0);
            if (this.stream != null) if (this.closeOnFinish) this.stream.VF();
        }
        /// <summary>
        /// Flushes buffered bytes so the recorded position includes them, then stores name with
        /// that position. Does nothing when marks are unsupported. Duplicate names are kept, and
        /// RewindToMark uses the newest.
        /// </summary>
        public void SetMark(string name) {
            if (!(this.stream == null || writer != null || !this.stream.UnderlyingStream.CanSeek)) {
                WriteData(null, 0, 0);
                markNames.Add(name);
                markPositions.Add(this.stream.UnderlyingStream.Position);
            }
        }
        /// <summary>
        /// Flushes, saves the current position for RestorePosition, and seeks to the newest mark
        /// with this name. Returns false, leaving the position unchanged, when no mark matches or
        /// marks are unsupported.
        /// </summary>
        public bool RewindToMark(string name) {
            if (!(this.stream == null || writer != null || !this.stream.UnderlyingStream.CanSeek)) {
                WriteData(null, 0, 0);
                savedPosition = this.stream.UnderlyingStream.Position;
                for (int i = markNames.GetCount() - 1; !(i < 0); i--) {
                    if (((string) markNames.ItemAt(i)).Equals(name)) {
                        // Positions are stored boxed in ObjectList and unboxed as long.
                        this.stream.UnderlyingStream.Seek((long) markPositions.ItemAt(i), System.IO.SeekOrigin.Begin);
                        return true;
                    }
                }
                return false;
            }
            return false;
        }
        /// <summary>
        /// Buffered bytes are written at the rewound position first, then the stream seeks back to
        /// the position RewindToMark saved.
        /// </summary>
        public void RestorePosition() {
            if (!(this.stream == null || writer != null || !this.stream.UnderlyingStream.CanSeek)) {
                WriteData(null, 0, 0);
                this.stream.UnderlyingStream.Seek(savedPosition, System.IO.SeekOrigin.Begin);
            }
        }
        /// <summary>
        /// Returns the negation of the condition the mark methods test.
        /// </summary>
        public bool IsMarkUnsupported() {
            if (!(this.stream == null || writer != null || !this.stream.UnderlyingStream.CanSeek)) {
                return false;
            }
            return true;
        }
    }
    /// <summary>
    /// Inflates zlib data: it checks the two-byte header and keeps an Adler-32 of the inflated
    /// output. When the stream is closed after inflation finished, that sum is compared with the
    /// four-byte trailer.
    /// </summary>
    internal sealed class ZlibInputStream : InflateInputStream {
        /// <summary>
        /// With readHeader false, the first Lc reads the header, unless SetHeaderRead(true) says it
        /// was already consumed.
        /// </summary>
        public ZlibInputStream(StreamAdapter stream, bool readHeader) : base(stream, new InputBuffer(), 4096) {
            adler = new Adler32();
            if (readHeader) ReadHeader();
        }
        private Adler32 adler;
        /// <summary>
        /// Reads two bytes with innerStream.Vr(). It rejects anything but method 8 with a window
        /// field of at most 7, no preset dictionary, and (cmf * 256 + flags) divisible by 31.
        /// Example: 0x78 0x9C gives 30876 = 31 * 996, which passes.
        /// </summary>
        public void ReadHeader() {
            int cmf = this.innerStream.Vr();
            if (cmf == -1) throw new System.IO.IOException("The ZLIB header is invalid.");
            int flags = this.innerStream.Vr();
            if (flags == -1) throw new System.IO.IOException("The ZLIB header is invalid.");
            if ((cmf & 15) != 8) throw new System.IO.IOException("Unsupported compression algorithm, or stream is not in zlib format.");
            if (cmf > 127) throw new System.IO.IOException("Unsupported LZ77 window size.");
            if ((flags & 32) == 32) throw new System.IO.IOException("Dictionaries are not supported.");
            if ((((cmf << 8) + flags) % 31) != 0) throw new System.IO.IOException("FCHECK value is incorrect.");
            totalBytesRead += 2;
            headerRead = true;
        }
        private bool headerRead = false;
        private static int FooterLength = 4;
        public void SetHeaderRead(bool read) {
            headerRead = read;
        }
        /// <summary>
        /// Each positive chunk returned by base.Lc is added to the Adler-32.
        /// </summary>
        public override int Lc(byte[] output, int offset, int count) {
            if (!headerRead) {
                ReadHeader();
            }
            int read = base.Lc(output, offset, count);
            if (read > 0) {
                adler.Update(output, offset, read);
            }
            return read;
        }
        /// <summary>
        /// Reads FooterLength bytes through ReadFooter and compares them one by one with the
        /// Adler-32 bytes; any difference throws code 127.
        /// </summary>
        protected internal override void VerifyFooter() {
            byte[] footer = ReadFooter(FooterLength);
            byte[] computed = adler.GetChecksumBytes();
            for (int i = 0; i < footer.Length; i++) if (!(footer[i] == computed[i])) throw new CryptoException(127, "The Adler-32 checksum is incorrect.");
        }
        
    }
    /// <summary>
    /// Writes zlib-format output: a fixed two-byte header, data compressed by DeflateOutputBase,
    /// and the Adler-32 of the uncompressed input as the trailer.
    /// </summary>
    internal sealed class ZlibOutputStream : DeflateOutputBase {
        public ZlibOutputStream(StreamAdapter output) : base(output) {
        }
        private Adler32 adler = new Adler32();
        /// <summary>
        /// These two bytes pass every check in ZlibInputStream.ReadHeader.
        /// </summary>
        private static byte[] ZlibHeader = new byte[]{0x78, unchecked((byte)0x9c)};
        /// <summary>
        /// The Adler-32 covers the uncompressed bytes given to LO, and is updated after base.LO has
        /// taken them.
        /// </summary>
        public override void LO(byte[] data, int offset, int count) {
            base.LO(data, offset, count);
            adler.Update(data, offset, count);
        }
        protected internal override void WriteHeader() {
            sink.WriteData(ZlibHeader, 0, 2);
        }
        /// <summary>
        /// Writes all bytes from Adler32.GetChecksumBytes, which ZlibInputStream.VerifyFooter
        /// compares with the four footer bytes it reads.
        /// </summary>
        protected internal override void WriteTrailer() {
            byte[] sum = adler.GetChecksumBytes();
            sink.WriteData(sum, 0, sum.Length);
        }
    }
}
