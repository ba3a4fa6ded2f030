/*
 * Computes a Poly1305 one-time authenticator. SetKey loads the clamped r and the pad from a
 * 32-byte key, Update feeds message bytes, and Finish produces the 16-byte tag that GetTag
 * returns. The accumulator h is kept as five 32-bit words and reduced modulo 2^130 - 5 after each
 * 16-byte block. Partial blocks wait in buffer until more data or Finish arrives. Reset clears the
 * key as well as the accumulator, so SetKey must be called again before the object is reused.
 */
using System;

namespace CloudStorage2
{
	internal sealed class Poly1305Mac2
	{
		private uint[] pad = new uint[4];
		
		private uint[] r = new uint[4];
		
		/// <summary>
		/// Five words so that bits above 2^128, up to a little past 2^130, fit between reductions.
		/// </summary>
		private uint[] h = new uint[5];
		
		private int bufferLength = 0;
		
		private byte[] buffer = new byte[16];
		
		private byte[] tag = new byte[0];
		
		public Poly1305Mac2()
		{
			this.ResetState();
		}
		
		public void ResetState()
		{
			this.bufferLength = 0;
			for (int i = 0; i < 16; i++)
			{
				this.buffer[i] = 0;
			}
			for (int i = 0; i < 4; i++)
			{
				this.pad[i] = (this.r[i] = 0u);
			}
			for (int i = 0; i < 5; i++)
			{
				this.h[i] = 0u;
			}
			this.tag = new byte[0];
		}
		
		public void Reset()
		{
			this.ResetState();
		}
		
		/// <summary>
		/// The key needs at least 32 bytes: bytes 0-15 become r and bytes 16-31 become the pad. The
		/// return value is always 0.
		/// </summary>
		public int SetKey(byte[] key)
		{
			this.LoadWords(key, 0, 16, this.r);
			this.LoadWords(key, 16, 16, this.pad);
			this.ClampKey();
			return 0;
		}
		
		public void Update(byte[] data, int offset, int count)
		{
			this.UpdateCore(data, offset, count, this);
		}
		
		public void Finish()
		{
			this.tag = this.FinishCore(this);
		}
		
		public byte[] GetTag()
		{
			return this.tag;
		}
		
		/// <summary>
		/// First tops up a partly filled buffer, then hashes whole blocks straight from data and
		/// buffers the remainder. For example, with 5 bytes buffered and 30 new ones, 11 bytes
		/// complete the buffered block, 16 go through as one block and 3 are buffered. Through
		/// Update, state is always this object.
		/// </summary>
		private void UpdateCore(byte[] data, int offset, int count, Poly1305Mac2 state)
		{
			if (data == null)
			{
				throw new ArgumentNullException("data");
			}
			if (count == 0)
			{
				return;
			}
			if (state.bufferLength > 0)
			{
				int num = 16 - state.bufferLength;
				if (count >= num)
				{
					Array.Copy(data, offset, state.buffer, state.bufferLength, num);
					this.ProcessBlocks(state.buffer, 16, 0, 1u, state);
					offset += num;
					count -= num;
				}
				else
				{
					Array.Copy(data, offset, state.buffer, state.bufferLength, count);
					state.bufferLength += count;
					return;
				}
			}
			int num2 = count % 16;
			count -= num2;
			if (count >= 16)
			{
				this.ProcessBlocks(data, count, offset, 1u, state);
				offset += count;
			}
			if (num2 > 0)
			{
				Array.Copy(data, offset, state.buffer, 0, num2);
			}
			state.bufferLength = num2;
		}
		
