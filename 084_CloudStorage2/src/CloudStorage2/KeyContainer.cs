using System;
using System.Collections;
using System.Security.Cryptography;

namespace CloudStorage2
{
	/// <summary>
	/// Object used to represent the cross platform KeyCertificateKeyData structure.
	/// </summary>
	internal sealed class KeyContainer
	{
		#region Key Data Members

		/// <summary>
		/// Defines the type of key stored.
		/// </summary>
		public int KeyType = 0;

    /// <summary>
    /// Represents an RSA key stored in this container.
    /// </summary>
    public RSAParameters RsaParameters = default(RSAParameters);

    /// <summary>
    /// Represents a DSA key stored in this container.
    /// </summary>
    public DSAParameters DsaParameters = default(DSAParameters);

    /// <summary>
    /// Represents an ECC key stored in this container.
    /// </summary>
    public EcCurveInfo EcParameters = new EcCurveInfo();

    /// <summary>
    /// Represents an EdDSA key stored in this container.
    /// </summary>
    public EcCurveInfo EdParameters = new EcCurveInfo();


    /// <summary>
		/// Additional or legacy properties can be stored in this table.
		/// </summary>
    public Hashtable Attributes = new Hashtable();

		#endregion

		/// <summary>
		/// Creates a new KeyCertificateKeyData object.
		/// </summary>
		public KeyContainer()
		{
			// Reset replaces the curve objects and clears Attributes, so a new container starts in
			// the same state as one that has been reset.
			Reset();
		}

		#region Methods

		/// <summary>
		/// Indicates whether this container contains a private key.
		/// </summary>
		/// <returns>True if this container contains a private key, false otherwise.</returns>
		public bool IsComplete()
		{
			switch (KeyType)
			{
				case 1:
          // An RSA key counts as complete with a modulus plus either D, or all of P, Q, DP and DQ;
          // InverseQ is not required.
          return RsaParameters.Modulus != null && RsaParameters.Modulus.Length > 0 && !(
						(RsaParameters.D == null || RsaParameters.D.Length  == 0) && (
							RsaParameters.P == null || RsaParameters.P.Length == 0 ||
							RsaParameters.Q == null || RsaParameters.Q.Length == 0 ||
							RsaParameters.DP == null || RsaParameters.DP.Length == 0 ||
							RsaParameters.DQ == null || RsaParameters.DQ.Length == 0));
				case 2:
          // A DSA key needs P, Q, G and the private value X; Y can be derived later, so it is not
          // required.
          return this.DsaParameters.P != null && this.DsaParameters.P.Length > 0 &&
              this.DsaParameters.Q != null && this.DsaParameters.Q.Length > 0 &&
							this.DsaParameters.G != null && this.DsaParameters.G.Length > 0 &&
              this.DsaParameters.X != null && this.DsaParameters.X.Length > 0;
				case 3:
          return EcParameters.privateValue != null && EcParameters.privateValue.Length > 0;
        case 4:
          return EdParameters.edPrivateValue != null && EdParameters.edPrivateValue.Length > 0;
        default:
					return false;
			}
		}

		/// <summary>
		/// Indicates whether this container's key data represents an RSA key.
		/// </summary>
		/// <returns>True if this container's key data represents an RSA key, false otherwise.</returns>
		public bool IsRsa()
		{
			return KeyType == 1;
		}

		/// <summary>
		/// Indicates whether this container's key data represents a DSA key.
		/// </summary>
		/// <returns>True if this container's key data represents a DSA key, false otherwise.</returns>
		public bool IsDsa()
		{
			return KeyType == 2;
		}

		/// <summary>
		/// Indicates whether this container's key data represents an ECC key.
		/// </summary>
		/// <returns>True if this container's key data represents an ECC key, false otherwise.</returns>
		public bool IsEc()
		{
			return KeyType == 3;
		}

    /// <summary>
    /// Indicates whether this container's key data represents an EDDSA key.
    /// </summary>
    /// <returns>True if this container's key data represents an EDDSA key, false otherwise.</returns>
    public bool IsEd()
    {
      return KeyType == 4;
    }

