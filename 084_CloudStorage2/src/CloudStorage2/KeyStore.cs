/*
 * KeyStore holds one asymmetric key of a kind chosen by the integer keyType (1 RSA, 2 DSA, 3
 * ECDSA, 4 EdDSA), plus a metadata table for a key name and a public key PEM body. Callers set
 * keyType and fill the matching parameter field. HasRequiredValues then decides whether private
 * material is present, and the Export methods copy the relevant fields into a new struct, throwing
 * CodecException on a type mismatch or missing values. RSA private export and both DSA exports
 * derive missing values with BigNumber4 arithmetic. Clone keeps only public parts, and Reset
 * empties everything, metadata included.
 */
using System;
using System.Collections;
using System.Security.Cryptography;

namespace CloudStorage2
{
	internal sealed class KeyStore
	{
		/// <summary>
		/// 0 after Reset means empty; any value outside 1 to 4 makes HasRequiredValues return
		/// false, every Is method return false and GetKeySize return 0.
		/// </summary>
		public int	keyType;

		public RSAParameters RsaParameters = new RSAParameters();

		public DSAParameters DsaParameters = new DSAParameters();

		public EcParams EcdsaParameters = new EcParams();

		public EcParams EdDsaParameters = new EcParams();

		/// <summary>
		/// Only the fixed keys used by the name and PEM body accessors are read here; the table is
		/// not copied by Clone.
		/// </summary>
		public Hashtable metadata = new Hashtable();

		public KeyStore()
		{
			// Starts as an empty store with keyType 0, so every Export method throws until the
			// caller sets keyType.
			Reset();
		}

		public bool HasRequiredValues()
		{
			switch (keyType)
			{
				case 1:
					// Needs a modulus plus either D or the full CRT set P, Q, DP, DQ; Exponent and
					// InverseQ are not checked here. A key with only Modulus and D passes.
					return (this.RsaParameters.Modulus != null && this.RsaParameters.Modulus.Length > 0) && (((this.RsaParameters.D != null && this.RsaParameters.D.Length > 0) || ((((this.RsaParameters.P != null && this.RsaParameters.P.Length > 0) && (this.RsaParameters.Q != null && this.RsaParameters.Q.Length > 0)) && (this.RsaParameters.DP != null && this.RsaParameters.DP.Length > 0)) && (this.RsaParameters.DQ != null && this.RsaParameters.DQ.Length > 0))));
				case 2:
					// Y is not required because CompleteDsaParameters can derive it from G, X and
					// P.
					return (DsaParameters.P != null && DsaParameters.P.Length > 0) && (DsaParameters.Q != null && DsaParameters.Q.Length > 0) && (DsaParameters.G != null && DsaParameters.G.Length > 0) && (DsaParameters.X != null && DsaParameters.X.Length > 0);
				case 3:
					// Only the private scalar is checked; the curve and public point may still be
					// empty.
					return (EcdsaParameters.privateValue != null && EcdsaParameters.privateValue.Length > 0);
				case 4:
					return (EdDsaParameters.edPrivateValue != null && EdDsaParameters.edPrivateValue.Length > 0);
				default:
					{
						return false;
					}
			}
		}

		public bool IsRsa()
		{
			return (keyType == 1);
		}

		public bool IsDsa()
		{
			return (keyType == 2);
		}

		public bool IsEcdsa()
		{
			return (keyType == 3);
		}

		public bool IsEdDsa()
		{
			return (keyType == 4);
		}

		public RSAParameters ExportRsaPublicParameters()
		{
			if (keyType == 1)
			{
				// No presence check: fields can come back null, and the arrays are shared with
				// this store rather than copied.
				return (new RSAParameters
				{
					Exponent = this.RsaParameters.Exponent,
					Modulus = this.RsaParameters.Modulus
				});
			}
			throw new CodecException(288, "Cannot export RSA parameters from a non-RSA key store.");
		}

		public RSAParameters ExportRsaPrivateParameters()
		{
			if(keyType == 1)
			{
				if(HasRequiredValues())
				{
					KeyStore dIObject = this;
					RSAParameters _in = new RSAParameters();
					_in.Exponent = dIObject.RsaParameters.Exponent;
					_in.Modulus = dIObject.RsaParameters.Modulus;
					_in.P = dIObject.RsaParameters.P;
					_in.Q = dIObject.RsaParameters.Q;
					_in.DP = dIObject.RsaParameters.DP;
					_in.DQ = dIObject.RsaParameters.DQ;
					_in.InverseQ = dIObject.RsaParameters.InverseQ;
					_in.D = dIObject.RsaParameters.D;

					// The derived DP, DQ and InverseQ land only in the returned copy; this store's
					// RsaParameters is left unchanged.
					return this.CompleteRsaParameters(_in);
				}
				throw new CodecException(288, "Cannot export RSA private parameters.");
			}
			throw new CodecException(288, "Cannot export RSA parameters from a non-RSA key store.");
		}

