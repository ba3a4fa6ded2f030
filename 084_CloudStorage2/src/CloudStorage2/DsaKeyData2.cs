using System;

namespace CloudStorage2
{
	/// <summary>
	/// Object that defines a container for a DSA key.
	/// </summary>
	internal sealed class DsaKeyData2 : KeyDataBase2
	{
    /// <summary>
    /// Creates a new DsaKeyContainer object.
    /// </summary>
    public DsaKeyData2()
      : base()
    {
      this.KeyType = 2; // DSA algorithm
    }

		/// <summary>
		/// Builds the DSA key from the stored values.
		/// </summary>
		/// <param name="algorithmHints">Optional algorithm hints.</param>
    public void BuildKey(string algorithmHints)
    {
      // All three domain parameters p, q and g are required before either value is considered.
      if (!(this.PrimeP != null && this.PrimeQ != null) || this.Generator == null)
      {
        string rs = "DSA key data is missing one or more parameters.";
        throw new CryptoException(280, rs);
      }

      if (PublicValue == null && PrivateValue == null)
      {
        string rs = "DSA key data contained no public or private values.";
        throw new CryptoException(280, rs);
      }

      // A missing public value is derived as y = g^x mod p; for example g = 2, x = 3 and p = 11
      // give 8.
      if (PublicValue == null)
      {
        PublicValue = Generator.ModPower(PrivateValue, PrimeP);
      }

      try
      {
        AsymmetricKeyFactory xkf = CreateKeyFactory("DSA", algorithmHints);

        // This check is always true at this point, because y was derived above whenever it was
        // missing.
        if (PublicValue != null)
        {
          PrivateKey = xkf.CreateKeyEncoding(
            new DsaPublicKeySpec2(PublicValue, PrimeP, PrimeQ, Generator));
        }

        if (PrivateValue != null)
        {
          PublicKey = xkf.CreateSpecEncoding(
            new DsaPublicKeyParamsSpec(PrivateValue, PrimeP, PrimeQ, Generator));
        }
      }
      catch (Exception)
      {
        string rs = "Could not validate DSA key data.";
        throw new CryptoException(280, rs);
      }
		}

		public override int GetKeySize()
		{
			// The key size is the bit length of p, or 0 when p is absent.
			return PrimeP != null ? PrimeP.BitLength() : 0;
		}

		/// <summary>
		/// Represents the PrivateKey of the key.
		/// </summary>
		public BigNumber3 PrivateValue = null;
		/// <summary>
		/// Represents the P of the key.
		/// </summary>
		public BigNumber3 PrimeP = null;
		/// <summary>
		/// Represents the Q of the key.
		/// </summary>
		public BigNumber3 PrimeQ = null;
		/// <summary>
		/// Represents the G of the key.
		/// </summary>
		public BigNumber3 Generator = null;
		/// <summary>
		/// Represents the PublicKey of the key.
		/// </summary>
		public BigNumber3 PublicValue = null;
	}
}
