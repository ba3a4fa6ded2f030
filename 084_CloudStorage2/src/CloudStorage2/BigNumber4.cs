using System;
using System.Numerics;

namespace CloudStorage2
{
	/// <summary>
	/// Immutable signed big integer of the managed RSA/DSA/EC code (older generation's names).
	/// </summary>
	internal sealed class BigNumber4
	{
		internal static readonly BigNumber4 bah = new BigNumber4(BigInteger.Zero);
		internal static readonly BigNumber4 bai = new BigNumber4(BigInteger.One);
		internal static readonly BigNumber4 One = bai;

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

		public static BigNumber4 R(long v) { return new BigNumber4(new BigInteger(v)); }

		public BigNumber4 m(BigNumber4 other) { return new BigNumber4(value + other.value); }
		public BigNumber4 L(BigNumber4 other) { return new BigNumber4(value - other.value); }
		public BigNumber4 Subtract(BigNumber4 other) { return L(other); }
		public BigNumber4 Q(BigNumber4 other) { return new BigNumber4(value * other.value); }
		public BigNumber4 C(BigNumber4 other) { return new BigNumber4(BigInteger.Divide(value, other.value)); }
		public BigNumber4 A(BigNumber4 modulus) { return new BigNumber4(BigNumberCore.Mod(value, modulus.value)); }
		public BigNumber4 Mod(BigNumber4 modulus) { return A(modulus); }
		public BigNumber4 J(BigNumber4 exponent, BigNumber4 modulus) { return new BigNumber4(BigNumberCore.ModPow(value, exponent.value, modulus.value)); }
		public BigNumber4 ModPow(BigNumber4 exponent, BigNumber4 modulus) { return J(exponent, modulus); }
		public BigNumber4 v(BigNumber4 modulus) { return new BigNumber4(BigNumberCore.ModInverse(value, modulus.value)); }
		public BigNumber4 ModInverse(BigNumber4 modulus) { return v(modulus); }
		public BigNumber4 D(BigNumber4 other) { return new BigNumber4(BigInteger.GreatestCommonDivisor(value, other.value)); }
		public BigNumber4 e(int exponent) { return new BigNumber4(BigInteger.Pow(value, exponent)); }
		public BigNumber4 B(int bits) { return new BigNumber4(value << bits); }

		public int U(BigNumber4 other) { return value.CompareTo(other.value); }
		public int J() { return value.Sign; }
		public int K() { return value.Sign; }
		public int U() { return BigNumberCore.BitLength(value); }
		public int BitLength() { return U(); }
		public bool p(int bit) { return BigNumberCore.TestBit(value, bit); }
		public bool X(int certainty) { return BigNumberCore.IsProbablePrime(value, certainty, null); }
		public string s(int radix) { return BigNumberCore.ToString(value, radix); }
		/// <summary>Two's-complement big-endian bytes.</summary>
		public byte[] T() { return BigNumberCore.ToSignedBytes(value); }
		public byte[] ToByteArray() { return T(); }
		public byte[] ToUnsignedByteArray() { return BigNumberCore.ToUnsignedBytes(value); }

		public override bool Equals(object obj) { BigNumber4 other = obj as BigNumber4; return other != null && other.value == value; }
		public override int GetHashCode() { return value.GetHashCode(); }
		public override string ToString() { return value.ToString(); }
	}
}
