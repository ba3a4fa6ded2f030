using System;

namespace CloudStorage2
{
	/// <summary>
	/// The deflate decoder under the older generation's names: b feeds input, f marks the end of the
	/// input, R decodes, G is finished, C wants input, Q tells whether more output can be read, and
	/// X takes unused bytes after the deflate end (the format's trailer).
	/// </summary>
	internal sealed class InputBuffer : Inflater
	{
		private bool inputEnded;

		public void b(byte[] data, int offset, int count) { SetInput(data, offset, count); }

		public void f() { inputEnded = true; }

		public int R(byte[] output, int offset, int count)
		{
			int n = Inflate(output, offset, count);
			if (n == 0 && inputEnded && NeedsInput) throw new CryptoException(127, "The compressed data is truncated.");
			return n;
		}

		public bool G() { return Finished; }

		public bool C() { return NeedsInput; }

		public int Q() { return NeedsInput || Finished ? 0 : 1; }

		public byte[] X(int length)
		{
			byte[] rest = TakeRemaining();
			if (rest.Length <= length) return rest;
			byte[] part = new byte[length];
			Buffer.BlockCopy(rest, 0, part, 0, length);
			return part;
		}
	}
}
