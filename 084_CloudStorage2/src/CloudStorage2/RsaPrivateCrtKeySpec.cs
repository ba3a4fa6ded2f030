using System.Security.Cryptography;

namespace CloudStorage2 {
	/// <summary>
	/// Passes the modulus and public exponent to the base class, so GetFirst and GetSecond return
	/// them.
	/// </summary>
	internal sealed class RsaPrivateCrtKeySpec : TwoPartKeySpec {
		private BigNumber3 privateExponent = null;
		private BigNumber3 primeP = null;
		private BigNumber3 primeQ = null;
		private BigNumber3 primeExponentP = null;
		private BigNumber3 primeExponentQ = null;
		private BigNumber3 crtCoefficient = null;

		/**
		* Creates a new RSA private CRT key spec
		*
		* @param modulus The modulus
		* @param privateExponent The private exponent
		* @param publicExponent The public exponent
		* @param primeP The prime factor P
		* @param primeQ The prime factor Q
		* @param primeExponentP The exponent based on factor P
		* @param primeExponentQ The exponent based on factor Q
		* @param crtCoefficient The Chinese Remainder Theorem coefficient
		*/
		public RsaPrivateCrtKeySpec(BigNumber3 modulus, BigNumber3 privateExponent, BigNumber3 publicExponent, BigNumber3 primeP, BigNumber3 primeQ, BigNumber3 primeExponentP,
			BigNumber3 primeExponentQ, BigNumber3 crtCoefficient)
			: base(modulus, publicExponent) {
			// The six CRT values are stored exactly as given; nothing here checks that they fit
			// the modulus.
			this.privateExponent = privateExponent;
			this.primeP = primeP;
			this.primeQ = primeQ;
			this.primeExponentP = primeExponentP;
			this.primeExponentQ = primeExponentQ;
			this.crtCoefficient = crtCoefficient;
		}

		/**
         * Gets the private exponent
         * <p/>
         * @return The private exponent
         */
		public BigNumber3 GetPrivateExponent() {
			return privateExponent;
		}

		public BigNumber3 GetPrimeP() {
			return primeP;
		}

		public BigNumber3 GetPrimeQ() {
			return primeQ;
		}

		public BigNumber3 GetPrimeExponentP() {
			return primeExponentP;
		}

		public BigNumber3 GetPrimeExponentQ() {
			return primeExponentQ;
		}

		public BigNumber3 GetCrtCoefficient() {
			return crtCoefficient;
		}
	}
}
