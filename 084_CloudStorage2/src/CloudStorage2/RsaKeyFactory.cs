using System;
using System.Security.Cryptography;
using System.Text;

namespace CloudStorage2 {
	/**
     * Supports RSA keys.
     */
	internal sealed class RsaKeyFactory : AsymmetricKeyFactory {
		internal RsaKeyFactory()
			: base(null) {
		}

		internal RsaKeyFactory(string algorithm)
			: base(algorithm) {
		}

		/**
         * Creates and returns the encoder for an RSA public key spec.
         *
         * @param keySpec Key spec
         * @return Encoder for the key spec
         * @throws Exception If the key spec is not an RSA public key spec
         */
		public override PrivateKeyInfo2 CreateKeyEncoding(KeyParameter keySpec) {
			// Only an RsaPublicKeySpec2 is accepted; any other spec type, null included, throws.
			if (!(keySpec is RsaPublicKeySpec2)) {
				throw new Exception("KeySpec must be an RSA public key spec.");
			}
			RsaPublicKeySpec2 rsakeyspec = (RsaPublicKeySpec2)keySpec;
			return new RsaPublicKeyEncoder(rsakeyspec);
		}

		/**
         * Creates and returns the encoder for a two-part or CRT RSA key spec.
         *
         * @param keySpec Key spec
         * @return Encoder for the key spec
         * @throws Exception If the key spec is not an RSA key spec
         */
		public override PublicKeyInfo CreateSpecEncoding(KeyParameter keySpec) {
			if (!(keySpec is TwoPartKeySpec)) {
				throw new Exception("KeySpec must be an RSA public key spec.");
			}
			// This test must come before the TwoPartKeySpec fallback. RsaPrivateCrtKeySpec derives
			// from TwoPartKeySpec, so after a reorder CRT keys would get the two-value encoder.
			if (keySpec is RsaPrivateCrtKeySpec) {
				RsaPrivateCrtKeySpec rsaprivatecrtkeyspec = (RsaPrivateCrtKeySpec)keySpec;
				return new RsaPrivateKeyParamsEncoder(rsaprivatecrtkeyspec);
			}
			TwoPartKeySpec rsaprivatekeyspec = (TwoPartKeySpec)keySpec;
			return new RsaPublicKeyParamsEncoder(rsaprivatekeyspec);
		}

		/// <summary>
		/// Encodes an RSA public key as a DER SubjectPublicKeyInfo.
		/// </summary>
		private sealed class RsaPublicKeyEncoder : IStreamReader, PrivateKeyInfo2, IBytesProvider, IBaseReader {
			private BigNumber3 modulus = null;
			private BigNumber3 publicExponent = null;

			internal RsaPublicKeyEncoder(RsaPublicKeySpec2 keySpec) {
				this.modulus = keySpec.GetModulus();
				this.publicExponent = keySpec.GetPublicExponent();
			}

			public BigNumber3 GetPublicExponent() {
				return publicExponent;
			}

			public BigNumber3 GetModulus() {
				return modulus;
			}

			/// <summary>
			/// Output is SEQUENCE { SEQUENCE { OID, AddNull() }, BIT STRING { SEQUENCE { INTEGER n,
			/// INTEGER e } } }. DER tag 48 is SEQUENCE, 3 is BIT STRING and 2 is INTEGER.
			/// </summary>
			public byte[] ToBytes() {
				Asn1Builder builder = new Asn1Builder();
				// rsaEncryption object identifier.
				builder.AddOid("1.2.840.113549.1.1.1");
				builder.AddNull();
				byte[] algIdBytes = builder.EncodedBytes();

				builder = new Asn1Builder();
				builder.AddPrimitive(modulus.ToSignedBytes(), 2);
				builder.AddPrimitive(publicExponent.ToSignedBytes(), 2);
				builder.MarkSequence();
				byte[] pKeyBytes = builder.EncodedBytes();
				// A DER BIT STRING begins with a count of unused trailing bits; the key is whole
				// bytes, so that count is 0.
				byte[] bitStringKeyBytes = new byte[pKeyBytes.Length + 1];
				Array.Copy(pKeyBytes, 0, bitStringKeyBytes, 1, pKeyBytes.Length);
				bitStringKeyBytes[0] = 0; // no unused bits

				builder = new Asn1Builder();
				builder.AddPrimitive(algIdBytes, 48);
				builder.AddPrimitive(bitStringKeyBytes, 3);
				builder.MarkSequence();
				return builder.EncodedBytes();
			}

			public override int GetHashCode() {
				return base.GetHashCode();
			}

			public override bool Equals(object obj) {
				if (!(obj is IStreamReader)) {
					return false;
				} else {
					IStreamReader rsaPublicKey;
					rsaPublicKey = (IStreamReader)obj;
					// Matches any IStreamReader with the same modulus and exponent, not only this
					// class.
					return rsaPublicKey.GetModulus().Equals(modulus) && rsaPublicKey.GetPublicExponent().Equals(publicExponent);
				}
			}
		}

		private sealed class RsaPublicKeyParamsEncoder : IEntryReader, PublicKeyInfo, IBytesProvider, IBaseReader {
			private BigNumber3 modulus = null;
			private BigNumber3 publicExponent = null;

			/**
                 * Creates a new encoder from a two-part key spec
                 *
                 * @param keySpec The key spec
                 */
			internal RsaPublicKeyParamsEncoder(TwoPartKeySpec keySpec) {
				this.modulus = keySpec.GetFirst();
				this.publicExponent = keySpec.GetSecond();
			}

