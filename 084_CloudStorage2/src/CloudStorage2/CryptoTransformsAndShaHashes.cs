/*
 * Provides two cipher transforms that pass buffered data to a Salsa20Core2 instance, and streaming
 * hashes for SHA-1, SHA-224/256, SHA-384/512 with its truncated forms, SHA-3 and SHAKE, each built
 * on the HashCore/HashFinal contract of HashAlgorithm. Each hash collects input until a full block
 * is ready, compresses that block into its chaining state, and in HashFinal pads the remainder
 * with the message length or domain bits before writing out the state. Variant classes change only
 * the output size, the initial values or the rate. They reuse the padding and compression of their
 * base through protected state and CopyStateTo-based cloning. SHA-1 throws unless
 * CryptoBase.AllowWeakAlgorithms is set.
 */
using System;
using System.Security.Cryptography;

namespace CloudStorage2
{
    /// <summary>
    /// Gives the block-transform base a Salsa20Core2 for encryption and calls it only when the
    /// final block is reached.
    /// </summary>
    internal sealed class EncryptingTransform : BlockTransformBase
	{
        private Salsa20Core2 core = new Salsa20Core2();

        internal EncryptingTransform(byte[] key, byte[] rgbIV,
            CipherMode mode, PaddingMode padding,
            ulong macIV, int macLength, int bufferLength) : base(rgbIV, 64, 64, mode, padding, 64)
        {
            // Each transform creates and keys its own core, so separate transform instances share
            // no core state. The flags below are set after keying, before any data reaches the
            // base.
            core.Initialize(key, rgbIV, macIV, macLength, bufferLength);
            processesWholeData = true;
            isKeyed = true;
            isReusable = true;
        }

        /// <summary>
        /// Passes the base's accumulated dataBlock to the core's Encrypt.
        /// </summary>
        protected override void EncryptFinalBlock()
        {
            core.Encrypt(dataBlock);
        }
    }

    /// <summary>
    /// Follows EncryptingTransform, but derives from ChainedBlockTransformWide and calls the core's
    /// TransformBytes instead of Encrypt.
    /// </summary>
    internal sealed class DecryptingTransform : ChainedBlockTransformWide
    {
        private Salsa20Core2 core = new Salsa20Core2();

        internal DecryptingTransform(byte[] key, byte[] rgbIV,
            CipherMode mode, PaddingMode padding,
            ulong macIV, int macLength, int bufferLength) : base(rgbIV, 64, 64, mode, padding, 64)
        {
            core.Initialize(key, rgbIV, macIV, macLength, bufferLength);
            processesWholeData = true;
            isKeyed = true;
            isReusable = true;
        }

        /// <summary>
        /// Passes the base's accumulated dataBlock to the core's TransformBytes.
        /// </summary>
        protected override void DecryptFinalBlock()
        {
            core.TransformBytes(dataBlock);
        }
    }

	/// <summary>
	/// Streaming SHA-1: input collects in a 64-byte buffer, each full buffer is compressed into the
	/// first five hashState words, and a 64-bit bit count is kept in two uint halves for the final
	/// padding block.
	/// </summary>
	internal sealed class Sha1Hash : HashAlgorithm
	{
		// 20 bytes (160 bits) for a message hash

		private uint[] hashState = new uint[20];
		/// <summary>
		/// Number of valid bytes in buffer, from 0 to 64. ProcessBlock sets it back to 0.
		/// </summary>
		private int bufferCount = 0;
        private byte[] buffer = new byte[64];
        /// <summary>
        /// lengthHigh and lengthLow together hold the message length in bits. A carry goes into
        /// lengthHigh when lengthLow wraps, and PadMessage writes both big-endian.
        /// </summary>
        private uint lengthHigh = 0;
		private uint lengthLow = 0;
		private bool finalized = false;   // Set once HashFinal has padded the message, so later calls reuse the result
		/// <summary>
		/// Working schedule of 80 words, rebuilt from buffer on every ProcessBlock call.
		/// </summary>
		private uint[] schedule = new uint[80];

        /// <summary>
        /// HashSizeValue 160 makes HashFinal return 20 bytes.
        /// </summary>
        public Sha1Hash()
		{
			HashSizeValue = 160;
			Initialize();
        }

		/// <summary>
		/// Copies every array element by element into a new instance, so the clone and the original
		/// can go on hashing independently from the same point.
		/// </summary>
		public object Clone()
		{
			Sha1Hash mac = new Sha1Hash();
			for (int i=0; i < 20; i++)
				mac.hashState[i] = hashState[i];
			mac.bufferCount = bufferCount;
			for (int i=0; i < buffer.Length; i++)
				mac.buffer[i] = buffer[i];
			mac.lengthHigh = lengthHigh;
			mac.lengthLow = lengthLow;
			mac.finalized = finalized;
			for (int i=0; i < schedule.Length; i++)
				mac.schedule[i] = schedule[i];
			return mac;
		}

		/// <summary>
		/// Loads the starting chaining values into words 0 to 4 and clears finalized, so the next
		/// HashFinal pads again.
		/// </summary>
		public override void Initialize() 
		{
			lengthLow = 0;
			lengthHigh = 0;
			bufferCount = 0;

			hashState[0] = 0x67452301;
			hashState[1] = 0xefcdab89;
			hashState[2] = 0x98badcfe;
			hashState[3] = 0x10325476;
			hashState[4] = 0xc3d2e1f0;
			finalized = false;
		}

		protected override byte[] HashFinal() 
		{
            if (!CryptoBase.AllowWeakAlgorithms)
                throw new CryptoException(702, "SHA1 is deprecated.");

			// Padding runs once per message. Afterwards the buffer and length counters are wiped,
			// and repeated HashFinal calls only re-serialize the finished state.
			if (!finalized)
			{
				PadMessage();
				for (int i=0; i < 64; i++)
				{
					buffer[i] = 0;
				}
				lengthLow = 0;
				lengthHigh = 0;
				finalized = true;
			}

			HashValue = new byte[160 / 8];

			for (int i=0; i < (160 / 8); i++) 
			{
				// Serializes the words big-endian. For example, i=5 reads hashState[1] shifted
				// right by 8*(3-1)=16, which is that word's second-highest byte.
				HashValue[i] = (byte) (hashState[i >> 2] >> (8 * (3 - (i & 0x03))));
			}
			return HashValue;
		}

		protected override void HashCore(byte[] Msg, int offset, int count) 
		{
            if (!CryptoBase.AllowWeakAlgorithms)
                throw new CryptoException(702, "SHA1 is deprecated.");

			if (Msg == null) throw new 
				ArgumentNullException("data");

			while (count > 0) {
				// Takes as many bytes as fit in the block. With bufferCount 40 and count 100: 24
				// bytes fill the block and it is compressed, then 64 bytes fill the next, leaving
				// 12 buffered.
				int procLength = Math.Min(count, (64 - bufferCount));
				ThreadWaiter.CopyArray(Msg, offset, buffer, bufferCount, procLength);
				offset += procLength;
				count -= procLength;
				bufferCount += procLength;

				// Adds the chunk's bit count. Unsigned wraparound makes res smaller than lengthLow
				// exactly when a carry into lengthHigh is needed.
				uint res = lengthLow + (uint) (procLength * 8);
				if (res < lengthLow) {
					lengthHigh++;
					if (lengthHigh == 0)
						return;
				}
				lengthLow = res;
				
				if (bufferCount == 64)
					ProcessBlock();
			}
		}

