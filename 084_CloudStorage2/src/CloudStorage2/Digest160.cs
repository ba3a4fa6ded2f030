/*
 * Computes RIPEMD-160 digests through the .NET HashAlgorithm pipeline. Bytes passed to HashCore
 * are gathered into a 64-byte buffer, and each full block is unpacked by ProcessBuffer into
 * sixteen little-endian words. Transform then mixes those words into the five-word chain, using
 * two parallel lines of five 16-step rounds built from F1–F5 and the LeftRound/RightRound step
 * helpers. HashFinal pads the leftover bytes with a single 1 bit and the 64-bit bit length,
 * transforms the last one or two blocks, and writes the chain out as 20 little-endian bytes. The
 * counters, buffer and chain persist between calls until Initialize resets them, and Duplicate
 * snapshots all of that state.
 */
namespace CloudStorage2{
	using System;
	using System.Security.Cryptography;

	internal sealed class Digest160 : HashAlgorithm{
		//ripemd160 standard
		int byteCountHigh = 0;
		/// <summary>
		/// Low part of the total number of bytes hashed so far, kept at or below 0xFFFFFFFF;
		/// byteCountHigh counts how many times it has wrapped. HashFinal turns the pair into the
		/// 64-bit bit length, and byteCount &amp; 63 always equals bufferedCount because a wrap
		/// subtracts exactly 2^32.
		/// </summary>
		long byteCount = 0;
		/// <summary>
		/// Number of bytes currently waiting in buffer for a full 64-byte block, always 0 to 63
		/// between calls.
		/// </summary>
		int bufferedCount = 0;
		byte[] buffer = new byte[64];
		/// <summary>
		/// Five 32-bit chaining values; Initialize seeds them, each Transform replaces them, and
		/// HashFinal serialises them as the digest.
		/// </summary>
		uint[] chain = new uint[5];

		public Digest160(){
			// HashSizeValue drives the 20-byte HashValue allocation in HashFinal, so it must be
			// set before any hashing.
			HashSizeValue = 160;
			Initialize();
		}

		/// <summary>
		/// Returns an independent copy of the running state. The constructor gives the copy its own
		/// buffer and chain arrays, and the loops copy the contents element by element, so later
		/// input to either instance does not affect the other.
		/// </summary>
		public object Duplicate(){
			Digest160 C = new Digest160();
			C.byteCountHigh = byteCountHigh;
			C.byteCount = byteCount;
			C.bufferedCount = bufferedCount;
			for (int i = 0; i < buffer.Length; i++){
				C.buffer[i] = buffer[i];
			}
			for (int j = 0; j < chain.Length; j++){
				C.chain[j] = chain[j];
			}
			return C;
		}

		/// <summary>
		/// Resets the counters and loads the standard RIPEMD-160 starting chain. The buffer is not
		/// cleared, but with bufferedCount at 0 its old bytes are overwritten before they are ever
		/// read.
		/// </summary>
		public override void Initialize(){
			bufferedCount = 0;
			byteCountHigh = 0;
			byteCount = 0;
			chain[0] = 0x67452301;
			chain[1] = 0xEFCDAB89;
			chain[2] = 0x98BADCFE;
			chain[3] = 0x10325476;
			chain[4] = 0xC3D2E1F0;
		}

		protected override byte[] HashFinal(){
			uint[] state = new uint[16];
			// Packs the leftover byte & 63 bytes little-endian into words: byte i goes to word i/4
			// at bit 8*(i%4). For "abc" (byteCount 3), word 0 holds 0x00636261.
			for (int i = 0;i < ((int)byteCount & 63);i++){
				state[(int)i >> 2] |= ((uint)(buffer[i] & 0xFF)) << ((i & 3) << 3);
			}

			// write in the 1
			state[((int)byteCount >> 2) & 15] |= ((uint)1) << ((((int)byteCount & 3) << 3) + 7);

			// if the padding will wrap past the end of our block, process the
			// block and do a new one
			if (((int)byteCount & 63) > 55){
				// With more than 55 leftover bytes, the 1 bit has already been placed but words
				// 14–15 are not free for the length. The current block is processed and a zeroed
				// block carries the length. For example, byteCount 60 puts the 1 bit in word 15
				// and needs two transforms, while byteCount 3 sets bit 31 of word 0 and needs only
				// one.
				Transform(state);
				state = new uint[16];
			}

			// write in the byte count (bits, little endian)
			state[14] = (uint)(((int)byteCount) << 3);
			// Word 14 takes the low 32 bits of the bit count (byteCount * 8). Word 15 takes the
			// three bits shifted out of byteCount plus byteCountHigh * 8, since each wrap of
			// byteCount is 2^32 bytes, or 2^35 bits.
			state[15] = (uint)((((uint)byteCount) >> 29) | (((uint)byteCountHigh) << 3));

			// process the last block and add the state to the result
			Transform(state);

			HashValue = new byte[HashSizeValue / 8];

			// Each chain word is written little-endian, so word 0 fills digest bytes 0–3 and word
			// 4 fills bytes 16–19.
			UnsignedIntToByteArray(chain[0], HashValue, 0);
			UnsignedIntToByteArray(chain[1], HashValue, 4);
			UnsignedIntToByteArray(chain[2], HashValue, 8);
			UnsignedIntToByteArray(chain[3], HashValue, 12);
			UnsignedIntToByteArray(chain[4], HashValue, 16);

			return HashValue;
		}

