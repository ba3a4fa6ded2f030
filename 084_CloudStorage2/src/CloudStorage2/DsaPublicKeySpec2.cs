/*
 * Holds four BigNumber3 values for DsaKeyFactory.CreateKeyEncoding, which accepts only this spec
 * type and reads the values through its getters to build a public key encoder.
 */
using System.Security.Cryptography;

namespace CloudStorage2 {
	internal sealed class DsaPublicKeySpec2 : KeyParameter {
		private BigNumber3 prime = null;
		private BigNumber3 subprime = null;
		private BigNumber3 generator = null;
		private BigNumber3 publicValue = null;

		/// <summary>
		/// No argument is checked, so null values are stored as given.
		/// </summary>
		public DsaPublicKeySpec2(BigNumber3 prime, BigNumber3 subprime, BigNumber3 generator, BigNumber3 publicValue) {
			this.prime = prime;
			this.subprime = subprime;
			this.generator = generator;
			this.publicValue = publicValue;
		}

		public BigNumber3 GetPrime() {
			return prime;
		}

		public BigNumber3 GetSubprime() {
			return subprime;
		}

		public BigNumber3 GetGenerator() {
			return generator;
		}

		public BigNumber3 GetPublicValue() {
			return publicValue;
		}
	}
}
