using System;
using System.Numerics;

namespace CloudStorage2
{
	/// <summary>
	/// Immutable signed big integer of the managed RSA/DSA/EC code (newer generation's names).
	/// </summary>
	internal sealed class BigNumber3
	{
		internal static readonly BigNumber3 Zero = new BigNumber3(BigInteger.Zero);
		internal static readonly BigNumber3 One = new BigNumber3(BigInteger.One);

		private readonly BigInteger value;

		private BigNumber3(BigInteger value) { this.value = value; }

		/// <summary>From a sign (-1, 0, 1) and big-endian magnitude bytes.</summary>
		public BigNumber3(int signum, byte[] magnitude) { value = BigNumberCore.FromMagnitude(signum, magnitude); }
		public BigNumber3(string text) : this(text, 10) { }
		public BigNumber3(string text, int radix) { value = BigNumberCore.Parse(text, radix); }
		/// <summary>Random value in [0, 2^bits).</summary>
		public BigNumber3(int bits, Random random) { value = BigNumberCore.Random(bits, random); }
		/// <summary>Random probable prime of the given bit length.</summary>
		public BigNumber3(int bits, int certainty, Random random) { value = BigNumberCore.ProbablePrime(bits, certainty, random); }

		public static BigNumber3 ValueOf(long v) { return new BigNumber3(new BigInteger(v)); }

		public BigNumber3 Add(BigNumber3 other) { return new BigNumber3(value + other.value); }
		public BigNumber3 Subtract(BigNumber3 other) { return new BigNumber3(value - other.value); }
		public BigNumber3 Multiply(BigNumber3 other) { return new BigNumber3(value * other.value); }
		public BigNumber3 Divide(BigNumber3 other) { return new BigNumber3(BigInteger.Divide(value, other.value)); }
		public BigNumber3 Mod(BigNumber3 modulus) { return new BigNumber3(BigNumberCore.Mod(value, modulus.value)); }
		public BigNumber3 ModPower(BigNumber3 exponent, BigNumber3 modulus) { return new BigNumber3(BigNumberCore.ModPow(value, exponent.value, modulus.value)); }
		public BigNumber3 ModPow(BigNumber3 exponent, BigNumber3 modulus) { return ModPower(exponent, modulus); }
		public BigNumber3 ModInverse(BigNumber3 modulus) { return new BigNumber3(BigNumberCore.ModInverse(value, modulus.value)); }
		public BigNumber3 Gcd(BigNumber3 other) { return new BigNumber3(BigInteger.GreatestCommonDivisor(value, other.value)); }
		public BigNumber3 Pow(int exponent) { return new BigNumber3(BigInteger.Pow(value, exponent)); }
		public BigNumber3 ShiftLeft(int bits) { return new BigNumber3(value << bits); }

		public int CompareTo(BigNumber3 other) { return value.CompareTo(other.value); }
		public int Signum() { return value.Sign; }
		public int Sign() { return value.Sign; }
		public int BitLength() { return BigNumberCore.BitLength(value); }
		public bool TestBit(int bit) { return BigNumberCore.TestBit(value, bit); }
		public bool IsProbablePrime(int certainty) { return BigNumberCore.IsProbablePrime(value, certainty, null); }
		public string ToRadixString(int radix) { return BigNumberCore.ToString(value, radix); }
		/// <summary>Two's-complement big-endian bytes.</summary>
		public byte[] ToSignedBytes() { return BigNumberCore.ToSignedBytes(value); }
		public byte[] ToByteArray() { return ToSignedBytes(); }

		public override bool Equals(object obj) { BigNumber3 other = obj as BigNumber3; return other != null && other.value == value; }
		public override int GetHashCode() { return value.GetHashCode(); }
		public override string ToString() { return value.ToString(); }
	}
}