		/// <summary>
		/// Adds data[start .. start+data_size) to the message. Full blocks are hashed as soon as
		/// the buffer fills, and the tail is kept for the next call or for HashFinal. A null array
		/// throws ArgumentNullException before any state changes.
		/// </summary>
		protected override void HashCore(byte[] data, int start, int data_size){
			if (data == null){
				throw new ArgumentNullException("data");
			}

			// track the byte count
			if ((byteCount + data_size) > 0xffffffff){
				// Example: byteCount 0xFFFFFFF0 plus 0x20 bytes gives 0x100000010, so
				// byteCountHigh becomes 1 and byteCount becomes 0x10, removing exactly 2^32.
				byteCountHigh++;
				byteCount = (byteCount + data_size - 0xffffffff) - 1;
			} else{
				byteCount += data_size;
			}

			// do hashes and leftover in 64 byte chunks
			while (data_size >= ((buffer.Length) - bufferedCount)){
				// Tops the buffer up to 64 bytes and hashes it. Example: with bufferedCount 10 and
				// data_size 100, the first pass copies 54 bytes and leaves 46. Since 46 is below
				// 64, the loop ends and those 46 bytes become the new buffered tail.
				Array.Copy(data, start, buffer, bufferedCount, (buffer.Length) - bufferedCount);
				ProcessBuffer();
				// This uses the old bufferedCount on purpose, so bufferedCount must be zeroed only
				// after data_size and start have advanced.
				data_size -= ((buffer.Length) - bufferedCount);
				start += ((buffer.Length) - bufferedCount);
				bufferedCount = 0;
			}

			// handle leftovers
			if (data_size > 0){
				Array.Copy(data, start, buffer, bufferedCount, data_size);

				// add the leftover data counter to the overall data counter
				bufferedCount += data_size;
			}
		}

		/// <summary>
		/// Converts the full 64-byte buffer into sixteen little-endian message words and runs one
		/// compression on them. It is called only when the buffer is completely filled.
		/// </summary>
		private void ProcessBuffer(){
			uint[] state = new uint[16];
			int block_idx;
			int state_idx = 0;

			// copy from the byte array to the uint array
			for (block_idx = 0; state_idx < buffer.Length / 4; state_idx++, block_idx += 4){
				state[state_idx] = ByteArrayToUnsignedInt(buffer, block_idx);
			}
			Transform(state);
		}