    /// <summary>
    /// Exports this container's RSA parameters, if export is possible (public parameters only).
    /// </summary>
    /// <returns>RSA public parameters</returns>
    public RSAParameters ExportRsaPublic()
    {
      if (KeyType == 1)
      {
        return new RSAParameters()
        {
          Exponent = RsaParameters.Exponent,
          Modulus = RsaParameters.Modulus
        };
      }
      throw new CryptoException(288,
        "Cannot export RSA parameters from a non-RSA key store.");
    }

    /// <summary>
    /// Exports this container's RSA parameters, if export is possible.
    /// </summary>
    /// <returns>RSA private parameters</returns>
    public RSAParameters ExportRsaPrivate()
    {
      if (KeyType == 1)
      {
        if (IsComplete())
        {
          RSAParameters param = new RSAParameters();
          param.Exponent = RsaParameters.Exponent;
          param.Modulus = RsaParameters.Modulus;
          param.P = RsaParameters.P;
          param.Q = RsaParameters.Q;
          param.DP = RsaParameters.DP;
          param.DQ = RsaParameters.DQ;
          param.InverseQ = RsaParameters.InverseQ;
          param.D = RsaParameters.D;
          param = CompleteRsaParameters(param);
          return param;
        }
        throw new CryptoException(288,
          "Cannot export RSA private parameters.");
      }
      throw new CryptoException(288,
          "Cannot export RSA parameters from a non-RSA key store.");
    }

    /// <summary>
    /// Exports this container's DSA parameters, if export is possible (public DSA parameters only).
    /// </summary>
    /// <returns>DSA public parameters</returns>
    public DSAParameters ExportDsaPublic()
    {
      if (KeyType == 2)
      {
        DSAParameters param = new DSAParameters();
        param.P = this.DsaParameters.P;
        param.Q = this.DsaParameters.Q;
        param.G = this.DsaParameters.G;
        // A missing Y is derived from X and written back into this container, so this public
        // export may change stored state.
        if (this.DsaParameters.Y == null)
        {
          if (this.DsaParameters.X != null)
            this.DsaParameters = CompleteDsaParameters(this.DsaParameters);
          else
            throw new CryptoException(280,
             "DSA key data contained no public or private values.");
        }

        param.Y = this.DsaParameters.Y;
        return param;
      }
      throw new CryptoException(288,
        "Cannot export DSA parameters from a non-DSA key store.");
    }

    /// <summary>
    /// Exports this container's DSA parameters, if export is possible.
    /// </summary>
    /// <returns>DSA private parameters</returns>
    public DSAParameters ExportDsaPrivate()
    {
      if (KeyType == 2)
      {
        if (IsComplete())
        {
          DSAParameters param = new DSAParameters();
          // Y is filled in and stored before copying; because IsComplete passed, P, Q, G and X are
          // present.
          this.DsaParameters = CompleteDsaParameters(this.DsaParameters);
          param.P = this.DsaParameters.P;
          param.Q = this.DsaParameters.Q;
          param.G = this.DsaParameters.G;
          param.Y = this.DsaParameters.Y;
          param.X = this.DsaParameters.X;
          return param;
        }
        throw new CryptoException(288,
          "Cannot export DSA private parameters.");
      }
      throw new CryptoException(288,
        "Cannot export DSA parameters from a non-DSA key store.");
    }

    /// <summary>
    /// Exports this container's ECC parameters, if export is possible.
    /// </summary>
    /// <returns>ECC parameters (public).</returns>
    public EcCurveInfo ExportEcPublic()
    {
      if (KeyType == 3)
      {
        EcCurveInfo param = new EcCurveInfo();
        param.curveId = EcParameters.curveId;
        param.curveParameters = EcParameters.curveParameters;
        param.publicX = EcParameters.publicX;
        param.publicY = EcParameters.publicY;
        return param;
      }
      throw new CryptoException(288,
        "Cannot export ECDSA parameters from a non-ECDSA key store.");
    }