		public DSAParameters ExportDsaPublicParameters()
		{
			if (keyType == 2)
			{
				KeyStore dIObject = this;

				DSAParameters _in = new DSAParameters();
				_in.P = dIObject.DsaParameters.P;
				_in.Q = dIObject.DsaParameters.Q;
				_in.G = dIObject.DsaParameters.G;

				// A missing Y is derived and written back into this store, so later exports reuse
				// it and Clone can mutate its source.
				if(dIObject.DsaParameters.Y == null)
				{
					if (dIObject.DsaParameters.X != null)
					{
						dIObject.DsaParameters = CompleteDsaParameters(dIObject.DsaParameters);
					}
					else
					{
						throw new CodecException(280, "DSA key data contained no public or private values.");
					}
				}

				_in.Y = dIObject.DsaParameters.Y;
				return _in;
			}
			throw new CodecException(288, "Cannot export DSA parameters from a non-DSA key store.");
		}

		public DSAParameters ExportDsaPrivateParameters()
		{
			if (keyType == 2)
			{
				if (HasRequiredValues())
				{
					KeyStore dIObject = this;

					DSAParameters _in = new DSAParameters();
					// Y is recomputed only when it is null; an existing Y is kept as is.
					dIObject.DsaParameters = CompleteDsaParameters(dIObject.DsaParameters);
					_in.P = dIObject.DsaParameters.P;
					_in.Q = dIObject.DsaParameters.Q;
					_in.G = dIObject.DsaParameters.G;
					_in.Y = dIObject.DsaParameters.Y;
					_in.X = dIObject.DsaParameters.X;

					return _in;
				}
				throw new CodecException(288, "Cannot export DSA private parameters.");
			}
			throw new CodecException(288, "Cannot export DSA parameters from a non-DSA key store.");
		}

		public EcParams ExportEcdsaPublicParameters()
		{
			if(keyType == 3)
			{
				// Unlike the EdDSA export, this checks nothing, so empty coordinates are copied as
				// null.
				EcParams _in = new EcParams();
				_in.curveId = this.EcdsaParameters.curveId;
				_in.curveParameters = this.EcdsaParameters.curveParameters;
				_in.publicX = this.EcdsaParameters.publicX;
				_in.publicY = this.EcdsaParameters.publicY;

				return _in;
			}
			throw new CodecException(288, "Cannot export ECDSA parameters from a non-ECDSA key store.");
		}

		public EcParams ExportEcdsaPrivateParameters()
		{
			if (keyType == 3)
			{
				if (HasRequiredValues())
				{
					EcParams _in = new EcParams();

					_in.curveId = this.EcdsaParameters.curveId;
					_in.curveParameters = this.EcdsaParameters.curveParameters;
					_in.publicX = this.EcdsaParameters.publicX;
					_in.publicY = this.EcdsaParameters.publicY;
					_in.privateValue = this.EcdsaParameters.privateValue;

					return _in;
				}
				throw new CodecException(288, "Cannot export ECDSA private parameters.");
			}
			throw new CodecException(288, "Cannot export ECDSA parameters from a non-ECDSA key store.");
		}

		public EcParams ExportEdDsaPublicParameters()
		{
			if (keyType == 4)
			{
				// HasPublicKey is an EcParams check, so an EdDSA store without a public value
				// throws even when a private value is present.
				if (this.EdDsaParameters.HasPublicKey())
				{
					EcParams _in = new EcParams();
					_in.curveId = this.EdDsaParameters.curveId;
					_in.curveParameters = this.EdDsaParameters.curveParameters;
					_in.edPublicValue = this.EdDsaParameters.edPublicValue;

					return _in;
				}

				throw new CodecException(288, "Cannot export EdDSA public parameters.");
			}
			throw new CodecException(288, "Cannot export EdDSA parameters from a non-EdDSA key store.");
		}

		public EcParams ExportEdDsaPrivateParameters()
		{
			if (keyType == 4)
			{
				if (this.EdDsaParameters.HasPrivateKey())
				{
					EcParams _in = new EcParams();
					_in.curveId = this.EdDsaParameters.curveId;
					_in.curveParameters = this.EdDsaParameters.curveParameters;
					_in.edPublicValue = this.EdDsaParameters.edPublicValue;
					_in.edPrivateValue = this.EdDsaParameters.edPrivateValue;

					return _in;
				}

				throw new CodecException(288, "Cannot export EdDSA private parameters.");
			}
			throw new CodecException(288, "Cannot export EdDSA parameters from a non-EdDSA key store.");
		}

