/*
 * Holds the shared state of a compressor whose output is collected in a BitBuffer and drained
 * through ReadBytes or WriteEmptyBlock. MarkStoredBlock sets state to 1 and MarkFinal sets it to
 * 3, and each Is check pairs a state or an empty input span with an empty output buffer.
 */
using System.Threading.Tasks;

namespace CloudStorage2
{
	internal abstract class CompressorBase
	{
		internal byte[] windowBuffer;

		internal int inputPosition;

		internal int remainingMode;

		internal byte[] inputBuffer;

		internal int inputOffset;

		internal int inputEnd;

		internal long totalBytes;

		static internal short EmptyMarker = -1;

		internal BitBuffer bits;

		internal int state;

		public abstract int ReadInto(byte[] buffer, int offset, int count);

		public abstract Task< int> ReadIntoAsync(byte[] buffer, int offset, int count);

		public virtual void Reset()
		{
			this.state = 0;
			this.totalBytes = 0L;
			// bits must be assigned before Reset runs.
			this.bits.Reset();
			this.inputPosition = 1;
			this.remainingMode = 1;
		}

		public bool IsInputExhausted()
		{
			return this.inputOffset == this.inputEnd && this.bits.IsEmpty();
		}

		public bool IsFinalBlock()
		{
			return this.state == 3 && this.bits.IsEmpty();
		}

		public bool IsHeaderPending()
		{
			return this.state == 0 && this.bits.IsEmpty();
		}

		public int ReadBytes(byte[] buffer, int offset, int count)
		{
			int read = this.bits.ReadBytes(buffer, offset, count);
			this.totalBytes += read;
			return read;
		}

		public int WriteEmptyBlock(byte[] buffer, int offset, int count)
		{
			// When bits are pending, this appends an empty stored block: three zero header bits,
			// padding to a byte, then length 0 and its complement 65535.
			if (this.bits.bitCount > 0)
			{
				this.bits.WriteBits(0, 3);
				this.bits.FlushBits();
				this.bits.WriteBits(0, 16);
				this.bits.WriteBits(65535, 16);
			}
			// Unlike ReadBytes, this drain does not add to totalBytes.
			return this.bits.ReadBytes(buffer, offset, count);
		}

		public void SetInputSpan(byte[] buffer, int offset, int count)
		{
			this.inputBuffer = buffer;
			this.inputOffset = offset;
			this.inputEnd = offset + count;
		}

		public void MarkStoredBlock()
		{
			this.state = 1;
		}

		public void MarkFinal()
		{
			this.state = 3;
		}

	}
}