    /// <summary>
    /// Exports this container's ECC parameters, if export is possible.
    /// </summary>
    /// <returns>ECC parameters (private).</returns>
    public EcCurveInfo ExportEcPrivate()
    {
      if (KeyType == 3)
      {
        if (IsComplete())
        {
          EcCurveInfo param = new EcCurveInfo();
          param.curveId = EcParameters.curveId;
          param.curveParameters = EcParameters.curveParameters;
          param.publicX = EcParameters.publicX;
          param.publicY = EcParameters.publicY;
          param.privateValue = EcParameters.privateValue;
          return param;
        }
        throw new CryptoException(288,
          "Cannot export ECDSA private parameters.");
      }
      throw new CryptoException(288,
        "Cannot export ECDSA parameters from a non-ECDSA key store.");
    }

    /// <summary>
    /// Exports this container's EDDSA parameters, if export is possible (public parameters only).
    /// </summary>
    /// <returns>EDDSA public parameters</returns>
    public EcCurveInfo ExportEdPublic()
    {
      if (KeyType == 4)
      {
        // For EdDSA keys, exporting the public part depends on the J() check of the parameters.
        if (EdParameters.HasPublicKey())
        {
          EcCurveInfo param = new EcCurveInfo();
          param.curveId = EdParameters.curveId;
          param.curveParameters = EdParameters.curveParameters;
          param.edPublicValue = EdParameters.edPublicValue;
          return param;
        }
        throw new CryptoException(288,
          "Cannot export EdDSA public parameters.");
      }
      throw new CryptoException(288,
        "Cannot export EdDSA parameters from a non-EdDSA key store.");
    }

    /// <summary>
    /// Exports this container's EDDSA parameters, if export is possible.
    /// </summary>
    /// <returns>EDDSA private parameters</returns>
    public EcCurveInfo ExportEdPrivate()
    {
      if (KeyType == 4)
      {
        // Exporting the private part depends on P(), not on the IsComplete check used by the other
        // key types.
        if (EdParameters.HasPrivateKey())
        {
          EcCurveInfo param = new EcCurveInfo();
          param.curveId = EdParameters.curveId;
          param.curveParameters = EdParameters.curveParameters;
          param.edPublicValue = EdParameters.edPublicValue;
          param.edPrivateValue = EdParameters.edPrivateValue;
          return param;
        }
        throw new CryptoException(288,
          "Cannot export EdDSA private parameters.");
      }
      throw new CryptoException(288,
        "Cannot export EdDSA parameters from a non-EdDSA key store.");
    }

		/// <summary>
		/// Gets the strength of this key container.
		/// </summary>
		/// <returns>An integer value representing the strength of this key container.</returns>
		///<remarks>
		/// For RSA keys, this value is equal to: (modulusLength + 4) / 8 * 8 * 8
		/// For DSA keys, this value is equal to: (primeLength + 4) / 8 * 8 * 8
		/// For ECC and EDDSA keys, the value is provided by the key parameters.
		/// </remarks>
		public int GetKeySize()
		{
			if (IsRsa())
			{
                // This is the modulus byte count rounded to the nearest multiple of 8 bytes and
                // converted to bits; for example 257 bytes give (257 + 4) / 8 * 64 = 2048.
                return (RsaParameters.Modulus.Length + 4) / 8 * 8 * 8;
            }
			else if (IsDsa())
			{
				// Same rounding as for RSA: a 128-byte P gives (128 + 4) / 8 * 64 = 1024.
				return (this.DsaParameters.P.Length + 4) / 8 * 8 * 8;
            }
			else if (IsEc())
			{
                return EcParameters.KeySize();
            }
			else if (IsEd())
			{
                return EdParameters.KeySize();
            }
            return 0;
		}

		/// <summary>
		/// Clears this object's key data to its zeroth state.
		/// </summary>
		public void Reset()
		{
			KeyType = 0;
			RsaParameters = default(RSAParameters);
			this.DsaParameters = default(DSAParameters);
			EcParameters = new EcCurveInfo();
			EdParameters = new EcCurveInfo();
			// Attributes is cleared in place rather than replaced, so a table shared with a
			// certificate store is emptied as well.
			Attributes.Clear();
		}

