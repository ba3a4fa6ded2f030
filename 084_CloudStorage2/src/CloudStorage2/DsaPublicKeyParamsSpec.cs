using System.Security.Cryptography;

namespace CloudStorage2 {
	/// <summary>
	/// Same four values as DsaPublicKeySpec2. This is a separate type because DsaKeyFactory tells
	/// the two encodings apart by type alone.
	/// </summary>
	internal sealed class DsaPublicKeyParamsSpec : KeyParameter {
		private BigNumber3 prime = null;
		private BigNumber3 subprime = null;
		private BigNumber3 generator = null;
		private BigNumber3 publicValue = null;

		/**
         * Creates a new DSA key spec
         * <p/>
         * @param prime The first value
         * @param subprime The second value
         * @param generator The third value
         * @param publicValue The fourth value
         */
		public DsaPublicKeyParamsSpec(BigNumber3 prime, BigNumber3 subprime, BigNumber3 generator, BigNumber3 publicValue) {
			this.prime = prime;
			this.subprime = subprime;
			this.generator = generator;
			this.publicValue = publicValue;
		}

		/**
         * Gets the first value
         */
		public BigNumber3 GetPrime() {
			return prime;
		}

		/**
         * Gets the second value
         */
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
