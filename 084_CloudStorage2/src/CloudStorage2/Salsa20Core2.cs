/*
 * Generates a Salsa20 or XSalsa20 key stream and XORs it in place into caller buffers. Initialize
 * fills the 16-word state from the key, nonce and a 64-bit block counter, and derives an XSalsa20
 * subkey first when variantType is 1. Each later Encrypt call continues the same stream: position
 * records where in the current 64-byte block the previous call stopped, and keyStream keeps that
 * block's bytes.
 */
using System;
using System.Security.Cryptography;

namespace CloudStorage2
{
	internal sealed class Salsa20Core2
	{
		private uint[] state = new uint[16];
		
		private uint[] workingState = new uint[16];
		
		private byte[] keyStream = new byte[64];
		
		private int position = 0;
		
		private int rounds = 20;
		
		private int variant = 1;
		
		/// <summary>
		/// Constant words placed on the state diagonal: sigma for 32-byte keys and tau for 16-byte
		/// keys.
		/// </summary>
		private static uint[] sigma = new uint[] { 1634760805u, 857760878u, 2036477234u, 1797285236u };
		
		private static uint[] tau = new uint[] { 1634760805u, 824206446u, 2036477238u, 1797285236u };
		
		/// <summary>
		/// The round count and variant are stored only after SetupState succeeds, so a rejected key
		/// or nonce leaves them unchanged.
		/// </summary>
		public void Initialize(byte[] key, byte[] iv, ulong counter, int roundCount, int variantType)
		{
			Salsa20Core2.SetupState(this.state, key, iv, counter, variantType);
			this.variant = variantType;
			this.rounds = roundCount;
		}
		
		/// <summary>
		/// Encryption and decryption are the same XOR. For example, after 70 bytes two blocks have
		/// been made and position is 6, so the next call starts at byte 6 of the second block.
		/// </summary>
		public void Encrypt(byte[] data)
		{
			Salsa20Core2.XorKeyStream(data, this.state, this.workingState, this.keyStream, this.position, this.rounds);
			this.position += data.Length;
			this.position &= 63;
		}
		
		public void TransformBytes(byte[] data)
		{
			this.Encrypt(data);
		}
		
		private static void ComputeBlock(int roundCount, uint[] input, uint[] x, byte[] output)
		{
			Array.Copy(input, 0, x, 0, 16);
			// Each pass is a column round followed by a row round, so roundCount counts single
			// rounds; an odd count such as 7 still runs 4 passes.
			for (int num = roundCount; num > 0; num -= 2)
			{
				x[4] ^= Salsa20Core2.RotateLeft(x[0] + x[12], 7);
				x[8] ^= Salsa20Core2.RotateLeft(x[4] + x[0], 9);
				x[12] ^= Salsa20Core2.RotateLeft(x[8] + x[4], 13);
				x[0] ^= Salsa20Core2.RotateLeft(x[12] + x[8], 18);
				x[9] ^= Salsa20Core2.RotateLeft(x[5] + x[1], 7);
				x[13] ^= Salsa20Core2.RotateLeft(x[9] + x[5], 9);
				x[1] ^= Salsa20Core2.RotateLeft(x[13] + x[9], 13);
				x[5] ^= Salsa20Core2.RotateLeft(x[1] + x[13], 18);
				x[14] ^= Salsa20Core2.RotateLeft(x[10] + x[6], 7);
				x[2] ^= Salsa20Core2.RotateLeft(x[14] + x[10], 9);
				x[6] ^= Salsa20Core2.RotateLeft(x[2] + x[14], 13);
				x[10] ^= Salsa20Core2.RotateLeft(x[6] + x[2], 18);
				x[3] ^= Salsa20Core2.RotateLeft(x[15] + x[11], 7);
				x[7] ^= Salsa20Core2.RotateLeft(x[3] + x[15], 9);
				x[11] ^= Salsa20Core2.RotateLeft(x[7] + x[3], 13);
				x[15] ^= Salsa20Core2.RotateLeft(x[11] + x[7], 18);
				x[1] ^= Salsa20Core2.RotateLeft(x[0] + x[3], 7);
				x[2] ^= Salsa20Core2.RotateLeft(x[1] + x[0], 9);
				x[3] ^= Salsa20Core2.RotateLeft(x[2] + x[1], 13);
				x[0] ^= Salsa20Core2.RotateLeft(x[3] + x[2], 18);
				x[6] ^= Salsa20Core2.RotateLeft(x[5] + x[4], 7);
				x[7] ^= Salsa20Core2.RotateLeft(x[6] + x[5], 9);
				x[4] ^= Salsa20Core2.RotateLeft(x[7] + x[6], 13);
				x[5] ^= Salsa20Core2.RotateLeft(x[4] + x[7], 18);
				x[11] ^= Salsa20Core2.RotateLeft(x[10] + x[9], 7);
				x[8] ^= Salsa20Core2.RotateLeft(x[11] + x[10], 9);
				x[9] ^= Salsa20Core2.RotateLeft(x[8] + x[11], 13);
				x[10] ^= Salsa20Core2.RotateLeft(x[9] + x[8], 18);
				x[12] ^= Salsa20Core2.RotateLeft(x[15] + x[14], 7);
				x[13] ^= Salsa20Core2.RotateLeft(x[12] + x[15], 9);
				x[14] ^= Salsa20Core2.RotateLeft(x[13] + x[12], 13);
				x[15] ^= Salsa20Core2.RotateLeft(x[14] + x[13], 18);
			}
			// Adds the input words back onto the round output, then writes each word little-endian
			// into the 64-byte output.
			for (int i = 0; i < 16; i++)
			{
				x[i] += input[i];
				Salsa20Core2.WriteUInt32(x[i], output, i * 4);
			}
		}
		