		private byte[] FinishCore(Poly1305Mac2 state)
		{
			uint[] array = new uint[5];
			// A trailing partial block gets a 1 byte after its data and zero fill, and is
			// processed with hibit 0 because that 1 byte already marks its end. Full blocks
			// instead get the 2^128 bit through hibit 1.
			if (state.bufferLength > 0)
			{
				state.buffer[state.bufferLength++] = 1;
				for (int i = state.bufferLength; i < 16; i++)
				{
					state.buffer[i] = 0;
				}
				this.ProcessBlocks(state.buffer, 16, 0, 0u, state);
			}
			ulong num2;
			// Computes g = h + 5. If g reaches 2^130 (bit 2 of its top word), h was at least 2^130
			// - 5, and the low 128 bits of g are the reduced value.
			array[0] = (uint)(num2 = (ulong)state.h[0] + (ulong)5);
			array[1] = (uint)(num2 = ((ulong)state.h[1] + (num2 >> 32)));
			array[2] = (uint)(num2 = ((ulong)state.h[2] + (num2 >> 32)));
			array[3] = (uint)(num2 = ((ulong)state.h[3] + (num2 >> 32)));
			array[4] = state.h[4] + (uint)(num2 >> 32);
			// The mask is all ones when that bit is set and zero otherwise, so it selects g or h
			// without a branch.
			uint num3 = 0u - (array[4] >> 2);
			array[0] &= num3;
			array[1] &= num3;
			array[2] &= num3;
			array[3] &= num3;
			num3 = ~num3;
			state.h[0] = ((state.h[0] & num3) | array[0]);
			state.h[1] = ((state.h[1] & num3) | array[1]);
			state.h[2] = ((state.h[2] & num3) | array[2]);
			state.h[3] = ((state.h[3] & num3) | array[3]);
			// Adds the pad with carries across the four words; the carry out of the top word is
			// dropped, which gives the sum modulo 2^128.
			state.h[0] = (uint)(num2 = ((ulong)state.h[0] + (ulong)state.pad[0]));
			state.h[1] = (uint)(num2 = ((ulong)state.h[1] + (num2 >> 32) + (ulong)state.pad[1]));
			state.h[2] = (uint)(num2 = ((ulong)state.h[2] + (num2 >> 32) + (ulong)state.pad[2]));
			state.h[3] = (uint)(num2 = ((ulong)state.h[3] + (num2 >> 32) + (ulong)state.pad[3]));
			state.tag = this.WordsToBytes(state.h);
			return state.tag;
		}
		
		/// <summary>
		/// Writes the four low words little-endian; a fifth word, if any, is not read.
		/// </summary>
		private byte[] WordsToBytes(uint[] words)
		{
			byte[] array = new byte[16];
			uint wordIndex = 0u;
			for (uint byteIndex = 0u; byteIndex < 16u; wordIndex++)
			{
				array[byteIndex++] = (byte)(words[wordIndex] & 255u);
				array[byteIndex++] = (byte)((words[wordIndex] >> 8) & 255u);
				array[byteIndex++] = (byte)((words[wordIndex] >> 16) & 255u);
				array[byteIndex++] = (byte)((words[wordIndex] >> 24) & 255u);
			}
			return array;
		}
		
		/// <summary>
		/// Reads count bytes as little-endian words, so count must be a multiple of 4.
		/// </summary>
		private void LoadWords(byte[] data, int offset, int count, uint[] target)
		{
			count += offset;
			int num = 0;
			for (int i = offset; i < count; )
			{
				target[num] = (uint)(data[i++] & 255) | ((uint)(data[i++] << 8) & 65280u) | ((uint)(data[i++] << 16) & 16711680u) | (((uint)data[i++] << 24) & 4278190080u);
				num++;
			}
		}
		
		/// <summary>
		/// Clears the top four bits of every r word and the low two bits of words 1-3, as Poly1305
		/// requires. Those zero low bits let ProcessBlocks fold products by 5/4 exactly.
		/// </summary>
		private void ClampKey()
		{
			this.r[0] &= 268435455u;
			this.r[1] &= 268435452u;
			this.r[2] &= 268435452u;
			this.r[3] &= 268435452u;
		}
		