		public int GetKeySize()
		{
			if (IsRsa())
			{
				// Rounds the byte length to the nearest multiple of 8 bytes, then converts to
				// bits. A 257-byte modulus with a sign byte gives (261/8)*64 = 2048, and 251 bytes
				// gives 31*64 = 1984. Modulus must be non-null.
				return (this.RsaParameters.Modulus.Length + 4) / 8 * 8 * 8;
			}
			if (this.IsDsa())
			{
				return (this.DsaParameters.P.Length + 4) / 8 * 8 * 8;
			}
			if(this.IsEcdsa())
			{
				return this.EcdsaParameters.KeySize();
			}
			else if(this.IsEdDsa())
			{
				return this.EdDsaParameters.KeySize();
			}
			
			// Reached for keyType 0 or any unknown type.
			return 0;
		}

		/// <summary>
		/// Produces a public-only copy with empty metadata. It can throw, for example for a DSA key
		/// with neither Y nor X, or an EdDSA key without a public value.
		/// </summary>
		public KeyStore Clone()
		{
			KeyStore dIObject = new KeyStore();
			dIObject.keyType = this.keyType;
			
			if(this.IsRsa())
			{
				dIObject.RsaParameters = this.ExportRsaPublicParameters();
			}
			else if(this.IsDsa())
			{
				dIObject.DsaParameters = this.ExportDsaPublicParameters();
			}
			else if(this.IsEcdsa())
			{
				dIObject.EcdsaParameters = this.ExportEcdsaPublicParameters();
			}
			else if(this.IsEdDsa())
			{
				dIObject.EdDsaParameters = this.ExportEdDsaPublicParameters();
			}
			
			return dIObject;
		}

		/// <summary>
		/// Every field is compared, private ones included. A public-only Clone of a key that holds
		/// D therefore does not match its source. Keys of different types never match.
		/// </summary>
		public bool MatchesKey(KeyStore other)
		{
			if (this.IsRsa() && other.IsRsa())
			{
				return this.BytesEqual(this.RsaParameters.Exponent, other.RsaParameters.Exponent) && this.BytesEqual(this.RsaParameters.Modulus, other.RsaParameters.Modulus) && this.BytesEqual(this.RsaParameters.P, other.RsaParameters.P) && this.BytesEqual(this.RsaParameters.Q, other.RsaParameters.Q) && this.BytesEqual(this.RsaParameters.DP, other.RsaParameters.DP) && this.BytesEqual(this.RsaParameters.DQ, other.RsaParameters.DQ) && this.BytesEqual(this.RsaParameters.InverseQ, other.RsaParameters.InverseQ) && this.BytesEqual(this.RsaParameters.D, other.RsaParameters.D);
			}
			else if (this.IsDsa() && other.IsDsa())
			{
				return this.BytesEqual(this.DsaParameters.P, other.DsaParameters.P) && this.BytesEqual(this.DsaParameters.Q, other.DsaParameters.Q) && this.BytesEqual(this.DsaParameters.G, other.DsaParameters.G) && this.BytesEqual(this.DsaParameters.Y, other.DsaParameters.Y) && this.BytesEqual(this.DsaParameters.J, other.DsaParameters.J) && this.BytesEqual(this.DsaParameters.X, other.DsaParameters.X) && this.BytesEqual(this.DsaParameters.Seed, other.DsaParameters.Seed) && this.DsaParameters.Counter == other.DsaParameters.Counter;
			}
			else if (this.IsEcdsa() && other.IsEcdsa())
			{
				// curveParameters is not compared; only the curve id and the point and scalar
				// bytes are.
				return this.EcdsaParameters.curveId == other.EcdsaParameters.curveId && this.BytesEqual(this.EcdsaParameters.publicX, other.EcdsaParameters.publicX) && this.BytesEqual(this.EcdsaParameters.publicY, other.EcdsaParameters.publicY) && this.BytesEqual(this.EcdsaParameters.privateValue, other.EcdsaParameters.privateValue);
			}
			else if(this.IsEdDsa() && other.IsEdDsa())
			{
				return this.EdDsaParameters.curveId == other.EdDsaParameters.curveId && this.BytesEqual(this.EdDsaParameters.edPublicValue, other.EdDsaParameters.edPublicValue) && this.BytesEqual(this.EdDsaParameters.edPrivateValue, other.EdDsaParameters.edPrivateValue);
			}

			return false;
		}

