using System;

namespace CloudStorage2 {
	internal sealed class DsaKeyFactory : AsymmetricKeyFactory {
		internal DsaKeyFactory()
			: base(null) {
		}

		internal DsaKeyFactory(string algorithm)
			: base(algorithm) {
		}

		/**
         * Creates and returns the encoder for a DSA public key spec.
         *
         * @param keySpec Key spec
         * @return Encoder for the key spec
         * @throws Exception If the key spec is not a DSA public key spec
         */
		public override PrivateKeyInfo2 CreateKeyEncoding(KeyParameter keySpec) {
			// Only a DsaPublicKeySpec2 is accepted here; a DsaPublicKeyParamsSpec throws.
			if (!(keySpec is DsaPublicKeySpec2)) {
				throw new Exception("KeySpec must be a DSA public key spec.");
			}
			return new DsaPublicKeyEncoder((DsaPublicKeySpec2)keySpec);
		}

		/**
         * Creates and returns the encoder for a DSA key params spec.
         *
         * @param keySpec Key spec
         * @return Encoder for the key spec
         * @throws Exception If the key spec is not a DSA key params spec
         */
		public override PublicKeyInfo CreateSpecEncoding(KeyParameter keySpec) {
			// Only a DsaPublicKeyParamsSpec is accepted here; a DsaPublicKeySpec2 throws.
			if (!(keySpec is DsaPublicKeyParamsSpec)) {
				throw new Exception("KeySpec must be a DSA public key spec.");
			}
			return new DsaPublicKeyParamsEncoder((DsaPublicKeyParamsSpec)keySpec);
		}

		/// <summary>
		/// Holds the three DSA domain numbers behind the IEntryAccessor interface.
		/// </summary>
		private sealed class DsaDomainParams : IEntryAccessor {
			private BigNumber3 prime = null;
			private BigNumber3 subprime = null;
			private BigNumber3 generator = null;

			internal DsaDomainParams(BigNumber3 prime, BigNumber3 subprime, BigNumber3 generator) {
				this.prime = prime;
				this.subprime = subprime;
				this.generator = generator;
			}

			public BigNumber3 GetPrime() {
				return this.prime;
			}

			public BigNumber3 GetSubprime() {
				return this.subprime;
			}

			public BigNumber3 GetGenerator() {
				return this.generator;
			}
		}

		/// <summary>
		/// Encodes a DSA public value as a DER SubjectPublicKeyInfo with the domain parameters
		/// inline.
		/// </summary>
		private sealed class DsaPublicKeyEncoder : IRecordReader, IFolderSource, PrivateKeyInfo2, IBytesProvider {
			private BigNumber3 publicValue = null;
			private IEntryAccessor parameters = null;

			/**
             * Creates a new encoder from a DSA public key spec
             *
             * @param keySpec The key spec
             */
			internal DsaPublicKeyEncoder(DsaPublicKeySpec2 keySpec) {
				this.publicValue = keySpec.GetPrime();
				this.parameters = new DsaDomainParams(keySpec.GetSubprime(), keySpec.GetGenerator(), keySpec.GetPublicValue());
			}

			public BigNumber3 GetPublicValue() {
				return this.publicValue;
			}

			public IEntryAccessor GetParameters() {
				return this.parameters;
			}

			/// <summary>
			/// The three domain integers go in first as an inner SEQUENCE (tag 48), after the
			/// id-dsa OID in the algorithm identifier.
			/// </summary>
			public byte[] ToBytes() {
				Asn1Builder builder = new Asn1Builder();
				builder.AddPrimitive(parameters.GetPrime().ToSignedBytes(), 2);
				builder.AddPrimitive(parameters.GetSubprime().ToSignedBytes(), 2);
				builder.AddPrimitive(parameters.GetGenerator().ToSignedBytes(), 2);
				byte[] paramsSeqBytes = builder.EncodedBytes();

				builder = new Asn1Builder();
				// id-dsa object identifier.
				builder.AddOid("1.2.840.10040.4.1");
				builder.AddPrimitive(paramsSeqBytes, 48);
				byte[] algorithmIDBytes = builder.EncodedBytes();

				builder = new Asn1Builder();
				builder.AddPrimitive(publicValue.ToSignedBytes(), 2);
				byte[] yValueBytes = builder.EncodedBytes();
				// BIT STRING content starts with the unused-bit count, which is 0 here.
				byte[] yBitString = new byte[yValueBytes.Length + 1];
				Array.Copy(yValueBytes, 0, yBitString, 1, yValueBytes.Length);
				yBitString[0] = 0; // no unused bits

				builder = new Asn1Builder();
				builder.AddPrimitive(algorithmIDBytes, 48);
				builder.AddPrimitive(yBitString, 3);
				builder.MarkSequence();
				return builder.EncodedBytes();
			}

