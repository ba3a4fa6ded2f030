/*
 * Stores a modulus and public exponent unchecked. RsaKeyFactory.CreateKeyEncoding accepts only
 * this type, and its encoder writes both values as INTEGERs.
 */
using System.Security.Cryptography;

namespace CloudStorage2 {
	internal sealed class RsaPublicKeySpec2 : KeyParameter {
		private BigNumber3 modulus = null;
		private BigNumber3 publicExponent = null;

		public RsaPublicKeySpec2(BigNumber3 modulus, BigNumber3 publicExponent) {
			this.modulus = modulus;
			this.publicExponent = publicExponent;
		}

		public BigNumber3 GetModulus() {
			return modulus;
		}

		public BigNumber3 GetPublicExponent() {
			return publicExponent;
		}
	}
}
