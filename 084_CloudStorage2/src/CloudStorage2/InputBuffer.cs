using System;

namespace CloudStorage2
{
	/// <summary>
	/// The deflate decoder under the older generation's names: b feeds input, EndInput marks the end of the
	/// input, ReadInflated decodes, IsFinished is finished, WantsInput wants input, Available tells whether more output can be read, and
	/// TakeTrailer takes unused bytes after the deflate end (the format's trailer).
	/// </summary>
	internal sealed class InputBuffer : Inflater
	{
		private bool inputEnded;

		public void b(byte[] data, int offset, int count) { SetInput(data, offset, count); }

		public void EndInput() { inputEnded = true; }

		public int ReadInflated(byte[] output, int offset, int count)
		{
			int n = Inflate(output, offset, count);
			if (n == 0 && inputEnded && NeedsInput) throw new CryptoException(127, "The compressed data is truncated.");
			return n;
		}

		public bool IsFinished() { return Finished; }

		public bool WantsInput() { return NeedsInput; }

		public int Available() { return NeedsInput || Finished ? 0 : 1; }

		public byte[] TakeTrailer(int length)
		{
			byte[] rest = TakeRemaining();
			if (rest.Length <= length) return rest;
			byte[] part = new byte[length];
			Buffer.BlockCopy(rest, 0, part, 0, length);
			return part;
		}
	}
}
