using System;

namespace CloudStorage2
{
	/// <summary>
	/// State of a compressor: the input handed in (F from b to R), the sliding window qqs with its
	/// current position o and filled end d, and the compressed bits in qqu. U is the stage:
	/// 0 running, 1 finish asked, 2 finished, 3 flush asked.
	/// </summary>
	internal abstract class LzStateBase
	{
		public static short w = -1;
		internal byte[] qqs;
		internal BitWriter qqu;
		internal long qqt;
		internal int U;
		internal int o;
		internal int d;
		internal byte[] F;
		internal int b;
		internal int R;

		public virtual void UI()
		{
			U = 0;
			o = 0;
			d = 0;
			F = null;
			b = 0;
			R = 0;
			qqt = 0L;
			if (qqu != null) qqu.S();
		}

		/// <summary>Compresses what it can and copies finished output bytes into output.</summary>
		public abstract int pU(byte[] output, int offset, int count);

		/// <summary>The next output bytes, running the stage on while it can make more; 0 when it needs input or is done.</summary>
		public int NextOutput(byte[] output, int offset, int count)
		{
			while (true)
			{
				int n = pU(output, offset, count);
				if (n > 0) return n;
				if (U == 0 && !NeedsInput()) continue;
				if (U == 1 || U == 3) continue;
				return 0;
			}
		}

		public void SetInput(byte[] data, int offset, int count)
		{
			F = data;
			b = offset;
			R = offset + count;
			qqt += count;
		}

		public bool NeedsInput() { return b >= R; }
		public void Finish() { if (U == 0 || U == 3) U = 1; }
		public void FlushBlock() { if (U == 0) U = 3; }
		public bool IsFinished() { return U == 2 && qqu.i(); }
		public long TotalIn() { return qqt; }

		protected internal int D(byte[] output, int offset, int count)
		{
			return qqu.Drain(output, offset, count);
		}
	}

	/// <summary>
	/// A deflating output stream of the older generation: the subclass writes its header (Ud)
	/// before the first data and its trailer (UF) after the last block, through A.
	/// </summary>
	internal abstract class DeflateOutputBase : StreamAdapter
	{
		protected internal IStreamSink A;
		private readonly Lz77Deflater deflater = new Lz77Deflater();
		private readonly byte[] buffer = new byte[4096];
		private bool headerWritten;
		private bool closed;

		protected DeflateOutputBase(StreamAdapter output)
		{
			A = new MarkableOutputStream(output, null);
		}

		public void SetLevel(int level) { deflater.SetLevel(level); }
		public void SetCloseOnFinish(bool close) { A.SetCloseOnFinish(close); }

		protected internal virtual void Ud() { }
		protected internal virtual void UF() { }

		private void Drain()
		{
			int n;
			while ((n = deflater.NextOutput(buffer, 0, buffer.Length)) > 0) A.WriteData(buffer, 0, n);
		}

		public new virtual void LO(byte[] data, int offset, int count)
		{
			if (closed) throw new System.IO.IOException("Output stream was already closed.");
			if (!headerWritten) { Ud(); headerWritten = true; }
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
			A.FlushStream();
		}

		public override void VF()
		{
			if (closed) return;
			if (!headerWritten) { Ud(); headerWritten = true; }
			deflater.Finish();
			Drain();
			UF();
			A.FinishStream();
			closed = true;
		}

		public override void Close() { VF(); }
	}
}