		/// <summary>
		/// Returns a copy of the public key data contained within this container.
		/// </summary>
		/// <returns>Another KeyCertificateKeyData object containing a copy of the data.</returns>
		public KeyContainer Clone()
		{
			// The clone keeps only public values and a fresh, empty attribute table.
			KeyContainer t = new KeyContainer();
			
			t.KeyType = KeyType;
			if (IsRsa())
			{
				t.RsaParameters = ExportRsaPublic();
			}
			else if (IsDsa())
			{
                // Cloning a DSA key may derive and store Y in this container, and throws when both
                // X and Y are absent.
                t.DsaParameters = ExportDsaPublic();
            }
			else if (IsEc())
			{
                t.EcParameters = ExportEcPublic();
            }
            else if (IsEd())
            {
                // Cloning an EdDSA key throws when the public export check fails.
                t.EdParameters = ExportEdPublic();
            }
			return t;
		}

    /// <summary>
    /// Compares the KeyCertificateKeyData properties of this KeyCertificateKeyData instance and the specified KeyCertificateKeyData instance.
    /// </summary>
    /// <param name="other"></param>
    /// <returns>bool value indicating whether or not the two KeyCertificateKeyData instances are equal.</returns>
    public bool IsSameKey(KeyContainer other)
    {
      // Keys of different types always compare as unequal, as does a pair where either side has no
      // type.
      if (IsRsa() && other.IsRsa())
      {
        return
          this.BytesEqual(RsaParameters.Exponent, other.RsaParameters.Exponent) && this.BytesEqual(RsaParameters.Modulus, other.RsaParameters.Modulus)
          && this.BytesEqual(RsaParameters.P, other.RsaParameters.P)
          && this.BytesEqual(RsaParameters.Q, other.RsaParameters.Q)
          && this.BytesEqual(RsaParameters.DP, other.RsaParameters.DP) && this.BytesEqual(RsaParameters.DQ, other.RsaParameters.DQ)
          && this.BytesEqual(RsaParameters.InverseQ, other.RsaParameters.InverseQ) && this.BytesEqual(RsaParameters.D, other.RsaParameters.D);
      }
      else if (this.IsDsa() && other.IsDsa())
      {
        // All fields are compared, including the private ones, so a public-only copy never equals
        // its full private key.
        return
          this.BytesEqual(this.DsaParameters.P, other.DsaParameters.P) && this.BytesEqual(this.DsaParameters.Q, other.DsaParameters.Q) && this.BytesEqual(this.DsaParameters.G, other.DsaParameters.G)
          && this.BytesEqual(this.DsaParameters.Y, other.DsaParameters.Y) && this.BytesEqual(this.DsaParameters.J, other.DsaParameters.J) && this.BytesEqual(this.DsaParameters.X, other.DsaParameters.X)
          && this.BytesEqual(this.DsaParameters.Seed, other.DsaParameters.Seed) && this.DsaParameters.Counter == other.DsaParameters.Counter;
      }
      else if (IsEc() && other.IsEc())
      {
        return
          EcParameters.curveId == other.EcParameters.curveId && this.BytesEqual(EcParameters.publicX, other.EcParameters.publicX) && this.BytesEqual(EcParameters.publicY, other.EcParameters.publicY) && this.BytesEqual(EcParameters.privateValue, other.EcParameters.privateValue);
      }
      else if (IsEd() && other.IsEd())
      {
        return
          EdParameters.curveId == other.EdParameters.curveId && this.BytesEqual(EdParameters.edPublicValue, other.EdParameters.edPublicValue) && this.BytesEqual(EdParameters.edPrivateValue, other.EdParameters.edPrivateValue);
      }
      return false;
    }

		#endregion

		#region Private Methods

