using System;
using System.Numerics;

namespace CloudStorage2
{
	/// <summary>
	/// Immutable signed big integer of the managed RSA/DSA/EC code (older generation's names).
	/// </summary>
	internal sealed class BigNumber4
	{
		internal static readonly BigNumber4 Zero = new BigNumber4(BigInteger.Zero);
		internal static readonly BigNumber4 ValueOne = new BigNumber4(BigInteger.One);
		internal static readonly BigNumber4 One = ValueOne;

		private readonly BigInteger value;

		private BigNumber4(BigInteger value) { this.value = value; }

		/// <summary>From a sign (-1, 0, 1) and big-endian magnitude bytes.</summary>
		public BigNumber4(int signum, byte[] magnitude) { value = BigNumberCore.FromMagnitude(signum, magnitude); }
		public BigNumber4(string text) : this(text, 10) { }
		public BigNumber4(string text, int radix) { value = BigNumberCore.Parse(text, radix); }
		/// <summary>Random value in [0, 2^bits).</summary>
		public BigNumber4(int bits, Random random) { value = BigNumberCore.Random(bits, random); }
		/// <summary>Random probable prime of the given bit length.</summary>
		public BigNumber4(int bits, int certainty, Random random) { value = BigNumberCore.ProbablePrime(bits, certainty, random); }

		public static BigNumber4 ValueOf(long v) { return new BigNumber4(new BigInteger(v)); }

		public BigNumber4 Add(BigNumber4 other) { return new BigNumber4(value + other.value); }
		public BigNumber4 Minus(BigNumber4 other) { return new BigNumber4(value - other.value); }
		public BigNumber4 Subtract(BigNumber4 other) { return Minus(other); }
		public BigNumber4 Multiply(BigNumber4 other) { return new BigNumber4(value * other.value); }
		public BigNumber4 Divide(BigNumber4 other) { return new BigNumber4(BigInteger.Divide(value, other.value)); }
		public BigNumber4 Modulo(BigNumber4 modulus) { return new BigNumber4(BigNumberCore.Mod(value, modulus.value)); }
		public BigNumber4 Mod(BigNumber4 modulus) { return Modulo(modulus); }
		public BigNumber4 ModPower(BigNumber4 exponent, BigNumber4 modulus) { return new BigNumber4(BigNumberCore.ModPow(value, exponent.value, modulus.value)); }
		public BigNumber4 ModPow(BigNumber4 exponent, BigNumber4 modulus) { return ModPower(exponent, modulus); }
		public BigNumber4 InverseMod(BigNumber4 modulus) { return new BigNumber4(BigNumberCore.ModInverse(value, modulus.value)); }
		public BigNumber4 ModInverse(BigNumber4 modulus) { return InverseMod(modulus); }
		public BigNumber4 Gcd(BigNumber4 other) { return new BigNumber4(BigInteger.GreatestCommonDivisor(value, other.value)); }
		public BigNumber4 Pow(int exponent) { return new BigNumber4(BigInteger.Pow(value, exponent)); }
		public BigNumber4 ShiftLeft(int bits) { return new BigNumber4(value << bits); }

		public int CompareTo(BigNumber4 other) { return value.CompareTo(other.value); }
		public int Signum() { return value.Sign; }
		public int Sign() { return value.Sign; }
		public int GetBitLength() { return BigNumberCore.BitLength(value); }
		public int BitLength() { return GetBitLength(); }
		public bool TestBit(int bit) { return BigNumberCore.TestBit(value, bit); }
		public bool IsProbablePrime(int certainty) { return BigNumberCore.IsProbablePrime(value, certainty, null); }
		public string ToRadixString(int radix) { return BigNumberCore.ToString(value, radix); }
		/// <summary>Two's-complement big-endian bytes.</summary>
		public byte[] ToSignedBytes() { return BigNumberCore.ToSignedBytes(value); }
		public byte[] ToByteArray() { return ToSignedBytes(); }
		public byte[] ToUnsignedByteArray() { return BigNumberCore.ToUnsignedBytes(value); }

		public override bool Equals(object obj) { BigNumber4 other = obj as BigNumber4; return other != null && other.value == value; }
		public override int GetHashCode() { return value.GetHashCode(); }
		public override string ToString() { return value.ToString(); }
	}
}