			public override int GetHashCode() {
				return base.GetHashCode();
			}

			/// <summary>
			/// Equal when the three domain values and the public value all match; any IRecordReader
			/// qualifies.
			/// </summary>
			public override bool Equals(object obj) {
				if (!(obj is IRecordReader)) {
					return false;
				} else {
					IRecordReader dsapublickey;
					IEntryAccessor dsaparams;
					dsapublickey = (IRecordReader)obj;
					dsaparams = dsapublickey.GetParameters();
					return dsaparams.GetPrime().Equals(parameters.GetPrime()) && dsaparams.GetSubprime().Equals(parameters.GetSubprime()) && dsaparams.GetGenerator().Equals(parameters.GetGenerator()) && dsapublickey.GetPublicValue().Equals(publicValue);
				}
			}
		}

		/// <summary>
		/// Same algorithm identifier as the public encoder, but the value is wrapped in an OCTET
		/// STRING (tag 4) after AddInteger(0).
		/// </summary>
		private sealed class DsaPublicKeyParamsEncoder : IObjectReader, IFolderSource, PublicKeyInfo, IBytesProvider {
			private BigNumber3 publicValue = null;
			private IEntryAccessor parameters = null;

			/**
             * Creates a new encoder from a DSA key params spec
             *
             * @param keySpec The key spec
             */
			internal DsaPublicKeyParamsEncoder(DsaPublicKeyParamsSpec keySpec) {
				this.publicValue = keySpec.GetPrime();
				this.parameters = new DsaDomainParams(keySpec.GetSubprime(), keySpec.GetGenerator(), keySpec.GetPublicValue());
			}

			public BigNumber3 GetPublicValue() {
				return this.publicValue;
			}

			public IEntryAccessor GetParameters() {
				return this.parameters;
			}

			public byte[] ToBytes() {
				Asn1Builder builder = new Asn1Builder();
				builder.AddPrimitive(parameters.GetPrime().ToSignedBytes(), 2);
				builder.AddPrimitive(parameters.GetSubprime().ToSignedBytes(), 2);
				builder.AddPrimitive(parameters.GetGenerator().ToSignedBytes(), 2);
				byte[] paramsSeqBytes = builder.EncodedBytes();

				builder = new Asn1Builder();
				builder.AddOid("1.2.840.10040.4.1");
				builder.AddPrimitive(paramsSeqBytes, 48);
				byte[] algorithmIDBytes = builder.EncodedBytes();

				builder = new Asn1Builder();
				builder.AddPrimitive(this.publicValue.ToSignedBytes(), 2);
				byte[] xValueBytes = builder.EncodedBytes();

				builder = new Asn1Builder();
				builder.AddInteger(0);
				builder.AddPrimitive(algorithmIDBytes, 48);
				builder.AddPrimitive(xValueBytes, 4);
				builder.MarkSequence();
				return builder.EncodedBytes();
			}

			public override int GetHashCode() {
				return base.GetHashCode();
			}

			public override bool Equals(object obj) {
				if (!(obj is IObjectReader)) {
					return false;
				} else {
					IObjectReader dsaprivatekey;
					IEntryAccessor dsaparams;
					dsaprivatekey = (IObjectReader)obj;
					dsaparams = dsaprivatekey.GetParameters();
					return dsaparams.GetPrime().Equals(parameters.GetPrime()) && dsaparams.GetSubprime().Equals(parameters.GetSubprime()) && dsaparams.GetGenerator().Equals(parameters.GetGenerator()) && dsaprivatekey.GetPublicValue().Equals(publicValue);
				}
			}
		}
	}
}