		/// <summary>
		/// Compresses the full 64-byte buffer. It builds an 80-word schedule, runs four 20-round
		/// stages with different boolean functions and constants, and adds the result into
		/// hashState.
		/// </summary>
		private void ProcessBlock() 
		{
			int i=0;
			for (; i < 16; i++) 
			{
				// Loads words big-endian, so buffer[4i] becomes the most significant byte of
				// schedule[i].
				schedule[i] = (uint) ((buffer[(i * 4)] << 24) & 0xff000000);
				schedule[i] |= (uint) ((buffer[(i * 4)+1] << 16) & 0xff0000);
				schedule[i] |= (uint) ((buffer[(i * 4)+2] << 8) & 0xff00);
				schedule[i] |= (uint) ((buffer[(i * 4)+3]) & 0xff);
			}

			for (i=16; i < 80; i++) 
			{
				uint temp = schedule[i-3] ^ schedule[i-8] ^ schedule[i-14] ^ schedule[i-16];
				// Rotates left by one bit to extend the schedule from 16 to 80 words.
				schedule[i] = (temp << 1) | (temp >> 31);
			}

			uint A = hashState[0];
			uint B = hashState[1];
			uint C = hashState[2];
			uint D = hashState[3];
			uint E = hashState[4];
			uint T;

			for (i=0; i < 20; i++) 
			{
				// Rounds 0-19 use the choose function: bits of C where B is 1, bits of D where B
				// is 0.
				T = ((A << 5) | (A >> 27)) + ((B & C) | (~B & D)) + E + schedule[i] + RoundConstants[0];
				E = D; 
				D = C; 
				C = (B << 30) | (B >> 2); 
				B = A; 
				A = T;
			}

			for (i=20; i < 40; i++) 
			{
				T = ((A << 5) | (A >> 27)) + (B ^ C ^ D) + E + schedule[i] + RoundConstants[1];
				E = D; 
				D = C; 
				C = (B << 30) | (B >> 2); 
				B = A; 
				A = T;
			}

			for (i=40; i < 60; i++) 
			{
				// Rounds 40-59 use the majority of B, C and D. Rounds 20-39 and 60-79 use plain
				// XOR.
				T = ((A << 5) | (A >> 27)) + ((B & C) | (B & D) | (C & D)) + E + schedule[i] + RoundConstants[2];
				E = D; 
				D = C; 
				C = (B << 30) | (B >> 2); 
				B = A; 
				A = T;
			}

			for (i=60; i < 80; i++) 
			{
				T = ((A << 5) | (A >> 27)) + (B ^ C ^ D) + E + schedule[i] + RoundConstants[3];
				E = D; 
				D = C; 
				C = (B << 30) | (B >> 2); 
				B = A; 
				A = T;
			}

			// Feed-forward addition into the chaining state, modulo 2^32 through uint wraparound.
			hashState[0] += A;
			hashState[1] += B;
			hashState[2] += C;
			hashState[3] += D;
			hashState[4] += E;

			// Resetting the count lets HashCore refill from offset 0. It also lets PadMessage's
			// second zero-fill loop start at the beginning of the block.
			bufferCount = 0;
		}

		// ref: FIPS 180-2 "Secure Hash Standard" (http://www.itl.nist.gov/fipspubs/)
		private void PadMessage() 
		{
			// The 0x80 marker plus the 8 length bytes need 9 bytes, so more than 55 buffered bytes
			// forces an extra block. With 60 bytes: 0x80 goes at 60, zeros at 61-63, that block is
			// compressed, and a second block of zeros plus the length follows.
			if (bufferCount > 55)
			{
				buffer[bufferCount++] = 0x80;
				// fill remaining block with 0
				while (bufferCount < 64) 
				{
					buffer[bufferCount++] = 0x00;
				}

				ProcessBlock();

				// ProcessBlock has reset bufferCount to 0, so this overwrites old bytes 0-55 with
				// zeros.
				while (bufferCount < 56) 
				{
					buffer[bufferCount++] = 0x00;
				}
			}
			else 
			{
				// Enough room remains. With 3 buffered bytes, 0x80 goes at offset 3 and zeros at 4
				// to 55.
				buffer[bufferCount++] = 0x80;
				while (bufferCount < 56) 
				{
					buffer[bufferCount++] = 0x00;
				}
			}

			// save length
			buffer[56] = (byte)(lengthHigh >> 24); 
			// Bytes 56-63 hold the bit length big-endian. A 3-byte message has lengthLow 24, so
			// byte 63 is 24 and the other length bytes are zero.
			buffer[57] = (byte)(lengthHigh >> 16);
			buffer[58] = (byte)(lengthHigh >> 8); 
			buffer[59] = (byte)lengthHigh;
			buffer[60] = (byte)(lengthLow >> 24); 
			buffer[61] = (byte)(lengthLow >> 16);
			buffer[62] = (byte)(lengthLow >> 8); 
			buffer[63] = (byte)lengthLow;

			ProcessBlock();
		}

		/// <summary>
		/// One constant per 20-round stage, indexed 0 to 3 in ProcessBlock.
		/// </summary>
		private static uint[] RoundConstants = new uint[4] {0x5a827999, 0x6ed9eba1, 0x8f1bbcdc, 0xca62c1d6};
    }


    /// <summary>
    /// Differs from Sha256Hash only in output size and starting state. Buffering, padding and
    /// compression are inherited.
    /// </summary>
    internal sealed class Sha224Hash : Sha256Hash
    {
        /// <summary>
        /// The base constructor has already called Initialize through virtual dispatch to the
        /// override below. Setting 224 here makes HashFinal emit 28 bytes, the first seven state
        /// words.
        /// </summary>
        public Sha224Hash()
        {
            HashSizeValue = 224;
            Initialize();
        }

        /// <summary>
        /// Creates a Sha224Hash rather than a Sha256Hash, so the clone keeps this output size and
        /// the Initialize override.
        /// </summary>
        public override object Clone()
        {
            Sha224Hash sha256 = new Sha224Hash();
            CopyStateTo(sha256);
            return sha256;
        }

