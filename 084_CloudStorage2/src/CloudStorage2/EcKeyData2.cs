using System;
using System.Security.Cryptography;

namespace CloudStorage2
{
	/// <summary>
	/// Object that defines a container for an ECDSA key.
	/// </summary>
	internal sealed class EcKeyData2 : KeyDataBase2
	{
    /// <summary>
    /// Represents the X part of the public point Q of the key.
    /// </summary>
    public BigNumber3 PublicX = null;

    /// <summary>
    /// Represents the Y part of the public point Q of the key.
    /// </summary>
    public BigNumber3 PublicY = null;

    /// <summary>
    /// Represents the private value D of the key.
    /// </summary>
    public BigNumber3 PrivateValue = null;

    // Curve Type of the ECC Key
    public int CurveId = -1;


    /// <summary>
    /// Creates a new EccKeyContainer object.
    /// </summary>
    public EcKeyData2():base()
		{
      this.KeyType = 3; // ECDSA algorithm
		}

		/// <summary>
		/// Builds the ECDSA key from the stored values.
		/// </summary>
		/// <param name="algorithmHints">Optional algorithm hints.</param>
    public void BuildKey(string algorithmHints)
    {
      // -1 is the unset sentinel for CurveId, the field's initial value.
      if (CurveId == -1)
      {
        string rs = "EC key data contained no EC parameter.";
        throw new CryptoException(280, rs);
      }

      // A public point counts only when both X and Y are present, and a half point is treated as
      // absent.
      if ((PublicX == null || PublicY == null)
        && PrivateValue == null)
      {
        string rs = "EC key data contained no public or private values.";
        throw new CryptoException(280, rs);
      }

      try
      {
        string curveOidBase64 = EcCurveInfo.CurveOidOf(CurveId);
        DomainParameters eparams = EcKeyData2.GetCurveParameters(CurveId);
        // The encoding built from the public point is stored in PrivateKey, and the private-value
        // encoding in PublicKey, matching the other key types.
        if (PublicX != null && PublicY != null)
        {
          PrivateKey = new SignedRecord(PublicX, PublicY, eparams, curveOidBase64);
        }

        if (PrivateValue != null)
        {
          // PublicX and PublicY may be null here when only the private value was supplied.
          PublicKey = new EcPrivateKeyInfo(PrivateValue, PublicX, PublicY, eparams, curveOidBase64);
        }
      }
      catch (Exception)
      {
        string rs = "Could not validate EC key data.";
        throw new CryptoException(280, rs);
      }
    }

    /// <summary>
    /// Returns the bit size of the EC key.
    /// </summary>
    /// <returns>bit size of the EC key</returns>
    public override int GetKeySize()
    {
      // The size comes from the curve table rather than from the key values, and an unset curve
      // gives 0.
      return (CurveId == -1) ? 0 : EcCurveInfo.KeySizeOf(CurveId);
    }

    public static DomainParameters GetCurveParameters(int curveType)
    {
      try
      {
        // CryptographicException is rewrapped as CryptoException code 280; any other exception
        // passes through unchanged.
        return CreateCurveParameters(curveType);
      }
      catch (CryptographicException ex)
      {
        throw new CryptoException(280, ex.Message);
      }
    }

    public static DomainParameters CreateCurveParameters(int curveType)
    {
      int keyCurveOid = EcCurveInfo.CurveDefinitionIdOf(curveType);
      CurveInfo curve = CurveInfo.FromId(keyCurveOid);
      // An unknown curve surfaces as code 280 through GetCurveParameters.
      if (curve == null)
        throw new CryptographicException("Error decoding key: Unsupported EC curve.");

      // Each curve value is built with sign 1, so the table bytes are read as non-negative
      // magnitudes.
      EllipticCurve ellipticCurve = new EllipticCurve(new PrimeField2(new BigNumber3(1, curve.Prime)),
        new BigNumber3(1, curve.A), new BigNumber3(1, curve.B), null);

      DomainParameters eParam = new DomainParameters(ellipticCurve, new AffinePoint
        (new BigNumber3(1, curve.GeneratorX), new BigNumber3(1, curve.GeneratorY))
        , new BigNumber3(1, curve.Order), curve.Cofactor);

      return eParam;
    }

    /// <summary>
    /// Check if curve name exists.
    /// </summary>
    /// <param name="name">curve name to check</param>
    /// <returns>curve value</returns>
    public static int GetCurveIdByName(string name)
    {
      return EcCurveInfo.FindCurveId(name);
    }

    /// <summary>
    /// Identify EC curve.
    /// </summary>
    /// <param name="curveType">curve identifier</param>
    /// <returns>curve name or curve OID</returns>
    public static string GetCurveName(int curveType)
    {
      // Ids 0 to 2 have fixed short names; -1 gives null, and any other id is resolved through the
      // curve table.
      if (curveType == -1)
        return null;
      else if(curveType == 0)
      {
        return "nistp256";
      }
      else if (curveType == 1)
      {
        return "nistp384";
      }
      else if (curveType == 2)
      {
        return "nistp521";
      }
      else
        return EcCurveInfo.CurveNameOf(curveType);
    }

    /// <summary>
    /// Identifies the EC curve from its domain parameters.
    /// </summary>
    /// <param name="key">key parameters</param>
    /// <returns>curve identifier</returns>
    public static int GetCurveIdFromParameters(DomainParameters key)
    {
      // Null parameters give -1, the same unset sentinel that CurveId uses.
      if (key == null)
        return -1;
      else
      {
        PrimeField2 field = (PrimeField2)key.GetCurve().GetField();
        // The curve is identified by its full parameter set, including the seed, rather than by
        // name.
        CurveInfo curve = new CurveInfo(ToBytes(field.GetPrime()), ToBytes(key.GetCurve().GetA()),
          ToBytes(key.GetCurve().GetB()), ToBytes(key.GetGenerator().GetX()), ToBytes(key.GetGenerator().GetY()),
          ToBytes(key.GetOrder()), key.GetCurve().GetSeed());
        int i = curve.GetId();
        return EcCurveInfo.FromCurveDefinitionId(i);
      }
    }

    /// <summary>
    /// Convert bignumber to byte array.
    /// </summary>
    /// <param name="bigInt">bignumber</param>
    /// <returns>byte array</returns>
    protected internal static byte[] ToBytes(BigNumber3 bigInt)
    {
      if (bigInt == null)
      {
        return null;
      }
      return bigInt.ToSignedBytes();
    }
  }
}