		/// <summary>
		/// Compresses one 16-word block into chain. a–e and aa–ee start from the same chain values
		/// and run independently: the left line runs rounds 1–5 and the right line uses the same
		/// functions in reverse order with its own constants and word order. Each step call rotates
		/// the argument order (a,b,c,d,e → e,a,b,c,d…). This avoids moving variables, so each
		/// result must be stored back into the first and third names passed.
		/// </summary>
		private void Transform(uint[] state){
			uint a = this.chain[0];
			uint b = this.chain[1];
			uint c = this.chain[2];
			uint d = this.chain[3];
			uint e = this.chain[4];
			// Second copy of the chain, used only by the right line.
			uint aa = this.chain[0];
			uint bb = this.chain[1];
			uint cc = this.chain[2];
			uint dd = this.chain[3];
			uint ee = this.chain[4];

			uint[] temp;
			// Left round 1 takes message words in natural order 0–15, using F1 and no added
			// constant.
			temp = LeftRound1(a, b, c, d, e, state[0], 11);
			a = temp[0];
			c = temp[1];
			temp = LeftRound1(e, a, b, c, d, state[1], 14);
			e = temp[0];
			b = temp[1];
			temp = LeftRound1(d, e, a, b, c, state[2], 15);
			d = temp[0];
			a = temp[1];
			temp = LeftRound1(c, d, e, a, b, state[3], 12);
			c = temp[0];
			e = temp[1];
			temp = LeftRound1(b, c, d, e, a, state[4], 5);
			b = temp[0];
			d = temp[1];
			temp = LeftRound1(a, b, c, d, e, state[5], 8);
			a = temp[0];
			c = temp[1];
			temp = LeftRound1(e, a, b, c, d, state[6], 7);
			e = temp[0];
			b = temp[1];
			temp = LeftRound1(d, e, a, b, c, state[7], 9);
			d = temp[0];
			a = temp[1];
			temp = LeftRound1(c, d, e, a, b, state[8], 11);
			c = temp[0];
			e = temp[1];
			temp = LeftRound1(b, c, d, e, a, state[9], 13);
			b = temp[0];
			d = temp[1];
			temp = LeftRound1(a, b, c, d, e, state[10], 14);
			a = temp[0];
			c = temp[1];
			temp = LeftRound1(e, a, b, c, d, state[11], 15);
			e = temp[0];
			b = temp[1];
			temp = LeftRound1(d, e, a, b, c, state[12], 6);
			d = temp[0];
			a = temp[1];
			temp = LeftRound1(c, d, e, a, b, state[13], 7);
			c = temp[0];
			e = temp[1];
			temp = LeftRound1(b, c, d, e, a, state[14], 9);
			b = temp[0];
			d = temp[1];
			temp = LeftRound1(a, b, c, d, e, state[15], 8);
			a = temp[0];
			c = temp[1];


			// Left round 2 uses F2 and reads the words in a permuted order with different shift
			// amounts; the later rounds follow the same pattern with their own orders.
			temp = LeftRound2(e, a, b, c, d, state[7], 7);
			e = temp[0];
			b = temp[1];
			temp = LeftRound2(d, e, a, b, c, state[4], 6);
			d = temp[0];
			a = temp[1];
			temp = LeftRound2(c, d, e, a, b, state[13], 8);
			c = temp[0];
			e = temp[1];
			temp = LeftRound2(b, c, d, e, a, state[1], 13);
			b = temp[0];
			d = temp[1];
			temp = LeftRound2(a, b, c, d, e, state[10], 11);
			a = temp[0];
			c = temp[1];
			temp = LeftRound2(e, a, b, c, d, state[6], 9);
			e = temp[0];
			b = temp[1];
			temp = LeftRound2(d, e, a, b, c, state[15], 7);
			d = temp[0];
			a = temp[1];
			temp = LeftRound2(c, d, e, a, b, state[3], 15);
			c = temp[0];
			e = temp[1];
			temp = LeftRound2(b, c, d, e, a, state[12], 7);
			b = temp[0];
			d = temp[1];
			temp = LeftRound2(a, b, c, d, e, state[0], 12);
			a = temp[0];
			c = temp[1];
			temp = LeftRound2(e, a, b, c, d, state[9], 15);
			e = temp[0];
			b = temp[1];
			temp = LeftRound2(d, e, a, b, c, state[5], 9);
			d = temp[0];
			a = temp[1];
			temp = LeftRound2(c, d, e, a, b, state[2], 11);
			c = temp[0];
			e = temp[1];
			temp = LeftRound2(b, c, d, e, a, state[14], 7);
			b = temp[0];
			d = temp[1];
			temp = LeftRound2(a, b, c, d, e, state[11], 13);
			a = temp[0];
			c = temp[1];
			temp = LeftRound2(e, a, b, c, d, state[8], 12);
			e = temp[0];
			b = temp[1];

			// Left round 3 uses F3.
			temp = LeftRound3(d, e, a, b, c, state[3], 11);
			d = temp[0];
			a = temp[1];
			temp = LeftRound3(c, d, e, a, b, state[10], 13);
			c = temp[0];
			e = temp[1];
			temp = LeftRound3(b, c, d, e, a, state[14], 6);
			b = temp[0];
			d = temp[1];
			temp = LeftRound3(a, b, c, d, e, state[4], 7);
			a = temp[0];
			c = temp[1];
			temp = LeftRound3(e, a, b, c, d, state[9], 14);
			e = temp[0];
			b = temp[1];
			temp = LeftRound3(d, e, a, b, c, state[15], 9);
			d = temp[0];
			a = temp[1];
			temp = LeftRound3(c, d, e, a, b, state[8], 13);
			c = temp[0];
			e = temp[1];
			temp = LeftRound3(b, c, d, e, a, state[1], 15);
			b = temp[0];
			d = temp[1];
			temp = LeftRound3(a, b, c, d, e, state[2], 14);
			a = temp[0];
			c = temp[1];
			temp = LeftRound3(e, a, b, c, d, state[7], 8);
			e = temp[0];
			b = temp[1];
			temp = LeftRound3(d, e, a, b, c, state[0], 13);
			d = temp[0];
			a = temp[1];
			temp = LeftRound3(c, d, e, a, b, state[6], 6);
			c = temp[0];
			e = temp[1];
			temp = LeftRound3(b, c, d, e, a, state[13], 5);
			b = temp[0];
			d = temp[1];
			temp = LeftRound3(a, b, c, d, e, state[11], 12);
			a = temp[0];
			c = temp[1];
			temp = LeftRound3(e, a, b, c, d, state[5], 7);
			e = temp[0];
			b = temp[1];
			temp = LeftRound3(d, e, a, b, c, state[12], 5);
			d = temp[0];
			a = temp[1];

			// Left round 4 uses F4.
			temp = LeftRound4(c, d, e, a, b, state[1], 11);
			c = temp[0];
			e = temp[1];
			temp = LeftRound4(b, c, d, e, a, state[9], 12);
			b = temp[0];
			d = temp[1];
			temp = LeftRound4(a, b, c, d, e, state[11], 14);
			a = temp[0];
			c = temp[1];
			temp = LeftRound4(e, a, b, c, d, state[10], 15);
			e = temp[0];
			b = temp[1];
			temp = LeftRound4(d, e, a, b, c, state[0], 14);
			d = temp[0];
			a = temp[1];
			temp = LeftRound4(c, d, e, a, b, state[8], 15);
			c = temp[0];
			e = temp[1];
			temp = LeftRound4(b, c, d, e, a, state[12], 9);
			b = temp[0];
			d = temp[1];
			temp = LeftRound4(a, b, c, d, e, state[4], 8);
			a = temp[0];
			c = temp[1];
			temp = LeftRound4(e, a, b, c, d, state[13], 9);
			e = temp[0];
			b = temp[1];
			temp = LeftRound4(d, e, a, b, c, state[3], 14);
			d = temp[0];
			a = temp[1];
			temp = LeftRound4(c, d, e, a, b, state[7], 5);
			c = temp[0];
			e = temp[1];
			temp = LeftRound4(b, c, d, e, a, state[15], 6);
			b = temp[0];
			d = temp[1];
			temp = LeftRound4(a, b, c, d, e, state[14], 8);
			a = temp[0];
			c = temp[1];
			temp = LeftRound4(e, a, b, c, d, state[5], 6);
			e = temp[0];
			b = temp[1];
			temp = LeftRound4(d, e, a, b, c, state[6], 5);
			d = temp[0];
			a = temp[1];
			temp = LeftRound4(c, d, e, a, b, state[2], 12);
			c = temp[0];
			e = temp[1];

			// Left round 5 uses F5; after it, a–e hold the final left-line values.
			temp = LeftRound5(b, c, d, e, a, state[4], 9);
			b = temp[0];
			d = temp[1];
			temp = LeftRound5(a, b, c, d, e, state[0], 15);
			a = temp[0];
			c = temp[1];
			temp = LeftRound5(e, a, b, c, d, state[5], 5);
			e = temp[0];
			b = temp[1];
			temp = LeftRound5(d, e, a, b, c, state[9], 11);
			d = temp[0];
			a = temp[1];
			temp = LeftRound5(c, d, e, a, b, state[7], 6);
			c = temp[0];
			e = temp[1];
			temp = LeftRound5(b, c, d, e, a, state[12], 8);
			b = temp[0];
			d = temp[1];
			temp = LeftRound5(a, b, c, d, e, state[2], 13);
			a = temp[0];
			c = temp[1];
			temp = LeftRound5(e, a, b, c, d, state[10], 12);
			e = temp[0];
			b = temp[1];
			temp = LeftRound5(d, e, a, b, c, state[14], 5);
			d = temp[0];
			a = temp[1];
			temp = LeftRound5(c, d, e, a, b, state[1], 12);
			c = temp[0];
			e = temp[1];
			temp = LeftRound5(b, c, d, e, a, state[3], 13);
			b = temp[0];
			d = temp[1];
			temp = LeftRound5(a, b, c, d, e, state[8], 14);
			a = temp[0];
			c = temp[1];
			temp = LeftRound5(e, a, b, c, d, state[11], 11);
			e = temp[0];
			b = temp[1];
			temp = LeftRound5(d, e, a, b, c, state[6], 8);
			d = temp[0];
			a = temp[1];
			temp = LeftRound5(c, d, e, a, b, state[15], 5);
			c = temp[0];
			e = temp[1];
			temp = LeftRound5(b, c, d, e, a, state[13], 6);
			b = temp[0];
			d = temp[1];

			// Right line round 1 pairs F5 with its own constant and message order, mirroring left
			// round 5.
			temp = RightRound1(aa, bb, cc, dd, ee, state[5], 8);
			aa = temp[0];
			cc = temp[1];
			temp = RightRound1(ee, aa, bb, cc, dd, state[14], 9);
			ee = temp[0];
			bb = temp[1];
			temp = RightRound1(dd, ee, aa, bb, cc, state[7], 9);
			dd = temp[0];
			aa = temp[1];
			temp = RightRound1(cc, dd, ee, aa, bb, state[0], 11);
			cc = temp[0];
			ee = temp[1];
			temp = RightRound1(bb, cc, dd, ee, aa, state[9], 13);
			bb = temp[0];
			dd = temp[1];
			temp = RightRound1(aa, bb, cc, dd, ee, state[2], 15);
			aa = temp[0];
			cc = temp[1];
			temp = RightRound1(ee, aa, bb, cc, dd, state[11], 15);
			ee = temp[0];
			bb = temp[1];
			temp = RightRound1(dd, ee, aa, bb, cc, state[4], 5);
			dd = temp[0];
			aa = temp[1];
			temp = RightRound1(cc, dd, ee, aa, bb, state[13], 7);
			cc = temp[0];
			ee = temp[1];
			temp = RightRound1(bb, cc, dd, ee, aa, state[6], 7);
			bb = temp[0];
			dd = temp[1];
			temp = RightRound1(aa, bb, cc, dd, ee, state[15], 8);
			aa = temp[0];
			cc = temp[1];
			temp = RightRound1(ee, aa, bb, cc, dd, state[8], 11);
			ee = temp[0];
			bb = temp[1];
			temp = RightRound1(dd, ee, aa, bb, cc, state[1], 14);
			dd = temp[0];
			aa = temp[1];
			temp = RightRound1(cc, dd, ee, aa, bb, state[10], 14);
			cc = temp[0];
			ee = temp[1];
			temp = RightRound1(bb, cc, dd, ee, aa, state[3], 12);
			bb = temp[0];
			dd = temp[1];
			temp = RightRound1(aa, bb, cc, dd, ee, state[12], 6);
			aa = temp[0];
			cc = temp[1];

			// Right round 2 uses F4.
			temp = RightRound2(ee, aa, bb, cc, dd, state[6], 9);
			ee = temp[0];
			bb = temp[1];
			temp = RightRound2(dd, ee, aa, bb, cc, state[11], 13);
			dd = temp[0];
			aa = temp[1];
			temp = RightRound2(cc, dd, ee, aa, bb, state[3], 15);
			cc = temp[0];
			ee = temp[1];
			temp = RightRound2(bb, cc, dd, ee, aa, state[7], 7);
			bb = temp[0];
			dd = temp[1];
			temp = RightRound2(aa, bb, cc, dd, ee, state[0], 12);
			aa = temp[0];
			cc = temp[1];
			temp = RightRound2(ee, aa, bb, cc, dd, state[13], 8);
			ee = temp[0];
			bb = temp[1];
			temp = RightRound2(dd, ee, aa, bb, cc, state[5], 9);
			dd = temp[0];
			aa = temp[1];
			temp = RightRound2(cc, dd, ee, aa, bb, state[10], 11);
			cc = temp[0];
			ee = temp[1];
			temp = RightRound2(bb, cc, dd, ee, aa, state[14], 7);
			bb = temp[0];
			dd = temp[1];
			temp = RightRound2(aa, bb, cc, dd, ee, state[15], 7);
			aa = temp[0];
			cc = temp[1];
			temp = RightRound2(ee, aa, bb, cc, dd, state[8], 12);
			ee = temp[0];
			bb = temp[1];
			temp = RightRound2(dd, ee, aa, bb, cc, state[12], 7);
			dd = temp[0];
			aa = temp[1];
			temp = RightRound2(cc, dd, ee, aa, bb, state[4], 6);
			cc = temp[0];
			ee = temp[1];
			temp = RightRound2(bb, cc, dd, ee, aa, state[9], 15);
			bb = temp[0];
			dd = temp[1];
			temp = RightRound2(aa, bb, cc, dd, ee, state[1], 13);
			aa = temp[0];
			cc = temp[1];
			temp = RightRound2(ee, aa, bb, cc, dd, state[2], 11);
			ee = temp[0];
			bb = temp[1];

			// Right round 3 uses F3.
			temp = RightRound3(dd, ee, aa, bb, cc, state[15], 9);
			dd = temp[0];
			aa = temp[1];
			temp = RightRound3(cc, dd, ee, aa, bb, state[5], 7);
			cc = temp[0];
			ee = temp[1];
			temp = RightRound3(bb, cc, dd, ee, aa, state[1], 15);
			bb = temp[0];
			dd = temp[1];
			temp = RightRound3(aa, bb, cc, dd, ee, state[3], 11);
			aa = temp[0];
			cc = temp[1];
			temp = RightRound3(ee, aa, bb, cc, dd, state[7], 8);
			ee = temp[0];
			bb = temp[1];
			temp = RightRound3(dd, ee, aa, bb, cc, state[14], 6);
			dd = temp[0];
			aa = temp[1];
			temp = RightRound3(cc, dd, ee, aa, bb, state[6], 6);
			cc = temp[0];
			ee = temp[1];
			temp = RightRound3(bb, cc, dd, ee, aa, state[9], 14);
			bb = temp[0];
			dd = temp[1];
			temp = RightRound3(aa, bb, cc, dd, ee, state[11], 12);
			aa = temp[0];
			cc = temp[1];
			temp = RightRound3(ee, aa, bb, cc, dd, state[8], 13);
			ee = temp[0];
			bb = temp[1];
			temp = RightRound3(dd, ee, aa, bb, cc, state[12], 5);
			dd = temp[0];
			aa = temp[1];
			temp = RightRound3(cc, dd, ee, aa, bb, state[2], 14);
			cc = temp[0];
			ee = temp[1];
			temp = RightRound3(bb, cc, dd, ee, aa, state[10], 13);
			bb = temp[0];
			dd = temp[1];
			temp = RightRound3(aa, bb, cc, dd, ee, state[0], 13);
			aa = temp[0];
			cc = temp[1];
			temp = RightRound3(ee, aa, bb, cc, dd, state[4], 7);
			ee = temp[0];
			bb = temp[1];
			temp = RightRound3(dd, ee, aa, bb, cc, state[13], 5);
			dd = temp[0];
			aa = temp[1];

			// Right round 4 uses F2.
			temp = RightRound4(cc, dd, ee, aa, bb, state[8], 15);
			cc = temp[0];
			ee = temp[1];
			temp = RightRound4(bb, cc, dd, ee, aa, state[6], 5);
			bb = temp[0];
			dd = temp[1];
			temp = RightRound4(aa, bb, cc, dd, ee, state[4], 8);
			aa = temp[0];
			cc = temp[1];
			temp = RightRound4(ee, aa, bb, cc, dd, state[1], 11);
			ee = temp[0];
			bb = temp[1];
			temp = RightRound4(dd, ee, aa, bb, cc, state[3], 14);
			dd = temp[0];
			aa = temp[1];
			temp = RightRound4(cc, dd, ee, aa, bb, state[11], 14);
			cc = temp[0];
			ee = temp[1];
			temp = RightRound4(bb, cc, dd, ee, aa, state[15], 6);
			bb = temp[0];
			dd = temp[1];
			temp = RightRound4(aa, bb, cc, dd, ee, state[0], 14);
			aa = temp[0];
			cc = temp[1];
			temp = RightRound4(ee, aa, bb, cc, dd, state[5], 6);
			ee = temp[0];
			bb = temp[1];
			temp = RightRound4(dd, ee, aa, bb, cc, state[12], 9);
			dd = temp[0];
			aa = temp[1];
			temp = RightRound4(cc, dd, ee, aa, bb, state[2], 12);
			cc = temp[0];
			ee = temp[1];
			temp = RightRound4(bb, cc, dd, ee, aa, state[13], 9);
			bb = temp[0];
			dd = temp[1];
			temp = RightRound4(aa, bb, cc, dd, ee, state[9], 12);
			aa = temp[0];
			cc = temp[1];
			temp = RightRound4(ee, aa, bb, cc, dd, state[7], 5);
			ee = temp[0];
			bb = temp[1];
			temp = RightRound4(dd, ee, aa, bb, cc, state[10], 15);
			dd = temp[0];
			aa = temp[1];
			temp = RightRound4(cc, dd, ee, aa, bb, state[14], 8);
			cc = temp[0];
			ee = temp[1];

			// Right round 5 uses F1 with no added constant; after it, aa–ee hold the final
			// right-line values.
			temp = RightRound5(bb, cc, dd, ee, aa, state[12], 8);
			bb = temp[0];
			dd = temp[1];
			temp = RightRound5(aa, bb, cc, dd, ee, state[15], 5);
			aa = temp[0];
			cc = temp[1];
			temp = RightRound5(ee, aa, bb, cc, dd, state[10], 12);
			ee = temp[0];
			bb = temp[1];
			temp = RightRound5(dd, ee, aa, bb, cc, state[4], 9);
			dd = temp[0];
			aa = temp[1];
			temp = RightRound5(cc, dd, ee, aa, bb, state[1], 12);
			cc = temp[0];
			ee = temp[1];
			temp = RightRound5(bb, cc, dd, ee, aa, state[5], 5);
			bb = temp[0];
			dd = temp[1];
			temp = RightRound5(aa, bb, cc, dd, ee, state[8], 14);
			aa = temp[0];
			cc = temp[1];
			temp = RightRound5(ee, aa, bb, cc, dd, state[7], 6);
			ee = temp[0];
			bb = temp[1];
			temp = RightRound5(dd, ee, aa, bb, cc, state[6], 8);
			dd = temp[0];
			aa = temp[1];
			temp = RightRound5(cc, dd, ee, aa, bb, state[2], 13);
			cc = temp[0];
			ee = temp[1];
			temp = RightRound5(bb, cc, dd, ee, aa, state[13], 6);
			bb = temp[0];
			dd = temp[1];
			temp = RightRound5(aa, bb, cc, dd, ee, state[14], 5);
			aa = temp[0];
			cc = temp[1];
			temp = RightRound5(ee, aa, bb, cc, dd, state[0], 15);
			ee = temp[0];
			bb = temp[1];
			temp = RightRound5(dd, ee, aa, bb, cc, state[3], 13);
			dd = temp[0];
			aa = temp[1];
			temp = RightRound5(cc, dd, ee, aa, bb, state[9], 11);
			cc = temp[0];
			ee = temp[1];
			temp = RightRound5(bb, cc, dd, ee, aa, state[11], 11);
			bb = temp[0];
			dd = temp[1];

			// Merges both lines into the chain with a one-word rotation: each new chain[i] is old
			// chain[i+1] plus one left and one right value. dd serves as the temporary for the new
			// chain[0] so that old chain[0] is still available when chain[4] is computed. All
			// additions wrap modulo 2^32.
			dd += c + this.chain[1];
			this.chain[1] = this.chain[2] + d + ee;
			this.chain[2] = this.chain[3] + e + aa;
			this.chain[3] = this.chain[4] + a + bb;
			this.chain[4] = this.chain[0] + b + cc;
			this.chain[0] = dd;
		}

