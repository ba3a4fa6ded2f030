using System;

namespace CloudStorage2
{
	/// <summary>
	/// Object that defines a container for an EdDSA key.
	/// </summary>
  internal sealed class EdDsaKeyData2 : KeyDataBase2
  {
    public int Algorithm;
    public byte[] RawPrivateKey;
    public byte[] RawPublicKey;
    public string Context;

    public EdDsaKeyData2()
    {
    }

    /// <summary>
    /// Note the crossover: the public bytes argument goes to RawPrivateKey and the private bytes
    /// argument goes to RawPublicKey.
    /// </summary>
    public EdDsaKeyData2(int bKeyType, byte[] bPublicKeyBytes, byte[] bPrivateKeyBytes, string sAlgorithHints, string sCertSubject)
    {
      Algorithm = bKeyType;
      RawPrivateKey = bPublicKeyBytes;
      RawPublicKey = bPrivateKeyBytes;
      Context = sAlgorithHints;
      Initialize(sCertSubject);
    }
    
    public override int GetKeySize()
		{
      // Priority goes to the bit length of the private payload, then to the public bytes, and
      // finally to 0.
      if (PrivateKey != null)
        return ((BitPayload)PrivateKey).GetBitLength();
      else if (PublicKey != null)
        return ((EdDsaEncodedKey)PublicKey).GetKeySize();
      else
        return 0;
		}

    public void Initialize(string sCertSubject)
    {
      if (RawPublicKey == null && RawPrivateKey == null)
        throw new CryptoException("EdDsa key data contained no public or private values.");

      KeyType = 4;
      // Constructing the algorithm validates the Algorithm value and throws before any key object
      // is created.
      EdAlgorithm edDsaKeyParams = new EdAlgorithm(Algorithm);

      try
			{

        // RawPrivateKey feeds the object stored in PrivateKey, and RawPublicKey feeds the one
        // stored in PublicKey.
        if (RawPrivateKey != null)
          PrivateKey = new BitPayload(RawPrivateKey, edDsaKeyParams);

        if (RawPublicKey != null)
          PublicKey = new EdDsaEncodedKey(RawPublicKey, RawPrivateKey, Context, edDsaKeyParams);
			}
      catch (Exception)
			{
				throw new CryptoException(280,
					"Could not validate EdDSA key data.");
			}
		}

    /// <summary>
    /// Retrieves the ASN.1 OID corresponding to the Curve type of the EdDSA key.
    /// </summary>
    /// <param name="iCurveType">Type of the EdDSA key.</param>
    /// <returns>ASN.1 OID corresponding to the Curve type of the EdDSA key.</returns>
    public static string GetOid(int iCurveType)
    {
      // Only the values 3 and 4 have an identifier; the other accepted values 5 and 6 return an
      // empty string.
      if (iCurveType == 3)
        return "1.3.101.112";
      else if (iCurveType == 4)
        return "1.3.101.113";
      else
        return "";
    }

  }
}
