using System;

namespace CloudStorage2
{
	/// <summary>
	/// Object that defines a container for an RSA key.
	/// </summary>
	internal sealed class RsaKeyData2 : KeyDataBase2
	{
		/// <summary>
		/// Creates a new RsaKeyContainer object.
		/// </summary>
		public RsaKeyData2() : base()
		{
			KeyType = 1; // RSA algorithm
		}

		/// <summary>
		/// Builds the RSA key from the stored values.
		/// </summary>
		/// <param name="algorithmHints">Optional algorithm hints.</param>
    public void BuildKey(string algorithmHints)
		{
			// The modulus is needed in every case, for both the public and the private encoding.
			if (Modulus == null)
			{
				string rs = "RSA key data contained no modulus.";
				throw new CryptoException(280, rs);
			}

      // At least one exponent is needed, or no key of either kind could be built.
      if (PublicExponent == null && PrivateExponent == null)
			{
				string rs = "RSA key data contained no public or private values.";
				throw new CryptoException(280, rs);
			}
      try
      {
        AsymmetricKeyFactory xkf = CreateKeyFactory("RSA", algorithmHints);

        // The encoding built from the public values is stored in PrivateKey, and the one built
        // from the private values in PublicKey.
        if (PublicExponent != null)
        {
          PrivateKey = xkf.CreateKeyEncoding(
            new RsaPublicKeySpec2(Modulus, PublicExponent));
        }

        if (PrivateExponent != null)
        {
          // The CRT form is used only when e, p and q are all known; missing CRT values are
          // derived first, and any that were supplied are kept.
          if (PublicExponent != null && PrimeP != null && PrimeQ != null)
          {
            if (ExponentP == null)
            {
              // Derived CRT exponent: dP = d mod (p - 1); for example d = 2753 and p = 61 give
              // 2753 mod 60 = 53.
              ExponentP = PrivateExponent.Mod(PrimeP.Subtract(BigNumber3.One));
            }
            if (ExponentQ == null)
            {
              ExponentQ = PrivateExponent.Mod(PrimeQ.Subtract(BigNumber3.One));
            }
            if (Coefficient == null)
            {
              // Coefficient is q^-1 mod p; for p = 61 and q = 53 it is 38, since 53 * 38 = 2014 =
              // 33 * 61 + 1.
              Coefficient = PrimeQ.ModInverse(PrimeP);
            }
            PublicKey = xkf.CreateSpecEncoding(
              new RsaPrivateCrtKeySpec(
                Modulus, PublicExponent, PrivateExponent, PrimeP, PrimeQ, ExponentP, ExponentQ, Coefficient));
          }
          else
          {
            // Without the primes, or without e, only the modulus and private exponent form of the
            // key can be built.
            PublicKey = xkf.CreateSpecEncoding(new TwoPartKeySpec(Modulus, PrivateExponent));
          }
        }
      }
      catch (Exception)
      {
        // The underlying cause is discarded; every factory or arithmetic failure is reported as
        // code 280.
        string g = "Could not validate RSA key data.";
        throw new CryptoException(280, g);
      }
		}

		public override int GetKeySize()
		{
			// This is the bit length of the modulus, not the byte count used by
			// KeyContainer.GetKeySize.
			return Modulus != null ? Modulus.BitLength() : 0;
		}

		/// <summary>
		/// Represents the Modulus of the key.
		/// </summary>
		public BigNumber3 Modulus = null;
		/// <summary>
		/// Represents the Exponent of the key.
		/// </summary>
		public BigNumber3 PublicExponent = null;
		/// <summary>
		/// Represents the D of the key.
		/// </summary>
		public BigNumber3 PrivateExponent = null;
		/// <summary>
		/// Represents the P of the key.
		/// </summary>
		public BigNumber3 PrimeP = null;
		/// <summary>
		/// Represents the Q of the key.
		/// </summary>
		public BigNumber3 PrimeQ = null;
		/// <summary>
		/// Represents the DP of the key.
		/// </summary>
		public BigNumber3 ExponentP = null;
		/// <summary>
		/// Represents the DQ of the key.
		/// </summary>
		public BigNumber3 ExponentQ = null;
		/// <summary>
		/// Represents the InverseQ of the key.
		/// </summary>
		public BigNumber3 Coefficient = null;
	}
}
