using System;
using System.Security.Cryptography;

namespace CloudStorage2
{
	/// <summary>
	/// A Random whose bytes come from the system's cryptographic generator.
	/// </summary>
	internal sealed class RandomSource : Random
	{
		private readonly RandomNumberGenerator rng = RandomNumberGenerator.Create();

		public override void NextBytes(byte[] buffer)
		{
			rng.GetBytes(buffer);
		}

		public void GetNonZeroBytes(byte[] buffer)
		{
			rng.GetNonZeroBytes(buffer);
		}

		public override int Next()
		{
			byte[] b = new byte[4];
			rng.GetBytes(b);
			return BitConverter.ToInt32(b, 0) & int.MaxValue;
		}

		public override int Next(int maxValue)
		{
			return maxValue <= 0 ? 0 : (int)(NextDouble() * maxValue);
		}

		public override double NextDouble()
		{
			byte[] b = new byte[4];
			rng.GetBytes(b);
			return BitConverter.ToUInt32(b, 0) / ((double)uint.MaxValue + 1);
		}
	}
}