		/// <summary>
		/// Reads four bytes at offset AA as a little-endian uint; the caller must ensure AA+3 is
		/// inside BX.
		/// </summary>
		static uint ByteArrayToUnsignedInt(byte[] BX, int AA){
			return ((uint)(BX[AA + 3])) << 24 & 0xFF000000 | ((uint)(BX[AA + 2])) << 16 & 0x00FF0000 | ((uint)(BX[AA + 1])) << 8 & 0x0000FF00 | ((uint)BX[AA]) & 0x000000FF;
		}

		/// <summary>
		/// Writes a at offset c in little-endian order, the inverse of ByteArrayToUnsignedInt.
		/// </summary>
		static void UnsignedIntToByteArray(uint a, byte[] b, int c){
			b[c + 3] = (byte)((a >> 24) & 0xFF);
			b[c + 2] = (byte)((a >> 16) & 0xFF);
			b[c + 1] = (byte)((a >> 8) & 0xFF);
			b[c] = (byte)(a & 0xFF);
		}

		/// <summary>
		/// Rotation of a 32-bit value left by b bits. Callers pass shifts of 5 to 15, so both shift
		/// counts stay between 1 and 31.
		/// </summary>
		static uint RotateLeft(uint a, uint b){
			return (a << (int)b) | (a >> (32 - (int)b));
		}

