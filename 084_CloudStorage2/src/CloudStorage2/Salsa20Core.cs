/*
 * Produces a Salsa20 or XSalsa20 keystream and XORs it into caller buffers in place. SetupCipher
 * fills a 16-word state once from key, nonce and counter. Crypt then runs XorKeystream, which
 * calls GenerateBlock at each 64-byte boundary to make a fresh keystream block from that state,
 * then advances the block counter. The byte offset within the current block is carried between
 * calls, so one message split over several Crypt calls uses the keystream as one continuous
 * stream.
 */
using System.Security.Cryptography;

namespace CloudStorage2
{
	/// <summary>
	/// Implementation of the https://en.wikipedia.org/wiki/Salsa20 stream cipher.
	/// This includes both the salsa20 and xsalsa20 variants.
	/// </summary>
	internal sealed class Salsa20Core
	{
		/// <summary>
		/// Core input words: constants at 0, 5, 10 and 15, key at 1 to 4 and 11 to 14, nonce at 6
		/// and 7, and the 64-bit block counter at 8 (low) and 9 (high).
		/// </summary>
		private uint[] state = new uint[16];
		private uint[] workState = new uint[16];
		/// <summary>
		/// Current 64-byte keystream block; bytes from position onward are still unused and are
		/// consumed by the next Crypt call before a new block is made.
		/// </summary>
		private byte[] keystream = new byte[64];
		private int position = 0;
		private int rounds = 20;
		private int algorithm = 1;

		/// <summary>
		/// Constant words for 32-byte keys; tau replaces them when the key is 16 bytes.
		/// </summary>
		private static uint[] sigma = new uint[4] { 0x61707865, 0x3320646e, 0x79622d32, 0x6b206574};
		private static uint[] tau = new uint[4] { 0x61707865, 0x3120646e, 0x79622d36, 0x6b206574};
		/// <summary>
		/// Initiate the salsa context.
		/// </summary>
		/// <param name="key">Key to be used.</param>
		/// <param name="nonce">IV.</param>
		/// <param name="counter">Initial counter.</param>
		/// <param name="rounds">Number of salsa rounds to be performed, generally 20.</param>
		/// <param name="algo">1 for xsalsa20, otherwise salsa20.</param>
		public void SetupCipher(byte[] key, byte[] nonce, ulong counter, int rounds, int algo)
		{
		    InitState(this.state, key, nonce, counter, algo);
			this.algorithm = algo;
			this.rounds = rounds;
		}
		
		/// <summary>
		/// Encrypt/Decrypt data in place.
		/// </summary>
		/// <param name="input">Data buffer, overwritten with the result.</param>
		public void Crypt(byte[] input)
		{
			//process an entire input, maintaining chunk state
			XorKeystream(input, this.state, this.workState, this.keystream, this.position, this.rounds);
		    // Example: a first 10-byte call makes block 0 and uses its bytes 0 to 9, leaving
		    // position 10. A following 60-byte call uses bytes 10 to 63, makes block 1 at its 55th
		    // byte and uses bytes 0 to 5, leaving position 6.
		    this.position += input.Length;
		    this.position %= 64;
		}
		
		/// <summary>
		/// An alias to Crypt. Encrypt/Decrypt bytes.
		/// </summary>
		/// <param name="input">Input to be transformed.</param>
		public void Process(byte[] input)
		{
			this.Crypt(input);
		}
		
		private static void GenerateBlock(int u, uint[] input, uint[] output, byte[] x)
		{
			int i;
			// copy input to output
		    for (i = 0; i < 16; ++i) output[i] = input[i];
		    // Each pass does a column round then a row round, so u drops by two. An odd count such
		    // as 7 still runs four passes, which is eight rounds.
		    while (u > 0) {
		        output[4] ^= RotateLeft( output[0]+output[12], 7);
		        output[8] ^= RotateLeft( output[4]+output[0], 9);
		        output[12] ^= RotateLeft( output[8]+output[4],13);
		        output[0] ^= RotateLeft( output[12]+output[8],18);
		        output[9] ^= RotateLeft( output[5]+output[1], 7);
		        output[13] ^= RotateLeft( output[9]+output[5], 9);
		        output[1] ^= RotateLeft( output[13]+output[9],13);
		        output[5] ^= RotateLeft( output[1]+output[13],18);
		        output[14] ^= RotateLeft( output[10]+output[6], 7);
		        output[2] ^= RotateLeft( output[14]+output[10], 9);
		        output[6] ^= RotateLeft( output[2]+output[14],13);
		        output[10] ^= RotateLeft( output[6]+output[2],18);
		        output[3] ^= RotateLeft( output[15]+output[11], 7);
		        output[7] ^= RotateLeft( output[3]+output[15], 9);
		        output[11] ^= RotateLeft( output[7]+output[3],13);
		        output[15] ^= RotateLeft( output[11]+output[7],18);
		        output[1] ^= RotateLeft( output[0]+output[3], 7);
		        output[2] ^= RotateLeft( output[1]+output[0], 9);
		        output[3] ^= RotateLeft( output[2]+output[1],13);
		        output[0] ^= RotateLeft( output[3]+output[2],18);
		        output[6] ^= RotateLeft( output[5]+output[4], 7);
		        output[7] ^= RotateLeft( output[6]+output[5], 9);
		        output[4] ^= RotateLeft( output[7]+output[6],13);
		        output[5] ^= RotateLeft( output[4]+output[7],18);
		        output[11] ^= RotateLeft( output[10]+output[9], 7);
		        output[8] ^= RotateLeft( output[11]+output[10], 9);
		        output[9] ^= RotateLeft( output[8]+output[11],13);
		        output[10] ^= RotateLeft( output[9]+output[8],18);
		        output[12] ^= RotateLeft( output[15]+output[14], 7);
		        output[13] ^= RotateLeft( output[12]+output[15], 9);
		        output[14] ^= RotateLeft( output[13]+output[12],13);
		        output[15] ^= RotateLeft( output[14]+output[13],18);
		
		        u -= 2;
		    }
		    // Adding the input words back and writing each word little-endian gives the 64
		    // keystream bytes.
		    for (i = 0; i < 16; ++i)
		    {
		        output[i] += input[i];
		        WriteUInt32(output[i], x, (i * 4));
		    }
		}

