using System;
using System.Globalization;
using System.Numerics;
using System.Text;

namespace CloudStorage2
{
	/// <summary>
	/// Arithmetic shared by the engine's two big-integer types: big-endian byte forms, radix text,
	/// random values and the Miller-Rabin probable-prime test.
	/// </summary>
	internal static class BigNumberCore
	{
		internal static BigInteger FromMagnitude(int signum, byte[] magnitude)
		{
			if (signum < -1 || signum > 1) throw new FormatException("Invalid signum value");
			if (magnitude == null || magnitude.Length == 0) return BigInteger.Zero;
			byte[] le = new byte[magnitude.Length + 1];
			for (int i = 0; i < magnitude.Length; i++) le[i] = magnitude[magnitude.Length - 1 - i];
			BigInteger v = new BigInteger(le);
			if (signum == 0)
			{
				if (!v.IsZero) throw new FormatException("signum-magnitude mismatch");
				return v;
			}
			return signum < 0 ? -v : v;
		}

		/// <summary>Two's-complement big-endian bytes, shortest form (as a DER INTEGER holds them).</summary>
		internal static byte[] ToSignedBytes(BigInteger value)
		{
			byte[] le = value.ToByteArray();
			Array.Reverse(le);
			return le;
		}

		/// <summary>Magnitude bytes, big-endian, without a leading zero byte.</summary>
		internal static byte[] ToUnsignedBytes(BigInteger value)
		{
			byte[] be = ToSignedBytes(BigInteger.Abs(value));
			if (be.Length > 1 && be[0] == 0)
			{
				byte[] r = new byte[be.Length - 1];
				Buffer.BlockCopy(be, 1, r, 0, r.Length);
				return r;
			}
			return be;
		}

		internal static BigInteger Parse(string text, int radix)
		{
			if (text == null) throw new FormatException("Zero length BigInteger");
			text = text.Trim();
			bool negative = text.StartsWith("-");
			if (negative || text.StartsWith("+")) text = text.Substring(1);
			if (text.Length == 0) throw new FormatException("Zero length BigInteger");
			BigInteger v = BigInteger.Zero;
			foreach (char c in text)
			{
				int d = c >= '0' && c <= '9' ? c - '0' : c >= 'a' && c <= 'z' ? c - 'a' + 10 : c >= 'A' && c <= 'Z' ? c - 'A' + 10 : 99;
				if (d >= radix) throw new FormatException("Illegal digit");
				v = v * radix + d;
			}
			return negative ? -v : v;
		}

		internal static string ToString(BigInteger value, int radix)
		{
			if (radix == 10) return value.ToString(CultureInfo.InvariantCulture);
			if (value.IsZero) return "0";
			StringBuilder sb = new StringBuilder();
			BigInteger v = BigInteger.Abs(value);
			while (!v.IsZero)
			{
				int d = (int)(v % radix);
				sb.Insert(0, (char)(d < 10 ? '0' + d : 'a' + d - 10));
				v /= radix;
			}
			if (value.Sign < 0) sb.Insert(0, '-');
			return sb.ToString();
		}

		internal static int BitLength(BigInteger value)
		{
			BigInteger v = value.Sign < 0 ? -(value + 1) : value;
			int bits = 0;
			while (!v.IsZero) { v >>= 1; bits++; }
			return bits;
		}

		internal static BigInteger Random(int bits, Random random)
		{
			if (bits < 0) throw new ArgumentException("numBits must be non-negative");
			if (bits == 0) return BigInteger.Zero;
			byte[] b = new byte[(bits + 7) / 8];
			random.NextBytes(b);
			int excess = b.Length * 8 - bits;
			b[0] &= (byte)(0xFF >> excess);
			return FromMagnitude(1, b);
		}

		internal static BigInteger ProbablePrime(int bits, int certainty, Random random)
		{
			if (bits < 2) throw new ArithmeticException("bitLength < 2");
			while (true)
			{
				BigInteger candidate = Random(bits, random) | (BigInteger.One << (bits - 1)) | BigInteger.One;
				if (IsProbablePrime(candidate, certainty, random)) return candidate;
			}
		}

		internal static BigInteger ModInverse(BigInteger value, BigInteger modulus)
		{
			if (modulus.Sign <= 0) throw new ArithmeticException("BigInteger: modulus not positive");
			BigInteger a = Mod(value, modulus), m = modulus, x0 = BigInteger.Zero, x1 = BigInteger.One;
			if (m.IsOne) return BigInteger.Zero;
			while (a > 1)
			{
				if (m.IsZero) throw new ArithmeticException("BigInteger not invertible.");
				BigInteger q = a / m, t = m;
				m = a % m; a = t;
				t = x0; x0 = x1 - q * x0; x1 = t;
			}
			if (!a.IsOne) throw new ArithmeticException("BigInteger not invertible.");
			return Mod(x1, modulus);
		}

		internal static BigInteger Mod(BigInteger value, BigInteger modulus)
		{
			if (modulus.Sign <= 0) throw new ArithmeticException("BigInteger: modulus not positive");
			BigInteger r = BigInteger.Remainder(value, modulus);
			return r.Sign < 0 ? r + modulus : r;
		}

		internal static BigInteger ModPow(BigInteger value, BigInteger exponent, BigInteger modulus)
		{
			if (exponent.Sign < 0) return BigInteger.ModPow(ModInverse(value, modulus), -exponent, modulus);
			return Mod(BigInteger.ModPow(Mod(value, modulus), exponent, modulus), modulus);
		}

		internal static bool TestBit(BigInteger value, int n)
		{
			if (n < 0) throw new ArithmeticException("Negative bit address");
			return !((value >> n) & BigInteger.One).IsZero;
		}

		internal static bool IsProbablePrime(BigInteger n, int certainty, Random random)
		{
			if (certainty <= 0) return true;
			n = BigInteger.Abs(n);
			if (n < 2) return false;
			int[] small = { 2, 3, 5, 7, 11, 13, 17, 19, 23, 29, 31, 37 };
			foreach (int p in small)
			{
				if (n == p) return true;
				if ((n % p).IsZero) return false;
			}
			BigInteger d = n - 1;
			int s = 0;
			while (d.IsEven) { d >>= 1; s++; }
			int rounds = Math.Max(1, (certainty + 1) / 2);
			int bits = BitLength(n);
			if (random == null) random = new RandomSource();
			for (int i = 0; i < rounds; i++)
			{
				BigInteger a;
				do { a = Random(bits, random); } while (a < 2 || a >= n - 1);
				BigInteger x = BigInteger.ModPow(a, d, n);
				if (x.IsOne || x == n - 1) continue;
				bool composite = true;
				for (int r = 1; r < s; r++)
				{
					x = BigInteger.ModPow(x, 2, n);
					if (x == n - 1) { composite = false; break; }
				}
				if (composite) return false;
			}
			return true;
		}
	}
}