		// Fills in the missing CRT values of RSA parameters from the private exponent and the primes.
		private RSAParameters CompleteRsaParameters(RSAParameters value)
		{
			if (value.Modulus == null)
			{
				string msg = "RSA key data contained no modulus.";
				throw new CryptoException(280, msg);
			}
			// Same rules as RsaKeyData2.BuildKey: the modulus and at least one exponent are
			// required.
			if (value.Exponent == null && value.D == null)
			{
				string msg = "RSA key data contained no public or private values.";
				throw new CryptoException(280, msg);
			}
			try
			{
				if (value.D != null)
				{
					if (value.Exponent != null &&
						value.P != null &&
                        value.Q != null)
                    {
                        BigNumber3 lpD = new BigNumber3(1, value.D);
                        BigNumber3 lpP = new BigNumber3(1, value.P);
                        BigNumber3 lpQ = new BigNumber3(1, value.Q);
                        if (value.DP == null)
						{
							// dP = d mod (p - 1), computed just as in RsaKeyData2.BuildKey so the
							// two paths agree.
							value.DP = (lpD.Mod(lpP.Subtract(BigNumber3.One))).ToSignedBytes();
						}
						if (value.DQ == null)
						{
							value.DQ = (lpD.Mod(lpQ.Subtract(BigNumber3.One))).ToSignedBytes();
						}
						if (value.InverseQ == null)
						{
							value.InverseQ = lpQ.ModInverse(lpP).ToSignedBytes();
						}
					}
				}
			}
			catch (Exception)
			{
				string msg = "Could not validate RSA key data.";
				throw new CryptoException(280, msg);
			}
			return value;
		}

    // Computes the public value of DSA parameters from the private value when it is missing.
    private DSAParameters CompleteDsaParameters(DSAParameters value)
    {
      // P and Q are checked on this container's stored parameters, not on the argument; the two
      // are the same for both callers.
      if (!(this.DsaParameters.P != null && this.DsaParameters.Q != null) || value.G == null)
      {
        string msg = "DSA key data is missing one or more parameters.";
        throw new CryptoException(280, msg);
      }
      if (value.Y == null && value.X == null)
      {
        string msg = "DSA key data contained no public or private values.";
        throw new CryptoException(280, msg);
      }
      if (value.Y == null)
      {
        BigNumber3 G = new BigNumber3(1, value.G); //G
        BigNumber3 P = new BigNumber3(1, value.P); //P
        BigNumber3 X = new BigNumber3(1, value.X); //X
        // y = g^x mod p; for example g = 2, x = 3 and p = 11 give 8.
        value.Y = G.ModPower(X, P).ToSignedBytes(); //Y
      }
      return value;
    }

    public string GetKeyName()
		{
			// An absent name gives "", never null.
			if (!Attributes.ContainsKey("__KEY_NAME__"))
				return "";
			return (string)ThreadWaiter.Lookup((IDictionary)Attributes, (object)"__KEY_NAME__");
		}

		public void SetKeyName(string sKeyName
			)
		{
			ThreadWaiter.Store(Attributes, "__KEY_NAME__", sKeyName);
		}

		public void SetPublicKeyBody(byte[] aValue)
		{
			ThreadWaiter.Store(Attributes, "__PUBLIC_KEY_PEM_BODY__", aValue);
		}

		public byte[] GetPublicKeyBody()
		{
			// An absent body gives the shared empty array rather than null.
			if (!ThreadWaiter.HasKey(Attributes, "__PUBLIC_KEY_PEM_BODY__"))
			{
				return CryptoBase.EmptyBytes;
			}
			return (byte[]) ThreadWaiter.Lookup((IDictionary)Attributes, (object)"__PUBLIC_KEY_PEM_BODY__");
		}

		private bool BytesEqual(byte[] f, byte[] c)
		{
			// Two nulls count as equal; one null and one array never do.
			if (f == null && c == null)
				return true;
			if (!(f == null || c == null))
			{
				if (BitWriter.SameBytes(f, c))
					return true;
			}
			return false;
		}
		#endregion
	}
}