		/// <summary>
		/// Bitwise parity of the three inputs; used by left round 1 and right round 5.
		/// </summary>
		static uint F1(uint a, uint b, uint c){
			return a ^ b ^ c;
		}

		/// <summary>
		/// Selects c's bits where a is 0 and b's bits where a is 1; used by left round 2 and right
		/// round 4.
		/// </summary>
		static uint F2(uint a, uint b, uint c){
			return (a & b) | ((~a) & c);
		}

		/// <summary>
		/// Used by left round 3 and right round 3.
		/// </summary>
		static uint F3(uint a, uint b, uint c){
			return (a | (~b)) ^ c;
		}

		/// <summary>
		/// Selects a's bits where c is 1 and b's bits where c is 0; used by left round 4 and right
		/// round 2.
		/// </summary>
		static uint F4(uint a, uint b, uint c){
			return (a & c) | (b & (~c));
		}

		/// <summary>
		/// Used by left round 5 and right round 1.
		/// </summary>
		static uint F5(uint a, uint b, uint c){
			return a ^ (b | (~c));
		}

		/// <summary>
		/// One step: add the round function of the next three words, the message word f and the
		/// round constant (zero here) to a. Rotate that sum left by g and add e, then rotate c left
		/// by 10. Only a and c change, so only they are returned, as {a, c}, and the caller assigns
		/// them back.
		/// </summary>
		static uint[] LeftRound1(uint a, uint b, uint c, uint d, uint e, uint f, uint g){
			a = a + F1(b, c, d) + f;
			a = RotateLeft(a, g) + e;
			c = RotateLeft(c, 10);
			return new uint[] { a, c };
		}