			public BigNumber3 GetPublicExponent() {
				return this.publicExponent;
			}

			public BigNumber3 GetModulus() {
				return this.modulus;
			}

			/// <summary>
			/// Returns null rather than an encoding.
			/// </summary>
			public byte[] ToBytes() {
				return null;
			}

			public override int GetHashCode() {
				return base.GetHashCode();
			}

			public override bool Equals(object obj) {
				if (!(obj is IEntryReader)) {
					return false;
				} else {
					IEntryReader rsaprivatekey;
					rsaprivatekey = (IEntryReader)obj;
					// Matches any IEntryReader with the same modulus and public exponent.
					return rsaprivatekey.GetModulus().Equals(this.modulus) && rsaprivatekey.GetPublicExponent().Equals(this.publicExponent);
				}
			}
		}

		/// <summary>
		/// Holds all eight RSA CRT values and encodes them as a DER private key wrapper.
		/// </summary>
		private sealed class RsaPrivateKeyParamsEncoder : IFullReader, IEntryReader, PublicKeyInfo, IBytesProvider, IBaseReader {
			private BigNumber3 modulus = null;
			private BigNumber3 publicExponent = null;
			private BigNumber3 privateExponent = null;
			private BigNumber3 primeP = null;
			private BigNumber3 primeQ = null;
			private BigNumber3 primeExponentP = null;
			private BigNumber3 primeExponentQ = null;
			private BigNumber3 crtCoefficient = null;

			/**
                 * Creates a new encoder from an RSA private CRT key spec
                 *
                 * @param keySpec The key spec
                 */
			internal RsaPrivateKeyParamsEncoder(RsaPrivateCrtKeySpec keySpec) {
				this.modulus = keySpec.GetFirst();
				this.publicExponent = keySpec.GetSecond();
				this.privateExponent = keySpec.GetPrivateExponent();
				this.primeP = keySpec.GetPrimeP();
				this.primeQ = keySpec.GetPrimeQ();
				this.primeExponentP = keySpec.GetPrimeExponentP();
				this.primeExponentQ = keySpec.GetPrimeExponentQ();
				this.crtCoefficient = keySpec.GetCrtCoefficient();
			}

			public BigNumber3 GetPrivateExponent() {
				return this.privateExponent;
			}

			public BigNumber3 GetPrimeP() {
				return this.primeP;
			}

			public BigNumber3 GetPrimeQ() {
				return this.primeQ;
			}

			public BigNumber3 GetPrimeExponentP() {
				return this.primeExponentP;
			}

			public BigNumber3 GetPrimeExponentQ() {
				return this.primeExponentQ;
			}

			public BigNumber3 GetCrtCoefficient() {
				return this.crtCoefficient;
			}

			public BigNumber3 GetPublicExponent() {
				return this.publicExponent;
			}

			public BigNumber3 GetModulus() {
				return this.modulus;
			}

			/// <summary>
			/// The eight integers are nested as an OCTET STRING (tag 4) after the algorithm
			/// identifier SEQUENCE. AddInteger(0) is written first in both sequences.
			/// </summary>
			public byte[] ToBytes() {
				Asn1Builder builder = new Asn1Builder();
				builder.AddOid("1.2.840.113549.1.1.1");
				builder.AddNull();
				byte[] algIdBytes = builder.EncodedBytes();

				builder = new Asn1Builder();
				builder.AddInteger(0);
				builder.AddPrimitive(this.modulus.ToSignedBytes(), 2);
				builder.AddPrimitive(this.privateExponent.ToSignedBytes(), 2);
				builder.AddPrimitive(this.publicExponent.ToSignedBytes(), 2);
				builder.AddPrimitive(this.primeP.ToSignedBytes(), 2);
				builder.AddPrimitive(this.primeQ.ToSignedBytes(), 2);
				builder.AddPrimitive(this.primeExponentP.ToSignedBytes(), 2);
				builder.AddPrimitive(this.primeExponentQ.ToSignedBytes(), 2);
				builder.AddPrimitive(this.crtCoefficient.ToSignedBytes(), 2);
				builder.MarkSequence();
				byte[] privKeyBytes = builder.EncodedBytes();

				builder = new Asn1Builder();
				builder.AddInteger(0);
				builder.AddPrimitive(algIdBytes, 48);
				builder.AddPrimitive(privKeyBytes, 4);
				builder.MarkSequence();
				return builder.EncodedBytes();
			}

			public override int GetHashCode() {
				return base.GetHashCode();
			}

			/// <summary>
			/// Equal only when all eight values match.
			/// </summary>
			public override bool Equals(object obj) {
				if (!(obj is IFullReader)) {
					return false;
				} else {
					IFullReader rsaprivatecrtkey;
					rsaprivatecrtkey = (IFullReader)obj;
					return rsaprivatecrtkey.GetModulus().Equals(this.modulus) && rsaprivatecrtkey.GetPrivateExponent().Equals(this.privateExponent) && rsaprivatecrtkey.GetPublicExponent().Equals(this.publicExponent) && rsaprivatecrtkey.GetPrimeP().Equals(this.primeP) && rsaprivatecrtkey.GetPrimeQ().Equals(this.primeQ) && rsaprivatecrtkey.GetPrimeExponentP().Equals(this.primeExponentP) && rsaprivatecrtkey.GetPrimeExponentQ().Equals(this.primeExponentQ) && rsaprivatecrtkey.GetCrtCoefficient().Equals(this.crtCoefficient);
				}
			}
		}
	}
}
