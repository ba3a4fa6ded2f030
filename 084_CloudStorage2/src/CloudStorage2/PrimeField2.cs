using System;
using System.Collections;

namespace CloudStorage2 {
	/// <summary>
	///  This is a class of the ECDomain of F(p).
	/// </summary>
	internal sealed class PrimeField2 : ICountProvider {
		private BigNumber3 prime = null;

		/// <summary>
		/// Creates an ECDomain of F(p). It represents Zp.
		/// </summary>
		/// <param name="prime">The modulus of the field.</param>
		public PrimeField2(BigNumber3 prime) {
			if (prime == null)
				throw new System.NullReferenceException("P is null");
			// The prime must have Sign() equal to 1, so zero and negative values are rejected.
			if (prime.Sign() != 1)
				throw new System.ArgumentException("P is not positive");

			this.prime = prime;
		}

		/// <summary>
		/// Returns the size of the field.
		/// </summary>
		/// <returns>The size of the field</returns>
		public int GetBitLength() {
			// Bit length comes from the prime, as BitLength().
			return prime.BitLength();
		}

		/// <summary>
		/// Returns the characteristic value of this domain.
		/// </summary>
		/// <returns>The characteristic value of this domain.</returns>
		public BigNumber3 GetPrime() {
			return prime;
		}

		/// <summary>
		/// Test if another object equals this field (used by Hashtable).
		/// </summary>
		public override bool Equals(object obj) {
			if (obj == null)
				return false;
			if (this == obj)
				return true;
			if (obj.GetType() != this.GetType())
				return false;

			return prime.Equals(((PrimeField2)obj).prime);
		}

		/// <summary>
		/// Calculate and return the hashcode of this domain (used by Hashtable)
		/// </summary>
		public override int GetHashCode() {
			return prime.GetHashCode();
		}
	}
}