		/// <summary>
		/// Same step shape as LeftRound1 with F2 and this round's constant; the other step helpers
		/// differ only in function and constant.
		/// </summary>
		static uint[] LeftRound2(uint a, uint b, uint c, uint d, uint e, uint f, uint g){
			a = a + F2(b, c, d) + f + 0x5A827999;
			a = RotateLeft(a, g) + e;
			c = RotateLeft(c, 10);
			return new uint[] { a, c };
		}

		static uint[] LeftRound3(uint a, uint b, uint c, uint d, uint e, uint f, uint g){
			a = a + F3(b, c, d) + f + 0x6ED9EBA1;
			a = RotateLeft(a, g) + e;
			c = RotateLeft(c, 10);
			return new uint[] { a, c };
		}

		static uint[] LeftRound4(uint a, uint b, uint c, uint d, uint e, uint f, uint g){
			a = a + F4(b, c, d) + f + 0x8F1BBCDC;
			a = RotateLeft(a, g) + e;
			c = RotateLeft(c, 10);
			return new uint[] { a, c };
		}

		static uint[] LeftRound5(uint a, uint b, uint c, uint d, uint e, uint f, uint g){
			a = a + F5(b, c, d) + f + 0xA953FD4E;
			a = RotateLeft(a, g) + e;
			c = RotateLeft(c, 10);
			return new uint[] { a, c };
		}