		public void Reset()
		{
			// The metadata table is cleared in place, so the same Hashtable instance survives a
			// Reset.
			this.keyType = 0;
			this.RsaParameters = new RSAParameters();
			this.DsaParameters = new DSAParameters();
			this.EcdsaParameters = new EcParams();
			this.EdDsaParameters = new EcParams();
			this.metadata.Clear();
		}

		/// <summary>
		/// Takes the struct by value and returns the completed copy. It throws code 280 when the
		/// modulus is absent or when both the exponent and D are absent.
		/// </summary>
		private RSAParameters CompleteRsaParameters(RSAParameters parameters)
		{
			if (parameters.Modulus == null)
			{
				string text = "RSA key data contained no modulus.";
				throw new CodecException(280, text);
			}
			if (parameters.Exponent == null && parameters.D == null)
			{
				string text2 = "RSA key data contained no public or private values.";
				throw new CodecException(280, text2);
			}
			
			try
			{
				// Derivation runs only when D, Exponent, P and Q are all present; otherwise
				// missing CRT values stay null.
				if (parameters.D != null && parameters.Exponent != null && parameters.P != null && parameters.Q != null)
				{
					BigNumber4 privateExponent = new BigNumber4(1, parameters.D);
					BigNumber4 prime1 = new BigNumber4(1, parameters.P);
					BigNumber4 prime2 = new BigNumber4(1, parameters.Q);

					if(parameters.DP == null)
					{
						// DP = D mod (P-1). With D=7 and P=5 this gives 7 mod 4 = 3.
						parameters.DP = privateExponent.Modulo(prime1.Minus(BigNumber4.ValueOne)).ToSignedBytes();
					}

					if (parameters.DQ == null)
					{
						parameters.DQ = privateExponent.Modulo(prime2.Minus(BigNumber4.ValueOne)).ToSignedBytes();
					}

					if (parameters.InverseQ == null)
					{
						// InverseQ = Q^-1 mod P. With Q=3 and P=5 this gives 2, since 3*2 = 6 ≡ 1.
						parameters.InverseQ = prime2.InverseMod(prime1).ToSignedBytes();
					}
				}
			}
			catch (Exception)
			{
				string text3 = "Could not validate RSA key data.";
				throw new CodecException(280, text3);
			}

			return parameters;
		}

		private DSAParameters CompleteDsaParameters(DSAParameters parameters)
		{
			// P and Q are read from this store while G comes from the argument; both callers pass
			// this.DsaParameters, so they agree.
			if (this.DsaParameters.P == null || this.DsaParameters.Q == null || parameters.G == null)
			{
				string text = "DSA key data is missing one or more parameters.";
				throw new CodecException(280, text);
			}
			if (parameters.Y == null && parameters.X == null)
			{
				string text2 = "DSA key data contained no public or private values.";
				throw new CodecException(280, text2);
			}
			if(parameters.Y == null)
			{
				BigNumber4 generator = new BigNumber4(1, parameters.G);
				BigNumber4 prime = new BigNumber4(1, parameters.P);
				BigNumber4 privateKey = new BigNumber4(1, parameters.X);

				// Y = G^X mod P. With G=2, X=3 and P=11 this gives 8.
				parameters.Y = generator.ModPower(privateKey, prime).ToSignedBytes();
			}
			return parameters;
		}

		public string GetKeyName()
		{
			// An absent name yields an empty string instead of throwing.
			if (!this.metadata.ContainsKey("__KEY_NAME__"))
			{
				return "";
			}
			return (string)NetHelpers.SyncGet(this.metadata, "__KEY_NAME__");
		}

		public void SetKeyName(string name)
		{
			NetHelpers.SyncSet(this.metadata, "__KEY_NAME__", name);
		}

		public void SetPublicKeyPemBody(byte[] body)
		{
			NetHelpers.SyncSet(this.metadata, "__PUBLIC_KEY_PEM_BODY__", body);
		}

		public byte[] GetPublicKeyPemBody()
		{
			if (!NetHelpers.SyncContains(this.metadata, "__PUBLIC_KEY_PEM_BODY__"))
			{
				// When no body has been stored, the shared CryptoProviderBase.emptyBytes value is
				// returned.
				return CryptoProviderBase.emptyBytes;
			}
			return (byte[])NetHelpers.SyncGet(this.metadata, "__PUBLIC_KEY_PEM_BODY__");
		}

		/// <summary>
		/// Two nulls count as equal and one null as unequal; otherwise the contents are compared
		/// with ByteBuffer3.SameBytes.
		/// </summary>
		private bool BytesEqual(byte[] left, byte[] right)
		{
			if (left == null && right == null)
			{
				return true;
			}
			if (left != null && right != null && ByteBuffer3.SameBytes(left, right))
			{
				return true;
			}
			return false;
		}
	}
}
