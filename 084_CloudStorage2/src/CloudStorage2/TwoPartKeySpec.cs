using System.Security.Cryptography;

namespace CloudStorage2 {
	/// <summary>
	/// Base for key specs made of two numbers. The RSA factory reads the first as the modulus and
	/// the second as the public exponent.
	/// </summary>
	internal class TwoPartKeySpec : KeyParameter {
		private BigNumber3 first = null;
		private BigNumber3 second = null;

		/**
		 * Creates a new key spec made of two values
		 * <p/>
		 * @param first The first value
		 * @param second The second value
		 */
		public TwoPartKeySpec(BigNumber3 first, BigNumber3 second) {
			this.first = first;
			this.second = second;
		}

		/**
		 * Gets the first value
		 * <p/>
		 * @return The first value
		 */
		public BigNumber3 GetFirst() {
			return first;
		}

		/**
		 * Gets the second value
		 * <p/>
		 * @return The second value
		 */
		public BigNumber3 GetSecond() {
			return second;
		}
	}
}