		static uint[] RightRound1(uint a, uint b, uint c, uint d, uint e, uint f, uint g){
			a = a + F5(b, c, d) + f + 0x50A28BE6;
			a = RotateLeft(a, g) + e;
			c = RotateLeft(c, 10);
			return new uint[] { a, c };
		}

		static uint[] RightRound2(uint a, uint b, uint c, uint d, uint e, uint f, uint g){
			a = a + F4(b, c, d) + f + 0x5C4DD124;
			a = RotateLeft(a, g) + e;
			c = RotateLeft(c, 10);
			return new uint[] { a, c };
		}

		static uint[] RightRound3(uint a, uint b, uint c, uint d, uint e, uint f, uint g){
			a = a + F3(b, c, d) + f + 0x6D703EF3;
			a = RotateLeft(a, g) + e;
			c = RotateLeft(c, 10);
			return new uint[] { a, c };
		}

		static uint[] RightRound4(uint a, uint b, uint c, uint d, uint e, uint f, uint g){
			a = a + F2(b, c, d) + f + 0x7A6D76E9;
			a = RotateLeft(a, g) + e;
			c = RotateLeft(c, 10);
			return new uint[] { a, c };
		}

		/// <summary>
		/// Final right round, pairing F1 with no added constant, the mirror of LeftRound1.
		/// </summary>
		static uint[] RightRound5(uint a, uint b, uint c, uint d, uint e, uint f, uint g){
			a = a + F1(b, c, d) + f;
			a = RotateLeft(a, g) + e;
			c = RotateLeft(c, 10);
			return new uint[] { a, c };
		}
	}
}