		private static void SetupState(uint[] target, byte[] key, byte[] iv, ulong counter, int variantType)
		{
			// variantType 1 selects XSalsa20, which needs a 32-byte key and a 24-byte nonce. Any
			// other value selects Salsa20, which takes a 16- or 32-byte key and an 8-byte nonce.
			// All checks run before any state word is written.
			bool isXSalsa20 = variantType == 1;
			if (!isXSalsa20 && key.Length != 32 && key.Length != 16)
			{
				throw new CryptographicException("salsa20 requires a 128 or 256 bit key");
			}
			if (isXSalsa20 && key.Length != 32)
			{
				throw new CryptographicException("xsalsa20 requires a 256 bit key");
			}
			if (!isXSalsa20 && iv.Length != 8)
			{
				throw new CryptographicException("salsa20 requires exactly 64 bit iv");
			}
			if (isXSalsa20 && iv.Length != 24)
			{
				throw new CryptographicException("xsalsa20 requires exactly 192 bit iv");
			}
			bool isShortKey = key.Length == 16;
			for (int i = 0; i < 4; i++)
			{
				target[i * 5] = (isShortKey ? Salsa20Core2.tau[i] : Salsa20Core2.sigma[i]);
			}
			target[1] = Salsa20Core2.ReadUInt32(key, 0);
			target[2] = Salsa20Core2.ReadUInt32(key, 4);
			target[3] = Salsa20Core2.ReadUInt32(key, 8);
			target[4] = Salsa20Core2.ReadUInt32(key, 12);
			// A 16-byte key is used twice, filling both key halves of the state.
			target[11] = Salsa20Core2.ReadUInt32(key, (!isShortKey) ? 16 : 0);
			target[12] = Salsa20Core2.ReadUInt32(key, (!isShortKey) ? 20 : 4);
			target[13] = Salsa20Core2.ReadUInt32(key, (!isShortKey) ? 24 : 8);
			target[14] = Salsa20Core2.ReadUInt32(key, (!isShortKey) ? 28 : 12);
			target[6] = Salsa20Core2.ReadUInt32(iv, 0);
			target[7] = Salsa20Core2.ReadUInt32(iv, 4);
			target[8] = (uint)counter;
			target[9] = (uint)(counter >> 32);
			if (!isXSalsa20)
			{
				return;
			}
			// XSalsa20 first runs HSalsa20: the first 16 nonce bytes fill words 6-9, and a
			// 20-round core is computed over the key and that nonce part.
			target[8] = Salsa20Core2.ReadUInt32(iv, 8);
			target[9] = Salsa20Core2.ReadUInt32(iv, 12);
			uint[] array = new uint[16];
			Salsa20Core2.ComputeBlock(20, target, array, new byte[64]);
			// ComputeBlock added the input words back, so subtracting them recovers the raw round
			// output. Words 0, 5, 10, 15, 6, 7, 8 and 9 become the 32-byte subkey, and the last 8
			// nonce bytes plus the counter complete the state.
			target[1] = array[0] - target[0];
			target[2] = array[5] - target[5];
			target[3] = array[10] - target[10];
			target[4] = array[15] - target[15];
			target[11] = array[6] - target[6];
			target[12] = array[7] - target[7];
			target[13] = array[8] - target[8];
			target[14] = array[9] - target[9];
			target[6] = Salsa20Core2.ReadUInt32(iv, 16);
			target[7] = Salsa20Core2.ReadUInt32(iv, 20);
			target[8] = (uint)counter;
			target[9] = (uint)(counter >> 32);
		}
		
		/// <summary>
		/// A new block is made whenever the stream reaches a 64-byte boundary, and the counter then
		/// advances. Bytes before that boundary reuse the block that the previous call left in
		/// output.
		/// </summary>
		internal static void XorKeyStream(byte[] data, uint[] input, uint[] x, byte[] output, int startPosition, int roundCount)
		{
			for (int i = 0; i < data.Length; i++)
			{
				int num = (i + startPosition) % 64;
				if (num == 0)
				{
					Salsa20Core2.ComputeBlock(roundCount, input, x, output);
					Salsa20Core2.IncrementCounter(input);
				}
				data[i] = (byte)(output[num] ^ data[i]);
			}
		}
		
		private static uint ReadUInt32(byte[] data, int offset)
		{
			return ((uint)data[offset] & 255u) | (((uint)data[offset + 1] << 8) & 65280u) | (((uint)data[offset + 2] << 16) & 16711680u) | (((uint)data[offset + 3] << 24) & 4278190080u);
		}
		
		private static void WriteUInt32(uint value, byte[] output, int offset)
		{
			output[offset++] = (byte)value;
			output[offset++] = (byte)(value >> 8);
			output[offset++] = (byte)(value >> 16);
			output[offset] = (byte)(value >> 24);
		}
		
		private static uint RotateLeft(uint value, int count)
		{
			// C# masks uint shift counts to their low five bits, so -count acts as 32 - count; for
			// example, -7 becomes 25.
			return (value << count) | (value >> -count);
		}
		
		/// <summary>
		/// Words 8 and 9 form a 64-bit counter, and the high word increases when the low word wraps
		/// to zero.
		/// </summary>
		private static void IncrementCounter(uint[] input)
		{
			if (++input[8] == 0u)
			{
				input[9] += 1u;
			}
		}
	}
}