		private void ProcessBlocks(byte[] data, int length, int offset, uint hibit, Poly1305Mac2 state)
		{
			// r[i] + (r[i] >> 2) equals 5 * r[i] / 4 exactly because the low two bits are clear.
			// Since 2^130 is congruent to 5, partial products that land at 2^128 and above are
			// folded back into the low words with these values.
			uint num = state.r[1] + (state.r[1] >> 2);
			uint num2 = state.r[2] + (state.r[2] >> 2);
			uint num3 = state.r[3] + (state.r[3] >> 2);
			while (length >= 16)
			{
				uint num4 = (uint)(data[offset++] & 255) | ((uint)(data[offset++] << 8) & 65280u) | ((uint)(data[offset++] << 16) & 16711680u) | (((uint)data[offset++] << 24) & 4278190080u);
				ulong num5;
				state.h[0] = (uint)(num5 = (ulong)state.h[0] + (ulong)num4);
				num4 = (uint)(data[offset++] & 255) | ((uint)(data[offset++] << 8) & 65280u) | ((uint)(data[offset++] << 16) & 16711680u) | (((uint)data[offset++] << 24) & 4278190080u);
				ulong num6;
				state.h[1] = (uint)(num6 = (ulong)state.h[1] + (num5 >> 32) + (ulong)num4);
				num4 = (uint)(data[offset++] & 255) | ((uint)(data[offset++] << 8) & 65280u) | ((uint)(data[offset++] << 16) & 16711680u) | (((uint)data[offset++] << 24) & 4278190080u);
				ulong num7;
				state.h[2] = (uint)(num7 = (ulong)state.h[2] + (num6 >> 32) + (ulong)num4);
				num4 = (uint)(data[offset++] & 255) | ((uint)(data[offset++] << 8) & 65280u) | ((uint)(data[offset++] << 16) & 16711680u) | (((uint)data[offset++] << 24) & 4278190080u);
				ulong num8;
				state.h[3] = (uint)(num8 = (ulong)state.h[3] + (num7 >> 32) + (ulong)num4);
				state.h[4] += (uint)(num8 >> 32) + hibit;
				// Schoolbook product of h and r with the high partial products already folded.
				// Because h[4] is small, h[4] * r[0] in the top word fits in 32 bits.
				num5 = (ulong)state.h[0] * (ulong)state.r[0] + (ulong)state.h[1] * (ulong)num3 + (ulong)state.h[2] * (ulong)num2 + (ulong)state.h[3] * (ulong)num;
				num6 = (ulong)state.h[0] * (ulong)state.r[1] + (ulong)state.h[1] * (ulong)state.r[0] + (ulong)state.h[2] * (ulong)num3 + (ulong)state.h[3] * (ulong)num2 + (ulong)state.h[4] * (ulong)num;
				num7 = (ulong)state.h[0] * (ulong)state.r[2] + (ulong)state.h[1] * (ulong)state.r[1] + (ulong)state.h[2] * (ulong)state.r[0] + (ulong)state.h[3] * (ulong)num3 + (ulong)state.h[4] * (ulong)num2;
				num8 = (ulong)state.h[0] * (ulong)state.r[3] + (ulong)state.h[1] * (ulong)state.r[2] + (ulong)state.h[2] * (ulong)state.r[1] + (ulong)state.h[3] * (ulong)state.r[0] + (ulong)state.h[4] * (ulong)num3;
				state.h[4] *= state.r[0];
				state.h[0] = (uint)num5;
				state.h[1] = (uint)(num6 += num5 >> 32);
				state.h[2] = (uint)(num7 += num6 >> 32);
				state.h[3] = (uint)(num8 += num7 >> 32);
				state.h[4] += (uint)(num8 >> 32);
				// Bits of h above 2^130 are multiplied by 5 and added back at the bottom: (h4 >>
				// 2) + (h4 & ~3) is 5 * (h4 >> 2), and h4 keeps only its low two bits.
				uint num9 = (state.h[4] >> 2) + (uint)(state.h[4] & 18446744073709551612uL);
				state.h[4] &= 3u;
				state.h[0] += num9;
				// Branch-free carry: the expression is 1 exactly when the sum just formed is
				// smaller than the addend, meaning the addition wrapped.
				num9 = (state.h[0] ^ (state.h[0] ^ num9 | (state.h[0] - num9 ^ num9))) >> 31;
				state.h[1] += num9;
				num9 = (state.h[1] ^ (state.h[1] ^ num9 | (state.h[1] - num9 ^ num9))) >> 31;
				state.h[2] += num9;
				num9 = (state.h[2] ^ (state.h[2] ^ num9 | (state.h[2] - num9 ^ num9))) >> 31;
				state.h[3] += num9;
				num9 = (state.h[3] ^ (state.h[3] ^ num9 | (state.h[3] - num9 ^ num9))) >> 31;
				state.h[4] += num9;
				length -= 16;
			}
		}
	}
}
