using System;
using System.Collections;
using System.Linq;

namespace CloudStorage2 {
	/// <summary>
	/// An elliptic curve over a field.
	/// </summary>
	internal sealed class EllipticCurve {
		private ICountProvider field = null;
		private BigNumber3 a = null;
		private BigNumber3 b = null;
		private byte[] seed = null;

		/// <summary>
		/// An elliptic curve, defining a corresponding domain.
		/// </summary>
		public EllipticCurve(ICountProvider field, BigNumber3 a, BigNumber3 b, byte[] seed) {
			// Null field or coefficients throw NullReferenceException rather than
			// ArgumentNullException.
			if (field == null) {
				throw new NullReferenceException("field is null");
			}
			if (a == null) {
				throw new NullReferenceException("first coefficient is null");
			}
			if (b == null) {
				throw new NullReferenceException("second coefficient is null");
			}

			// Range checks run before any field is assigned, so a rejected curve leaves no partly
			// built object.
			CheckCoefficient(field, a, "first coefficient");
			CheckCoefficient(field, b, "second coefficient");

			this.field = field;
			this.a = a;
			this.b = b;
			if (seed != null) {
				this.seed = ByteArrayHelper.CloneBytes(seed);
			}
		}

		/// <summary>
		/// Returns the underlying field.
		/// </summary>
		/// <returns>The field.</returns>
		public ICountProvider GetField() {
			return this.field;
		}

		/// <summary>
		/// Returns the first coefficient.
		/// </summary>
		/// <returns>The first coefficient.</returns>
		public BigNumber3 GetA() {
			return a;
		}

		/// <summary>
		/// Returns the second coefficient.
		/// </summary>
		/// <returns>The second coefficient.</returns>
		public BigNumber3 GetB() {
			return b;
		}

		/// <summary>
		/// Returns the associated seed.
		/// </summary>
		/// <returns>The seed, or null if not set.</returns>
		public byte[] GetSeed() {
			return (seed == null) ? null : ByteArrayHelper.CloneBytes(seed);
		}

		/// <summary>
		/// Tests if this curve equals obj (used by Hashtable objects).
		/// </summary>
		public override bool Equals(object obj) {
			if (obj == null)
				return false;
			if (this == obj)
				return true;
			if (obj.GetType() != this.GetType())
				return false;

			EllipticCurve other = (EllipticCurve)obj;
			// Seeds compare by content; two curves with no seed are equal.
			return (field.Equals(other.field) && a.Equals(other.a) && b.Equals(other.b) && (seed == null ? other.seed == null : other.seed != null && seed.SequenceEqual(other.seed)));
		}

		/// <summary>
		/// Calculate and return the hashcode of this curve (used by Hashtable objects)
		/// </summary>
		public override int GetHashCode() {
			// The hash uses only the seed length, which stays consistent with the content
			// comparison in Equals.
			return ((field.GetHashCode() << 6) + (a.GetHashCode() << 4) +
				(b.GetHashCode() << 2) + (seed == null ? 0 : seed.Length));
		}

		/// <summary>
		/// Only a PrimeField2 is checked; coefficients over any other field type are accepted as
		/// given.
		/// </summary>
		private static void CheckCoefficient(ICountProvider field, BigNumber3 value, string name) {
			if (field is PrimeField2) {
				BigNumber3 prime = ((PrimeField2)field).GetPrime();
				// Requires prime.CompareTo(value) to be 1; otherwise the coefficient is reported as too
				// large.
				if (!(prime.CompareTo(value) == 1)) {
					throw new ArgumentException(name + " is too large");
				}
				if (value.Sign() < 0) {
					throw new ArgumentException(name + " is negative");
				}
			}
		}
	}
}