        /// <summary>
        /// base.Initialize resets the counters and flags and loads the SHA-256 values; all eight
        /// words are then replaced.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            HashState[0] = 0xc1059ed8;
            HashState[1] = 0x367cd507;
            HashState[2] = 0x3070dd17;
            HashState[3] = 0xf70e5939;
            HashState[4] = 0xffc00b31;
            HashState[5] = 0x68581511;
            HashState[6] = 0x64f98fa7;
            HashState[7] = 0xbefa4fa4;
        }
    }

    /// <summary>
    /// Streaming SHA-256 that takes input one byte at a time into a 64-byte block. The bit length
    /// is kept in two uint halves, and input stops being taken once both halves have wrapped.
    /// </summary>
    internal class Sha256Hash : HashAlgorithm
	{
        // 32 bytes (256 bits) for a message hash
		protected uint[] HashState = new uint[8];
		/// <summary>
		/// Count of buffered bytes, from 0 to 64. ProcessBlock sets it back to 0.
		/// </summary>
		private int mByteCount = 0;
        private byte[] mBuffer = new byte[64];
        /// <summary>
        /// High and low words of the bit length that PadMessage appends big-endian.
        /// </summary>
        private uint msgDigestHigh = 0;
		private uint msgDigestLow = 0;
		/// <summary>
		/// finishFlag lets HashFinal run again without padding twice. saturated ends HashCore's
		/// loop once the 64-bit counter has fully wrapped.
		/// </summary>
		private bool finishFlag = false;
		private bool saturated = false;

		public Sha256Hash() 
		{
			HashSizeValue = 256;
            Initialize();
        }

        /// <summary>
        /// Copies into tc's existing arrays. Every instance allocates the same sizes (8 words, 64
        /// bytes), so the loops stay in bounds.
        /// </summary>
        protected void CopyStateTo(Sha256Hash tc)
        {
            for (int i = 0; i < HashState.Length; i++)
                tc.HashState[i] = HashState[i];
            tc.mByteCount = mByteCount;
            for (int i = 0; i < mBuffer.Length; i++)
                tc.mBuffer[i] = mBuffer[i];
            tc.msgDigestHigh = msgDigestHigh;
            tc.msgDigestLow = msgDigestLow;
            tc.finishFlag = finishFlag;
            tc.saturated = saturated;
        }

        public virtual object Clone()
        {
            Sha256Hash sha256 = new Sha256Hash();
            CopyStateTo(sha256);
            return sha256;
        }

		public override void Initialize() 
		{
			msgDigestLow = msgDigestHigh = 0;
			mByteCount = 0;

			HashState[0] = 0x6a09e667;
			HashState[1] = 0xbb67ae85;
			HashState[2] = 0x3c6ef372;
			HashState[3] = 0xa54ff53a;
			HashState[4] = 0x510e527f;
			HashState[5] = 0x9b05688c;
			HashState[6] = 0x1f83d9ab;
			HashState[7] = 0x5be0cd19;
			finishFlag = false;
			saturated = false;
		}

		/// <summary>
		/// Right rotation. Every call site passes a constant between 2 and 25.
		/// </summary>
		private uint ROTR(uint a, int bits) 
		{
			return (a >> bits) | (a << (32 - bits));
		}

		protected override byte[] HashFinal() 
		{
			if (!finishFlag) 
			{
				PadMessage();
				for (int i = 0; i < mBuffer.Length; i++)
				{
					mBuffer[i] = 0;
				}
				msgDigestLow = 0;
				msgDigestHigh = 0;
				finishFlag = true;
			}

			// Output length follows HashSizeValue: 32 bytes here, 28 for Sha224Hash. For example,
			// i=9 takes HashState[2] shifted right by (3-1)<<3=16.
			HashValue = new byte [HashSizeValue / 8];
			for (int i = 0; i < HashValue.Length; i++) 
			{
				HashValue[i] = (byte) ((int)(HashState[i>>2] >> ((3-(i&3))<<3) ));
			}
			return HashValue;
		}


        protected override void HashCore(byte[] Msg, int offset, int count)
        {
            if (Msg == null) throw new ArgumentNullException("data");

            while (count > 0 && !saturated)
            {
                count--;
                mBuffer[mByteCount++] = Msg[offset++];
                // Each byte adds 8 bits. A carry reaches msgDigestHigh when the low word wraps to
                // 0, and a second wrap sets saturated, which ends the loop with the remaining
                // bytes not taken.
                msgDigestLow += 8;
                if (msgDigestLow == 0)
                {
                    msgDigestHigh++;
                    if (msgDigestHigh == 0)
                    {
                        saturated = true; // no more please
                    }
                }
                // A full block is compressed at once, and ProcessBlock resets mByteCount to 0.
                if (mByteCount == 64)
                {
                    ProcessBlock();
                }
            }
        }

		/// <summary>
		/// Compresses mBuffer with a fresh 64-word schedule allocated on each call, then adds the
		/// eight working variables into HashState.
		/// </summary>
		private void ProcessBlock() 
		{
			uint[] W = new uint[64];
			uint a, b, c, d, e, f, g, h, T1, T2, s0, s1, Ch, Maj;
			for (int i=0;i<16;i++) 
			{
				W[i] = (uint)((mBuffer[(4*i)+0] << 24) & 0xff000000);
				W[i] |= (uint)((mBuffer[(4*i)+1] << 16) & 0xff0000);
				W[i] |= (uint)((mBuffer[(4*i)+2] <<  8) & 0xff00);
				W[i] |= (uint)((mBuffer[(4*i)+3]) & 0xff );
			}

			for (int j=16; j<64; j++) 
			{
				// s0 and s1 mix earlier schedule words so each new word depends on words j-2, j-7,
				// j-15 and j-16.
				s0 = ROTR(W[j-15],	7) ^ ROTR(W[j-15],18) ^ (W[j-15] >>  3);
				s1 = ROTR(W[j-2] ,	17) ^ ROTR(W[j-2], 19) ^ (W[j-2] >> 10);
				W[j] = W[j-16] + s0 + W[j-7] + s1;
			}
			
			a = HashState[0];
			b = HashState[1];
			c = HashState[2];
			d = HashState[3];
			e = HashState[4];
			f = HashState[5];
			g = HashState[6];
			h = HashState[7];
			// 64 rounds, each consuming one schedule word and one round constant.
			for (int j=0; j<64; j++) 
			{
				s0 = ROTR(a, 2) ^ ROTR(a, 13) ^ ROTR(a,22);
				Maj = (a & b) ^ (a & c) ^ (b & c);
							
				T2 = s0 + Maj;

				s1 = ROTR(e, 6) ^ ROTR(e,11) ^ ROTR(e,25);
				Ch = (e & f) ^ ((~e) & g); 
							
				T1 = h + s1 + Ch + Sha256Hash.Sha256RoundConstants[j] + W[j];
				h = g;
				g = f;
				f = e;
				e = d + T1;
				d = c;
				c = b;
				b = a;
				a = T1 + T2;
			}

			// Feed-forward addition, modulo 2^32 through uint wraparound.
			HashState[0] += a;
			HashState[1] += b;
			HashState[2] += c;
			HashState[3] += d;
			HashState[4] += e;
			HashState[5] += f;
			HashState[6] += g;
			HashState[7] += h;
			
			// Empty block
			mByteCount = 0;
		}
	
		// ref: FIPS 180-2 "Secure Hash Standard" (http://www.itl.nist.gov/fipspubs/)
		private void PadMessage()
		{
			// The marker plus 8 length bytes need 9 bytes, so more than 55 buffered bytes needs a
			// second block.
			if (mByteCount > 55) 
			{
				mBuffer[mByteCount++] = 0x80;
				// fill remaining block with 0
				while (mByteCount < 64) 
				{
					mBuffer[mByteCount++] = 0x00;
				}

				ProcessBlock();

				// mByteCount is 0 after ProcessBlock, so zeros overwrite offsets 0 to 55 of the
				// reused buffer.
				while (mByteCount < 56) 
				{
					mBuffer[mByteCount++] = 0x00;
				}
			}
			else 
			{
				mBuffer[mByteCount++] = 0x80;
				while (mByteCount < 56) 
				{
					mBuffer[mByteCount++] = 0x00;
				}
			}

			// save length
			mBuffer [56] = (byte)(msgDigestHigh >> 24); 
			// The bit length is stored big-endian. A 100-byte message is 800 bits (0x320), so byte
			// 62 is 0x03 and byte 63 is 0x20.
			mBuffer [57] = (byte)(msgDigestHigh >> 16);
			mBuffer [58] = (byte)(msgDigestHigh >> 8); 
			mBuffer [59] = (byte)msgDigestHigh;
			mBuffer [60] = (byte)(msgDigestLow >> 24); 
			mBuffer [61] = (byte)(msgDigestLow >> 16);
			mBuffer [62] = (byte)(msgDigestLow >> 8); 
			mBuffer [63] = (byte)msgDigestLow;

			ProcessBlock();
		}

		/// <summary>
		/// Indexed by round number j in ProcessBlock. There are 64 entries, one per round.
		/// </summary>
		public static uint[] Sha256RoundConstants = new uint [64] {
			0x428a2f98, 0x71374491, 0xb5c0fbcf, 0xe9b5dba5,
			0x3956c25b, 0x59f111f1, 0x923f82a4, 0xab1c5ed5,
			0xd807aa98, 0x12835b01, 0x243185be, 0x550c7dc3,
			0x72be5d74, 0x80deb1fe, 0x9bdc06a7, 0xc19bf174,
			0xe49b69c1, 0xefbe4786, 0x0fc19dc6, 0x240ca1cc,
			0x2de92c6f, 0x4a7484aa, 0x5cb0a9dc, 0x76f988da,
			0x983e5152, 0xa831c66d, 0xb00327c8, 0xbf597fc7,
			0xc6e00bf3, 0xd5a79147, 0x06ca6351, 0x14292967,
			0x27b70a85, 0x2e1b2138, 0x4d2c6dfc, 0x53380d13,
			0x650a7354, 0x766a0abb, 0x81c2c92e, 0x92722c85,
			0xa2bfe8a1, 0xa81a664b, 0xc24b8b70, 0xc76c51a3,
			0xd192e819, 0xd6990624, 0xf40e3585, 0x106aa070,
			0x19a4c116, 0x1e376c08, 0x2748774c, 0x34b0bcb5,
			0x391c0cb3, 0x4ed8aa4a, 0x5b9cca4f, 0x682e6ff3,
			0x748f82ee, 0x78a5636f, 0x84c87814, 0x8cc70208,
			0x90befffa, 0xa4506ceb, 0xbef9a3f7, 0xc67178f2
		};
	}

	/// <summary>
	/// Reuses Sha512Hash with different starting values. HashSizeValue 384 makes HashFinal emit 48
	/// bytes, the first six state words.
	/// </summary>
	internal sealed class Sha384Hash : Sha512Hash
    {
        public Sha384Hash()
        {
            HashSizeValue = 384;
            Initialize();
        }

        public override object Clone()
        {
            Sha384Hash sha512 = new Sha384Hash();
            CopyStateTo(sha512);
            return sha512;
        }

        public override void Initialize()
        {
            // Base reset clears counters and flags first; then all eight words are replaced.
            base.Initialize();

            HashState[0] = 0xcbbb9d5dc1059ed8;
            HashState[1] = 0x629a292a367cd507;
            HashState[2] = 0x9159015a3070dd17;
            HashState[3] = 0x152fecd8f70e5939;
            HashState[4] = 0x67332667ffc00b31;
            HashState[5] = 0x8eb44a8768581511;
            HashState[6] = 0xdb0c2e0d64f98fa7;
            HashState[7] = 0x47b5481dbefa4fa4;
        }
    }

    /// <summary>
    /// Reuses Sha512Hash with its own starting values and a 28-byte output. That is words 0-2 plus
    /// the top four bytes of word 3: for i=24, HashFinal reads HashState[3] shifted right by 56.
    /// </summary>
    internal sealed class Sha512Truncated224Hash : Sha512Hash
    {
        public Sha512Truncated224Hash()
        {
            HashSizeValue = 224;
            Initialize();
        }

        public override object Clone()
        {
            Sha512Truncated224Hash sha512 = new Sha512Truncated224Hash();
            CopyStateTo(sha512);
            return sha512;
        }

        public override void Initialize()
        {
            base.Initialize();

            HashState[0] = 0x8c3d37c819544da2;
            HashState[1] = 0x73e1996689dcd4d6;
            HashState[2] = 0x1dfab7ae32ff9c82;
            HashState[3] = 0x679dd514582f9fcf;
            HashState[4] = 0x0f6d2b697bd44da8;
            HashState[5] = 0x77e36f7304c48942;
            HashState[6] = 0x3f9d85a86a1d36c8;
            HashState[7] = 0x1112e6ad91d692a1;
        }
    }

    /// <summary>
    /// Reuses Sha512Hash with its own starting values and a 32-byte output, the first four state
    /// words.
    /// </summary>
    internal sealed class Sha512Truncated256Hash : Sha512Hash
    {
        public Sha512Truncated256Hash()
        {
            HashSizeValue = 256;
            Initialize();
        }

        public override object Clone()
        {
            Sha512Truncated256Hash sha512 = new Sha512Truncated256Hash();
            CopyStateTo(sha512);
            return sha512;
        }

        public override void Initialize()
        {
            base.Initialize();


            HashState[0] = 0x22312194FC2BF72C;
            HashState[1] = 0x9F555FA3C84C64C2;
            HashState[2] = 0x2393B86B6F53B151;
            HashState[3] = 0x963877195940EABD;
            HashState[4] = 0x96283EE2A88EFFE3;
            HashState[5] = 0xBE5E1E2553863992;
            HashState[6] = 0x2B0199FC2C85B8AA;
            HashState[7] = 0x0EB72DDC81C52CA2;
        }
    }

    /// <summary>
    /// Streaming SHA-512 with 128-byte blocks, 64-bit words and 80 rounds. Two ulong counters form
    /// the 128-bit bit length.
    /// </summary>
    internal class Sha512Hash : HashAlgorithm
    {
        // 64 bytes (512 bits) for a message hash
        protected ulong[] HashState = new ulong[8];
        /// <summary>
        /// Count of buffered bytes, from 0 to 128.
        /// </summary>
        private int mByteCount = 0;
        private byte[] mBuffer = new byte[128];
        /// <summary>
        /// High and low halves of the bit length, written big-endian into bytes 112-127 by
        /// PadMessage.
        /// </summary>
        private ulong msgDigestHigh = 0;
        private ulong msgDigestLow = 0;
        private bool finishFlag = false;
        /// <summary>
        /// finishFlag lets HashFinal run again without padding twice. saturated stops HashCore once
        /// both counters have wrapped.
        /// </summary>
        private bool saturated = false;

        public Sha512Hash()
        {
            HashSizeValue = 512;
            Initialize();
        }

        /// <summary>
        /// Copies into tc's existing arrays. All instances share the sizes 8 and 128.
        /// </summary>
        protected void CopyStateTo(Sha512Hash tc)
        {
            for (int i = 0; i < this.HashState.Length; i++)
                tc.HashState[i] = HashState[i];
            tc.mByteCount = mByteCount;
            for (int i = 0; i < mBuffer.Length; i++)
                tc.mBuffer[i] = mBuffer[i];
            tc.msgDigestHigh = msgDigestHigh;
            tc.msgDigestLow = msgDigestLow;
            tc.finishFlag = finishFlag;
            tc.saturated = saturated;
        }

        public virtual object Clone()
        {
            Sha512Hash sha512 = new Sha512Hash();
            CopyStateTo(sha512);
            return sha512;
        }

        public override void Initialize()
        {
            msgDigestLow = msgDigestHigh = 0;
            mByteCount = 0;

            HashState[0] = 0x6a09e667f3bcc908;
            HashState[1] = 0xbb67ae8584caa73b;
            HashState[2] = 0x3c6ef372fe94f82b;
            HashState[3] = 0xa54ff53a5f1d36f1;
            HashState[4] = 0x510e527fade682d1;
            HashState[5] = 0x9b05688c2b3e6c1f;
            HashState[6] = 0x1f83d9abfb41bd6b;
            HashState[7] = 0x5be0cd19137e2179;
            finishFlag = false;
            saturated = false;
        }

        /// <summary>
        /// 64-bit right rotation. Every call site passes a constant between 1 and 61.
        /// </summary>
        private ulong ROTR(ulong a, int bits)
        {
            return (a >> bits) | (a << (64 - bits));
        }

        protected override byte[] HashFinal()
        {
            if (!finishFlag)
            {
                PadMessage();
                for (int i = 0; i < mBuffer.Length; i++)
                {
                    mBuffer[i] = 0;
                }
                msgDigestLow = 0;
                msgDigestHigh = 0;
                finishFlag = true;
            }

            HashValue = new byte[HashSizeValue / 8];
            for (int i = 0; i < HashValue.Length; i++)
            {
                // Big-endian serialization of 64-bit words. For i=10: word 10>>3=1, shift
                // (7-2)<<3=40.
                HashValue[i] = (byte)(HashState[i >> 3] >> ((7 - (i & 7)) << 3));
            }
            return HashValue;
        }


        protected override void HashCore(byte[] Msg, int offset, int count)
        {
            if (Msg == null) throw new ArgumentNullException("data");

            while (count > 0 && !saturated)
            {
                count--;
				mBuffer[mByteCount++] = Msg[offset++];

                msgDigestLow += 8;
                if (msgDigestLow == 0)
                {
                    msgDigestHigh++;
                    if (msgDigestHigh == 0)
                    {
                        saturated = true; // no more please
                    }
                }
                // A full 128-byte block is compressed at once.
                if (mByteCount == 128)
                {
                    ProcessBlock();
                }
            }
        }

        private void ProcessBlock()
        {
            ulong[] W = new ulong[80];
            ulong a, b, c, d, e, f, g, h, T1, T2, s0, s1, Ch, Maj;
			for (int i = 0; i < 16; i++)
			{
				// The upper four bytes are cast to ulong before shifting, because shifting an int
				// by 32 or more would not place them in the upper half.
				W[i] = ((ulong)mBuffer[(8 * i) + 0] << 56) & 0xff00000000000000;
				W[i] |= ((ulong)mBuffer[(8 * i) + 1] << 48) & 0xff000000000000;
				W[i] |= ((ulong)mBuffer[(8 * i) + 2] << 40) & 0xff0000000000;
				W[i] |= ((ulong)mBuffer[(8 * i) + 3] << 32) & 0xff00000000;
				W[i] |= (ulong)((mBuffer[(8 * i) + 4] << 24) & 0xff000000);
				W[i] |= (ulong)((mBuffer[(8 * i) + 5] << 16) & 0xff0000);
				W[i] |= (ulong)((mBuffer[(8 * i) + 6] << 8) & 0xff00);
				W[i] |= (ulong)((mBuffer[(8 * i) + 7]) & 0xff);
			}

			for (int j = 16; j < 80; j++)
			{
				// Message-schedule mixing for 64-bit words, extending 16 loaded words to 80.
				s0 = ROTR(W[j - 15], 1) ^ ROTR(W[j - 15], 8) ^ (W[j - 15] >> 7);
				s1 = ROTR(W[j - 2], 19) ^ ROTR(W[j - 2], 61) ^ (W[j - 2] >> 6);
				W[j] = W[j - 16] + s0 + W[j - 7] + s1;
			}


			a = HashState[0];
			b = HashState[1];
			c = HashState[2];
			d = HashState[3];
			e = HashState[4];
			f = HashState[5];
			g = HashState[6];
			h = HashState[7];
			// 80 rounds, each consuming one schedule word and one constant.
			for (int j = 0; j < 80; j++)
			{
				s0 = ROTR(a, 28) ^ ROTR(a, 34) ^ ROTR(a, 39);
				Maj = (a & b) ^ (a & c) ^ (b & c);

				T2 = s0 + Maj;

				s1 = ROTR(e, 14) ^ ROTR(e, 18) ^ ROTR(e, 41);
				Ch = (e & f) ^ ((~e) & g);

				T1 = h + s1 + Ch + Sha512Hash.Sha512RoundConstants[j] + W[j];
				h = g;
				g = f;
				f = e;
				e = d + T1;
				d = c;
				c = b;
				b = a;
				a = T1 + T2;
			}

			HashState[0] += a;
			HashState[1] += b;
			HashState[2] += c;
			HashState[3] += d;
			HashState[4] += e;
			HashState[5] += f;
			HashState[6] += g;
			HashState[7] += h;

			// Empty block
			mByteCount = 0;
		}

		// ref: FIPS 180-2 "Secure Hash Standard" (http://www.itl.nist.gov/fipspubs/)
		private void PadMessage()
		{
			// The marker plus 16 length bytes need 17 bytes, so more than 111 buffered bytes needs
			// a second block. With 120 bytes: 0x80 at 120, zeros to 127, compress, then zeros
			// 0-111 and the length.
			if (mByteCount > 111) 
			{
				mBuffer[mByteCount++] = 0x80;
				// fill remaining block with 0
				while (mByteCount < 128) 
				{
					mBuffer[mByteCount++] = 0x00;
				}

				ProcessBlock();

				while (mByteCount < 112) 
				{
					mBuffer[mByteCount++] = 0x00;
				}
			}
			else 
			{
				mBuffer[mByteCount++] = 0x80;
				while (mByteCount < 112) 
				{
					mBuffer[mByteCount++] = 0x00;
				}
			}

			// save length
			mBuffer [112] = (byte)(msgDigestHigh >> 56);
			// Bytes 112-127 hold the 128-bit bit length big-endian, high half first.
			mBuffer [113] = (byte)(msgDigestHigh >> 48);
			mBuffer [114] = (byte)(msgDigestHigh >> 40);
			mBuffer [115] = (byte)(msgDigestHigh >> 32);
			mBuffer [116] = (byte)(msgDigestHigh >> 24); 
			mBuffer [117] = (byte)(msgDigestHigh >> 16);
			mBuffer [118] = (byte)(msgDigestHigh >> 8); 
			mBuffer [119] = (byte)msgDigestHigh;
			mBuffer [120] = (byte)(msgDigestLow >> 56);
			mBuffer [121] = (byte)(msgDigestLow >> 48);
			mBuffer [122] = (byte)(msgDigestLow >> 40);
			mBuffer [123] = (byte)(msgDigestLow >> 32);
			mBuffer [124] = (byte)(msgDigestLow >> 24); 
			mBuffer [125] = (byte)(msgDigestLow >> 16);
			mBuffer [126] = (byte)(msgDigestLow >> 8); 
			mBuffer [127] = (byte)msgDigestLow;

			ProcessBlock();
		}

		/// <summary>
		/// Indexed by round number j in ProcessBlock. There are 80 entries, one per round.
		/// </summary>
		public static ulong[] Sha512RoundConstants = new ulong[80] {
			0x428a2f98d728ae22, 0x7137449123ef65cd, 0xb5c0fbcfec4d3b2f, 0xe9b5dba58189dbbc,
			0x3956c25bf348b538, 0x59f111f1b605d019, 0x923f82a4af194f9b, 0xab1c5ed5da6d8118,
			0xd807aa98a3030242, 0x12835b0145706fbe, 0x243185be4ee4b28c, 0x550c7dc3d5ffb4e2,
			0x72be5d74f27b896f, 0x80deb1fe3b1696b1, 0x9bdc06a725c71235, 0xc19bf174cf692694,
			0xe49b69c19ef14ad2, 0xefbe4786384f25e3, 0x0fc19dc68b8cd5b5, 0x240ca1cc77ac9c65,
			0x2de92c6f592b0275, 0x4a7484aa6ea6e483, 0x5cb0a9dcbd41fbd4, 0x76f988da831153b5,
			0x983e5152ee66dfab, 0xa831c66d2db43210, 0xb00327c898fb213f, 0xbf597fc7beef0ee4,
			0xc6e00bf33da88fc2, 0xd5a79147930aa725, 0x06ca6351e003826f, 0x142929670a0e6e70,
			0x27b70a8546d22ffc, 0x2e1b21385c26c926, 0x4d2c6dfc5ac42aed, 0x53380d139d95b3df,
			0x650a73548baf63de, 0x766a0abb3c77b2a8, 0x81c2c92e47edaee6, 0x92722c851482353b,
			0xa2bfe8a14cf10364, 0xa81a664bbc423001, 0xc24b8b70d0f89791, 0xc76c51a30654be30,
			0xd192e819d6ef5218, 0xd69906245565a910, 0xf40e35855771202a, 0x106aa07032bbd1b8,
			0x19a4c116b8d2d0c8, 0x1e376c085141ab53, 0x2748774cdf8eeb99, 0x34b0bcb5e19b48a8,
			0x391c0cb3c5c95a63, 0x4ed8aa4ae3418acb, 0x5b9cca4f7763e373, 0x682e6ff3d6b2b8a3,
			0x748f82ee5defb2fc, 0x78a5636f43172f60, 0x84c87814a1f0ab72, 0x8cc702081a6439ec,
			0x90befffa23631e28, 0xa4506cebde82bde9, 0xbef9a3f7b2c67915, 0xc67178f2e372532b,
			0xca273eceea26619c, 0xd186b8c721c0c207, 0xeada7dd6cde0eb1e, 0xf57d4f7fee6ed178,
            0x06f067aa72176fba, 0x0a637dc5a2c898a6, 0x113f9804bef90dae, 0x1b710b35131c471b,
            0x28db77f523047d84, 0x32caab7b40c72493, 0x3c9ebe0a15c9bebc, 0x431d67c49c100d4c,
			0x4cc5d4becb3e42b6, 0x597f299cfc657e2a, 0x5fcb6fab3ad6faec, 0x6c44198c4a475817};
	}

	#region SHA3 classes

	// ref SHA-3 Standard Permutation-Based Hash and Extendible-Output Functions (http://csrc.nist.gov/publications/drafts/fips202/fips_202_draft.pdf)

	// This additional laywer handles the fixed modifications between the 4 SHA-3 algorithms that exist in the standard
	internal sealed class Sha3256Hash : KeccakBase
	{
		/// <summary>
		/// The rate follows the SHA-3 rule of 200 minus twice the output bytes: 200-2*32=136.
		/// Initialize runs again after the base constructor, reallocating the state.
		/// </summary>
		public Sha3256Hash()
		{
			HashSizeValue = 256;
			BlockSize = 136;
			Initialize();
		}

		/// <summary>
		/// Creates a Sha3256Hash, and CopyStateTo copies the state, pending bytes, rate and output
		/// size.
		/// </summary>
		public override object Clone()
		{
			Sha3256Hash sha3 = new Sha3256Hash();
			CopyStateTo(sha3);
			return sha3;
		}
	}

	// This additional laywer handles the fixed modifications between the 4 SHA-3 algorithms that exist in the standard
	internal sealed class Sha3224Hash : KeccakBase
	{
		/// <summary>
		/// Rate 200-2*28=144 bytes for a 28-byte output.
		/// </summary>
		public Sha3224Hash()
		{
			HashSizeValue = 224;
			BlockSize = 144;
			Initialize();
		}

		public override object Clone()
		{
			Sha3224Hash sha3 = new Sha3224Hash();
			CopyStateTo(sha3);
			return sha3;
		}
	}

	// This additional laywer handles the fixed modifications between the 4 SHA-3 algorithms that exist in the standard
	internal sealed class Sha3384Hash : KeccakBase
	{
		/// <summary>
		/// Rate 200-2*48=104 bytes for a 48-byte output.
		/// </summary>
		public Sha3384Hash()
		{
			HashSizeValue = 384;
			BlockSize = 104;
			Initialize();
		}

		public override object Clone()
		{
			Sha3384Hash sha3 = new Sha3384Hash();
			CopyStateTo(sha3);
			return sha3;
		}
	}

	/// <summary>
	/// Keccak sponge over a 5x5 array of 64-bit lanes. HashCore absorbs whole rate-sized blocks and
	/// keeps any partial block in Pending; HashFinal pads that tail, absorbs it and reads the
	/// output from the first lanes. By default it is configured for a 64-byte output with a 72-byte
	/// rate.
	/// </summary>
	internal class KeccakBase : HashAlgorithm
    {
		/// <summary>
		/// Rate in bytes. It must be a multiple of 8 and no more than 168, the size of Pending.
		/// </summary>
		protected int BlockSize;
		/// <summary>
		/// Selects the domain byte that PadMessage writes: 0x01 when true, 0x06 when false.
		/// </summary>
		protected bool ShakeMode;

		// states size for keccack is 25 unsigned 64 bit ints
		//  This turns out to be an 5x5 array of ulongs
		protected new ulong[][] State = null;
		/// <summary>
		/// Bytes of an incomplete block carried between HashCore calls. PendingLength stays below
		/// BlockSize.
		/// </summary>
		protected byte[] Pending = null;
		protected int PendingLength = 0;

  		public KeccakBase()
        {
			HashSizeValue = 512;
			BlockSize = 72;
			ShakeMode = false;

			Initialize();
		}

		/// <summary>
		/// Affects only KeccakBase.PadMessage, so it must be set before HashFinal. ShakeHash uses
		/// its own padding and ignores it.
		/// </summary>
		public void SetShakeMode(bool k)
        {
			ShakeMode = k;
		}

		protected void CopyStateTo(KeccakBase tc)
        {
			for( int i=0; i < 5; ++i )
            {
                for( int j=0; j < 5; ++j )
                {
                    tc.State[i][j] = State[i][j];
                }
            }
			// The target's Pending must be at least as long as this one; both come from Initialize
			// at 168 bytes.
			System.Array.Copy(Pending, 0, tc.Pending, 0, Pending.Length);
			// Rate, output size and mode are copied too, so a plain KeccakBase clone keeps the
			// variant's parameters.
			tc.PendingLength = this.PendingLength;
			tc.BlockSize = this.BlockSize;
			tc.HashSizeValue = this.HashSizeValue;
			tc.ShakeMode = this.ShakeMode;
        }

        /// <summary>
        /// Returns a KeccakBase carrying the copied parameters, not the caller's subclass type.
        /// </summary>
        public virtual object Clone()
        {
            KeccakBase sha3 = new KeccakBase();
            CopyStateTo(sha3);
            return sha3;
        }

        /// <summary>
        /// Absorbs the single padded tail block, then reads lanes in order x+5y, each as 8
        /// little-endian bytes, stopping at HashSizeValue/8 bytes. Only the first BlockSize/8 lanes
        /// are read, so the output cannot exceed the rate. SHA3-256, for example, takes lanes 0-3.
        /// </summary>
        protected override byte[] HashFinal()
        {
            byte[] M = PadMessage(Pending, PendingLength);
            AbsorbBlocks(M, BlockSize);
			HashValue = new byte[HashSizeValue / 8];
			int outIndex = 0;
			for( int i=0; i<5;++i)
			{
				for( int j=0; j<5;++j)
				{
					// Lane index x+5y with x=j and y=i, because State is indexed State[x][y].
					if( j+(5*i) < BlockSize /8 )
					{
						// State is backwards!
						ulong lane = State[j][i];
						for( int k=0;(k < 8 && outIndex < HashSizeValue / 8);++k)
						{
							HashValue[outIndex] = (byte)lane;
							++outIndex;
							lane >>= 8;
						}
					}
				}
			}
            return HashValue;
        }

        /// <summary>
        /// Buffers input and absorbs whole blocks. With rate 136, PendingLength 100 and count 200:
        /// 36 bytes complete Pending and are absorbed, 136 more are absorbed from offset+36, and
        /// the last 28 bytes (from offset+172) become the new Pending.
        /// </summary>
        protected override void HashCore(byte[] Msg, int offset, int count)
        {
            if (Msg == null) throw new ArgumentNullException("data");

            // Input that does not complete the block is only appended. With PendingLength 100 and
            // rate 136, a count of 35 is stored, while 36 takes the other branch.
            if (count < BlockSize - PendingLength)
            { // the block exists here
                System.Array.Copy(Msg, offset, Pending, PendingLength, count);
                PendingLength += count;
            }
            else
            {
                // copy some of the message into the block and process it
                uint rem = 0;
                // rem is the number of input bytes used to complete Pending. It stays 0 when
                // nothing was pending, so input starts at offset.
                if (PendingLength > 0)
                {
                    rem = (uint)(BlockSize - PendingLength);
                    System.Array.Copy(Msg, offset, Pending, PendingLength, rem);
                    AbsorbBlocks(Pending, BlockSize);
                }

                // copy the rest of the message and process it in blocks
                if (count - rem >= BlockSize)
                {
                    // allocate a new array that is a multiple of the block size
                    byte[] arr = new byte[count - rem - (count - rem) % BlockSize];
                    // arr holds only whole blocks, because its length rounds count-rem down to a
                    // multiple of BlockSize.
                    System.Array.Copy(Msg, offset + rem, arr, 0, arr.Length);
                    AbsorbBlocks(arr, arr.Length);
                }

                // leave the rest of the bytes in the block for later
                PendingLength = (int)((count - rem) % BlockSize); // this works because rate ranges from 72 to 168
                // The leftover tail is copied from the end of the input to the start of Pending.
                if (PendingLength > 0)
                    System.Array.Copy(Msg, offset + count - PendingLength, Pending, 0, PendingLength);
            }
        }

        /// <summary>
        /// Allocates fresh state and pending arrays, so any earlier absorption is discarded.
        /// </summary>
        public override void Initialize()
        {
            PendingLength = 0;
            State = new ulong[5][];
            for (int i = 0; i < State.Length; i++)
            {
                State[i] = new ulong[5];
            }
            // Sized for the largest rate that HashCore buffers through Pending, which is 168
            // bytes.
            Pending = new byte[168]; //maximum size
        }

        /// <summary>
        /// PendingLength is always below BlockSize, so l equals BlockSize and the result is one
        /// block. With rate 136 and count 10: l=136, padded[10]=0x06 and padded[135]=0x80.
        /// </summary>
        private byte[] PadMessage(byte[] M, int count)
        {
            // The last two bits of the message corresponds to the SHA-3 separation bits: 01.
            // These last two bits are appended to the message and are followed by the bits 10*,
            // resulting into messge10*1
            int l = count + BlockSize - (count % BlockSize);
            byte[] padded = new byte[l];
            System.Array.Copy(M, 0, padded, 0, count);

            // Add bit 1	
            if (((count % BlockSize) == BlockSize - 1))
            {
                // When only one byte of room remains, the domain bits and the final 0x80 bit share
                // it: 0x06|0x80=0x86, or 0x01|0x80=0x81.
                padded[count] = ShakeMode ? (byte)0x81 : (byte)0x86;
            }
            else
            {
                if (ShakeMode == true)
                {
                    padded[count] = 1; //for keccak
                }
                else
                {
                    padded[count] = 6;  //for SHA-3
                }
                padded[padded.Length - 1] = 0x80;
            }
            return padded;
        }

        /// <summary>
        /// XORs each rate-sized block into the state lane by lane and permutes after each block. A
        /// count that is not a multiple of BlockSize throws.
        /// </summary>
        protected void AbsorbBlocks(byte[] M, int count)
        {
			if( (count%BlockSize) != 0)
			{
                throw new CryptoException("The message size must be an integral multiple of the block size.");
			}
			// Only the first BlockSize/8 lanes take input. For rate 136 that is 17 lanes: rows y=0
			// to 2 fully, then x=0 and 1 of row 3.
			int lanesPerBlock = BlockSize / 8;
			int blockCount = count / BlockSize;

            for (int i=0; i<blockCount;++i)
				{
					for( int y=0; y < 5; ++y)
						{
							for( int x=0; x < 5; ++x)
								{
									if( x+(5*y) < lanesPerBlock )
									{
										// Lane index within the whole input. With 17 lanes per
										// block, block i=1, x=1, y=3 reads lane 1+17+15=33 at byte
										// 264.
										int laneIndex = (x + i * lanesPerBlock + (5 * y));
										ulong lane = ReadUInt64(M, laneIndex * 8);
										State[x][y] ^= lane;              
									}
								}
						}
						// Permutation after every absorbed block, including the final padded one.
						Permute(State);
                }
			}

		// Converts 8 bytes from position start to a ulong
		private static ulong ReadUInt64(byte[] bytes, int start)
		{
			// Little-endian: bytes[start] becomes the least significant byte of the lane.
			ulong value = (((ulong) (bytes[start+7] & 0xff)) << 56) | 
				(((ulong) (bytes[start+6] & 0xff)) << 48) |
				(((ulong) (bytes[start+5] & 0xff)) << 40) |
				(((ulong) (bytes[start+4] & 0xff)) << 32) |
				(((ulong) (bytes[start+3] & 0xff)) << 24) |
				(((ulong) (bytes[start+2] & 0xff)) << 16) |
				(((ulong) (bytes[start+1] & 0xff)) << 8) |
				(((ulong) (bytes[start+0] & 0xff)));
        	return value;
		}

		/// <summary>
		/// Applies 24 rounds, each with its own round constant.
		/// </summary>
		private static void Permute(ulong[][] state)
        {
            for (int i = 0; i < 24; ++i)
            {
                Round(state, KeccakBase.KeccakRoundConstants[i]);
            }
        }

        /// <summary>
        /// One Keccak round: theta column mixing, then rho rotation combined with pi lane
        /// relocation, then chi, then iota on lane [0][0].
        /// </summary>
        private static void Round(ulong[][] state, ulong roundConstant)
        {
            ulong[] parity = new ulong[5];
            ulong[] theta = new ulong[5];
            ulong[][] rotated = new ulong[5][];
            for (int k = 0; k < 5; ++k)
            {
                rotated[k] = new ulong[5];
            }
            // construct the parity array
            for (int i = 0; i < 5; ++i)
            {
                // Parity of column x over all five rows.
                parity[i] = state[i][0] ^ state[i][1] ^ state[i][2] ^ state[i][3] ^ state[i][4];
            }

            // xor parity with neighbors
            for (int i = 0; i < 5; ++i)
            {
                // Each column is mixed with the parity of its left neighbour and the 1-bit rotated
                // parity of its right neighbour.
                theta[i] = parity[(i + 4) % 5] ^ ((parity[(i + 1) % 5] << 1) | (parity[(i + 1) % 5] >> 63));
            }

            // xor parity with array
            for (int i = 0; i < 5; ++i)
            {
                for (int j = 0; j < 5; ++j)
                {
                    state[i][j] = state[i][j] ^ theta[i];
                }
            }

            // routine 2
            for (int i = 0; i < 5; ++i)
            {
                for (int j = 0; j < 5; ++j)
                {
                    // Moves lane (x,y) to (y,2x+3y mod 5) and rotates it. For offset 0 the right
                    // shift of 64 is masked to 0 in C#, so the lane is unchanged.
                    rotated[j][KeccakBase.Mod(2 * i + 3 * j, 5)] = ((state[i][j] << (int)KeccakBase.RotationOffsets[i][j]) | (state[i][j] >> (int)(64 - KeccakBase.RotationOffsets[i][j])));
                }
            }

            // xor everything up
            for (int i = 0; i < 5; ++i)
            {
                for (int j = 0; j < 5; ++j)
                {
                    // Chi: each lane is XORed with the AND of the inverted next lane and the lane
                    // after it along x.
                    state[i][j] = rotated[i][j] ^ (~rotated[KeccakBase.Mod(i + 1, 5)][j] & rotated[KeccakBase.Mod(i + 2, 5)][j]);
                }
            }

            // iota
            state[0][0] = state[0][0] ^ roundConstant;
        }

		// the % operator in Math is different for negative numbers, so we need this function
        private static int Mod(int value, int modulus)
        {
            // A negative modulus is handled by negating both arguments.
            if (modulus < 0)
            {
                return Mod(-value, -modulus);
            }
            else
            {
                // A negative remainder is moved into range. Mod(-3,5): -3%5 is -3, plus 5 gives 2.
                int result = value % modulus;
                if (result < 0)
                {
                    result += modulus;
                }
                return result;
            }
        }

		// keccak round constants
		public static ulong[] KeccakRoundConstants = new ulong[24] {
			1, 0x8082, 0x800000000000808a, 0x8000000080008000, 0x808b, 0x80000001, 0x8000000080008081, 0x8000000000008009,
			0x8a, 0x88, 0x80008009, 0x8000000a, 0x8000808b, 0x800000000000008b, 0x8000000000008089, 0x8000000000008003, 0x8000000000008002, 0x8000000000000080,
			0x800a, 0x800000008000000a, 0x8000000080008081, 0x8000000000008080, 0x80000001, 0x8000000080008008
			};

		// Rotation offsets defined by the standard
		public static ulong[][] RotationOffsets = new ulong[5][] {
			new ulong[5] {0, 36, 3, 41, 18},
			new ulong[5] {1,44,10,45,2},
			new ulong[5] {62, 6, 43, 15, 61},
			new ulong[5] {28, 55, 25, 21, 56},
			new ulong[5] {27, 20, 39, 8, 14}
		};
    }

    #endregion

	/// <summary>
	/// The rate of 168 bytes is the largest that Pending is sized for, so up to 167 bytes can
	/// stay pending between calls.
	/// </summary>
	internal sealed class Shake128Hash : ShakeHash
    {
		/// <summary>
		/// Overrides the ShakeHash defaults with a 32-byte output and a 168-byte rate, the largest
		/// rate that Pending can hold.
		/// </summary>
		public Shake128Hash()
		{
			HashSizeValue = 256;
			BlockSize = 168;
			SecurityBits = 128;
		}
    }

	/// <summary>
	/// Extendable-output sponge: the output length comes from HashSizeValue, and HashFinal squeezes
	/// as many rate-sized blocks as needed to fill it.
	/// </summary>
	internal class ShakeHash : KeccakBase
	{
		protected int SecurityBits = 256;

		/// <summary>
		/// Default output is 64 bytes with a 136-byte rate. The KeccakBase constructor has already
		/// allocated the state and Pending.
		/// </summary>
		public ShakeHash()
		{
			HashSizeValue = 512;
			BlockSize = 136;
		}

        /// <summary>
        /// Takes a length in bits, which HashFinal divides by 8 with truncation, so 100 gives a
        /// 12-byte output. Call it before HashFinal.
        /// </summary>
        public void SetOutputLength(int HSV)
        {
            HashSizeValue = HSV;
        }

        /// <summary>
        /// Squeezes output: each pass reads up to BlockSize/8 lanes. With rate 168 and 256 output
        /// bytes, the first pass gives 168 bytes and the second gives 88.
        /// </summary>
        protected override byte[] HashFinal()
        {
            //  Add bit 1	
            byte[] M = PadShakeMessage(Pending, PendingLength);
            HashValue = new byte[HashSizeValue / 8];
            int outIndex = 0;
            while (outIndex < HashSizeValue / 8)
            {
                // The first pass absorbs the padded tail. Later passes absorb an all-zero block,
                // which leaves the state unchanged before the permutation, so each pass only
                // permutes.
                AbsorbBlocks(M, BlockSize);
                for (int i = 0; i < 5; ++i)
                {
                    for (int j = 0; j < 5; ++j)
                    {
                        if (j + (5 * i) < BlockSize / 8)
                        {
                            // State is backwards!
                            ulong lane = State[j][i];
                            for (int k = 0; (k < 8 && outIndex < HashSizeValue / 8); ++k)
                            {
                                HashValue[outIndex] = (byte)lane;
                                ++outIndex;
                                lane >>= 8;
                            }
                        }
                    }
                }
                // Replaces M with an all-zero block so later passes only permute the state.
                M = new byte[BlockSize];
            }
            return HashValue;
        }

        /// <summary>
        /// Writes 0x1f after the data and XORs 0x80 into the last byte of the single block. With
        /// the XOR, a tail of BlockSize-1 bytes yields the combined byte 0x9f.
        /// </summary>
        private byte[] PadShakeMessage(byte[] M, int count)
        {
            // The last two bits of the message corresponds to the SHA-3 separation bits: 1111.
            // These last two bits are appended to the message and are followed by the bits 10*,
            // resulting into messge1111 10*1
            int l = count + BlockSize - (count % BlockSize);
            byte[] padded = new byte[l];
            System.Array.Copy(M, 0, padded, 0, count);

            // Add bit 1
            padded[count] = 0x1f;
            padded[BlockSize - 1] ^= 0x80;
            return padded;
        }
    }

    /// <summary>
    /// Same parameters as the ShakeHash defaults: a 64-byte output and a 136-byte rate.
    /// </summary>
    internal sealed class Shake256Hash : ShakeHash
    {
		public Shake256Hash()
		{
			HashSizeValue = 512;
			BlockSize = 136;
			SecurityBits = 256;
		}
    }
}
