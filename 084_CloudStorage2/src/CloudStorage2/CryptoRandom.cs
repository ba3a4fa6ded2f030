/*
 * Backs System.Random with a cryptographic generator: NextBytes fills arrays from it, while Next
 * and NextDouble read four bytes through one shared buffer.
 */
using System;
using System.Security.Cryptography;
namespace CloudStorage2 {
internal sealed class CryptoRandom : System.Random {
    public override int Next() {
      NextBytes(this.buffer);
      // Masking clears the sign bit, so the result is never negative: bytes that read as -1 give
      // int.MaxValue.
      return BitConverter.ToInt32(this.buffer, 0) & int.MaxValue;
    }

    public override int Next(int a) {
      if (a < 0) {
          throw new ArgumentOutOfRangeException("maxValue");
      }
      return Next(0, a);
    }

    public override int Next(int a, int b) {
      if (a > b) {
          throw new ArgumentOutOfRangeException("minValue is greater than maxValue.");
      }
      // Rounds a scaled double and clamps it to [a, b]. For example, a=0, b=10 and NextDouble 0.99
      // give 9.9 - 0.5 = 9.4, which rounds to 9.
      return (int)Math.Min(Math.Max(Math.Round(a + NextDouble() * (b - a) - 0.5, 0, MidpointRounding.AwayFromZero), a), b);
    }

    public override void NextBytes(byte[] a) {
      if (a == null) {
          throw new ArgumentOutOfRangeException("buffer");
      }
      CryptoHelpers.CopyNonZeroRandom(rng, a, 0, a.Length);
    }

    public override double NextDouble() {
      NextBytes(this.buffer);
      uint u = BitConverter.ToUInt32(this.buffer, 0);
      return u / ((double)uint.MaxValue + 1);
    }

    private readonly RandomNumberGenerator rng = RandomNumberGenerator.Create();
    private readonly byte[] buffer = new byte[4];
}
}