		/// <summary>
		/// Initiates the context, including input.
		/// </summary>
		private static void InitState(uint[] input, byte[] key, byte[] n, ulong c, int index)
		{
			bool isXSalsa = index == 1;
			if(!isXSalsa && key.Length!=32 && key.Length!=16) {
				throw new CryptographicException("salsa20 requires a 128 or 256 bit key");
			}
			if(isXSalsa && key.Length!=32) {
				throw new CryptographicException("xsalsa20 requires a 256 bit key");
			}
			if(!isXSalsa && n.Length!=8) {
				throw new CryptographicException("salsa20 requires exactly 64 bit iv");
			}
			if(isXSalsa && n.Length!=24) {
				throw new CryptographicException("xsalsa20 requires exactly 192 bit iv");
			}

			// A 16-byte key fills both key halves of the state with the same bytes and selects
			// tau.
			bool isNacl = (key.Length == 16);
		    for (int i = 0; i < 4; i++) {
				input[i*(5)] = isNacl ? tau[i] : sigma[i];
			}
		    input[1] = ReadUInt32(key, 0);
		    input[2] = ReadUInt32(key, 4);
		    input[3] = ReadUInt32(key, 8);
		    input[4] = ReadUInt32(key, 12);
		    input[11] = ReadUInt32(key, isNacl ? 0 : 16);
		    input[12] = ReadUInt32(key, isNacl ? 4 : 20);
		    input[13] = ReadUInt32(key, isNacl ? 8 : 24);
		    input[14] = ReadUInt32(key, isNacl ? 12 : 28);
		    input[6] = ReadUInt32(n, 0);
		    input[7] = ReadUInt32(n, 4);
		    input[8] = (uint) c;
		    input[9] = (uint) (c >> 32);

			if(!isXSalsa)
				return;

		    // For XSalsa20, the core first runs over the key and the first 16 nonce bytes, with
		    // nonce bytes 8 to 15 placed in the counter words.
		    input[8] = ReadUInt32(n, 8);
			input[9] = ReadUInt32(n, 12);
			uint[] subkey = new uint[16];
			GenerateBlock(20, input, subkey, new byte[64]);

		    // Subtracting the input undoes GenerateBlock's feed-forward addition. The raw round
		    // output in words 0, 5, 10, 15 and 6 to 9 becomes the new 256-bit key, and the last 8
		    // nonce bytes plus the counter then complete a normal state.
		    input[1] = subkey[0] - input[0];
		    input[2] = subkey[5] - input[5];
		    input[3] = subkey[10] - input[10];
		    input[4] = subkey[15] - input[15];
		    input[11] = subkey[6] - input[6];
		    input[12] = subkey[7] - input[7];
		    input[13] = subkey[8] - input[8];
		    input[14] = subkey[9] - input[9];

		    input[6] = ReadUInt32(n, 16);
			input[7] = ReadUInt32(n, 20);
			input[8] = (uint) c;
		    input[9] = (uint) (c >> 32);
		}

		internal static void XorKeystream(byte[] input, uint[] x, uint[] output, byte[] c, int counter, int rounds)
		{
			int e;
		    for (int i = 0; i < input.Length; i++) {
				// A block is generated only when the offset hits a 64-byte boundary. When counter
				// is nonzero, the first bytes therefore come from the block left over from the
				// previous call, and each new block uses the counter before it is advanced.
				e = (i + counter)%64;
				if (e == 0) {
					GenerateBlock(rounds, x, output, c);
					IncrementCounter(x);
				}
		        input[i] = (byte) (c[e] ^ input[i]);
			}
		}
		
		private static uint ReadUInt32(byte[] input, int offset)
		{
			return (uint)((((input[offset]) & 0xff)) | ((input[offset+1] << 8) & 0xff00) | ((input[offset+2] << 16) & 0xff0000) | ((input[offset+3] << 24) & 0xff000000));
		}
		
		private static void WriteUInt32(uint u, byte[] output, int offset)
		{
			output[offset++] = (byte) u;
			output[offset++] = (byte) (u >> 8);
			output[offset++] = (byte) (u >> 16);
			output[offset] = (byte) (u >> 24);
		}
		
		private static uint RotateLeft(uint x, int c)
		{
			return (x << c) | (x >> (32 - c));
		}

		private static void IncrementCounter(uint[] input)
		{
			 // When the low word wraps from 0xFFFFFFFF to 0, the carry goes into word 9.
			 if (++input[8] == 0)
		    {
		        input[9] += 1;
		    }
		}
	}
}
