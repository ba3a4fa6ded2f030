using System;

namespace CloudStorage2
{
	/// <summary>
	/// State of a compressor: the input handed in (input from inputPos to inputEnd), the sliding
	/// window with its current position windowPos and filled end windowEnd, and the compressed bits
	/// in outputBits. stage: 0 running, 1 finish asked, 2 finished, 3 flush asked.
	/// </summary>
	internal abstract class LzStateBase
	{
		public static short EmptyHashEntry = -1;
		internal byte[] window;
		internal BitWriter outputBits;
		internal long totalIn;
		internal int stage;
		internal int windowPos;
		internal int windowEnd;
		internal byte[] input;
		internal int inputPos;
		internal int inputEnd;

		public virtual void Reset()
		{
			stage = 0;
			windowPos = 0;
			windowEnd = 0;
			input = null;
			inputPos = 0;
			inputEnd = 0;
			totalIn = 0L;
			if (outputBits != null) outputBits.Reset();
		}

		/// <summary>Compresses what it can and copies finished output bytes into output.</summary>
		public abstract int Compress(byte[] output, int offset, int count);

		/// <summary>The next output bytes, running the stage on while it can make more; 0 when it needs input or is done.</summary>
		public int NextOutput(byte[] output, int offset, int count)
		{
			while (true)
			{
				int n = Compress(output, offset, count);
				if (n > 0) return n;
				if (stage == 0 && !NeedsInput()) continue;
				if (stage == 1 || stage == 3) continue;
				return 0;
			}
		}

		public void SetInput(byte[] data, int offset, int count)
		{
			input = data;
			inputPos = offset;
			inputEnd = offset + count;
			totalIn += count;
		}

		public bool NeedsInput() { return inputPos >= inputEnd; }
		public void Finish() { if (stage == 0 || stage == 3) stage = 1; }
		public void FlushBlock() { if (stage == 0) stage = 3; }
		public bool IsFinished() { return stage == 2 && outputBits.IsEmpty(); }
		public long TotalIn() { return totalIn; }

		protected internal int DrainOutput(byte[] output, int offset, int count)
		{
			return outputBits.Drain(output, offset, count);
		}
	}

	/// <summary>
	/// A deflating output stream of the older generation: the subclass writes its header (WriteHeader)
	/// before the first data and its trailer (WriteTrailer) after the last block, through sink.
	/// </summary>
	internal abstract class DeflateOutputBase : StreamAdapter
	{
		protected internal IStreamSink sink;
		private readonly Lz77Deflater deflater = new Lz77Deflater();
		private readonly byte[] buffer = new byte[4096];
		private bool headerWritten;
		private bool closed;

		protected DeflateOutputBase(StreamAdapter output)
		{
			sink = new MarkableOutputStream(output, null);
		}

		public void SetLevel(int level) { deflater.SetLevel(level); }
		public void SetCloseOnFinish(bool close) { sink.SetCloseOnFinish(close); }

		protected internal virtual void WriteHeader() { }
		protected internal virtual void WriteTrailer() { }

		private void Drain()
		{
			int n;
			while ((n = deflater.NextOutput(buffer, 0, buffer.Length)) > 0) sink.WriteData(buffer, 0, n);
		}

		public new virtual void LO(byte[] data, int offset, int count)
		{
			if (closed) throw new System.IO.IOException("Output stream was already closed.");
			if (!headerWritten) { WriteHeader(); headerWritten = true; }
			while (count > 0)
			{
				int n = Math.Min(count, 16384);
				deflater.SetInput(data, offset, n);
				Drain();
				offset += n;
				count -= n;
			}
		}

		public override void Write(byte[] buffer, int offset, int count) { LO(buffer, offset, count); }

		public override void Flush()
		{
			deflater.FlushBlock();
			Drain();
			sink.FlushStream();
		}

		public override void VF()
		{
			if (closed) return;
			if (!headerWritten) { WriteHeader(); headerWritten = true; }
			deflater.Finish();
			Drain();
			WriteTrailer();
			sink.FinishStream();
			closed = true;
		}

		public override void Close() { VF(); }
	}
}
