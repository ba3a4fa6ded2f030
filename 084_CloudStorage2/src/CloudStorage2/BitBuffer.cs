/*
 * Packs bit fields least-significant-bit first into a growable byte array: WriteBits stores
 * accumulated bits two bytes at a time, FlushBits pads the remainder to a byte boundary, and
 * ReadBytes drains unread bytes, rewinding both positions once all are taken.
 */
using System;

namespace CloudStorage2
{
	internal sealed class BitBuffer
	{
		protected internal byte[] buffer;

		internal int readPos;

		internal int writePos;

		internal int bitAccumulator;

		internal int bitCount;

		internal int flushThreshold;

		public BitBuffer()
		{
			// The 20 spare bytes past flushThreshold absorb the two-byte stores made after the
			// threshold check.
			this.buffer = new byte[33048 + 20];
			this.flushThreshold = 33048;
		}

		public void Reset()
		{
			this.readPos = 0;
			this.writePos = 0;
			this.bitAccumulator = 0;
			this.bitCount = 0;
		}

		public void Grow()
		{
			byte[] larger = new byte[this.buffer.Length * 2];
			System.Array.Copy((Array)(Object)this.buffer, 0, (Array)(Object)larger, 0, this.buffer.Length);
			this.buffer = larger;
			// Keeps the same 20-byte slack above the threshold.
			this.flushThreshold = this.buffer.Length - 20;
		}

		public void FlushBits()
		{
			if (this.writePos == this.buffer.Length) this.Grow();
			if (this.bitCount > 0)
			{
				this.buffer[this.writePos++] = (byte)this.bitAccumulator;
			}
			if (this.bitCount > 8)
			{
				this.buffer[this.writePos++] = (byte)(this.bitAccumulator >> 8);
			}
			this.bitAccumulator = 0;
			this.bitCount = 0;
		}

		public void WriteBits(int value, int count)
		{
			// The value must fit in count bits because it is ORed in unmasked; e.g. 14 pending
			// bits plus 3 gives 17, so two bytes are stored and 1 bit stays.
			this.bitAccumulator |= value << this.bitCount;
			this.bitCount += count;
			if (!(this.bitCount < 16))
			{
				if (this.writePos > this.flushThreshold) this.Grow();
				this.buffer[this.writePos++] = (byte)this.bitAccumulator;
				this.buffer[this.writePos++] = (byte)(this.bitAccumulator >> 8);
				this.bitAccumulator >>= 16;
				this.bitCount -= 16;
			}
		}

		public bool IsEmpty()
		{
			// Bits still held in the accumulator do not count.
			return this.writePos == 0;
		}

		public int ReadBytes(byte[] destination, int offset, int count)
		{
			int index;
			if (!(this.bitCount < 8))
			{
				byte[] data = this.buffer;
				BitBuffer self = this;
				index = self.writePos;
				self.writePos = index + 1;
				data[index] = (byte)this.bitAccumulator;
				this.bitAccumulator >>= 8;
				this.bitCount -= 8;
			}
			// At most the unread bytes are copied, so the result can be 0.
			count = System.Math.Min(count, this.writePos - this.readPos);
			System.Array.Copy((Array)(Object)this.buffer, this.readPos, (Array)(Object)destination, offset, count);
			this.readPos += count;
			if (this.readPos == this.writePos)
			{
				BitBuffer target = this;
				this.writePos = (index = 0);
				target.readPos = index;
			}
			return count;
		}
	}
}
