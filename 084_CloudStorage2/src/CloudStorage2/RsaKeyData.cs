/*
 * Collects RSA key values and builds key objects from them through a key factory. Initialize
 * requires Modulus and at least one exponent, and builds a public object when PublicExponent is
 * set. The private object uses CRT form, with missing CRT values filled in, when PublicExponent
 * and both primes are known; otherwise it uses the modulus and private exponent only. Failures are
 * wrapped in code 280.
 */
namespace CloudStorage2
{
    internal sealed class RsaKeyData : KeyDataBase
    {
        public BigNumber4 Modulus = null;
        public BigNumber4 PublicExponent = null;
        public BigNumber4 PrivateExponent = null;
        public BigNumber4 Prime1 = null;
        public BigNumber4 Prime2 = null;
        public BigNumber4 Exponent1 = null;
        public BigNumber4 Exponent2 = null;
        public BigNumber4 Coefficient = null;

        public RsaKeyData()
        {
            // Key type 1 marks RSA among the KeyDataBase subclasses.
            KeyType = 1;
        }

        public void Initialize(string provider)
        {
            if (this.Modulus == null)
            {
                string message = "RSA key data contained no modulus.";
                throw new CodecException(280, message);
            }
            if (PublicExponent == null && this.PrivateExponent == null)
            {
                string message = "RSA key data contained no public or private values.";
                throw new CodecException(280, message);
            }
            try
            {
                KeyAlgorithm factory = KeyDataBase.CreateKeyFactory("RSA", provider);
                if (PublicExponent != null)
                {
                    this.PrivateKey = factory.CreatePublicKey(new RsaPublicKeySpec(this.Modulus, PublicExponent));
                }
                if (this.PrivateExponent != null)
                {
                    // Missing CRT values are derived. For example, primes 5 and 11 with private
                    // exponent 27 give Exponent1 = 27 mod 4 = 3, Exponent2 = 27 mod 10 = 7, and
                    // Coefficient = the inverse of 11 mod 5 = 1.
                    if (PublicExponent != null && Prime1 != null && Prime2 != null)
                    {
                        if (this.Exponent1 == null)
                        {
                            this.Exponent1 = this.PrivateExponent.Mod(Prime1.Subtract(BigNumber4.One));
                        }
                        if (Exponent2 == null)
                        {
                            Exponent2 = this.PrivateExponent.Mod(Prime2.Subtract(BigNumber4.One));
                        }
                        if (Coefficient == null)
                        {
                            Coefficient = Prime2.ModInverse(Prime1);
                        }
                        PublicKey = factory.CreatePrivateKey(new RsaCrtKeySpec(this.Modulus, PublicExponent, this.PrivateExponent, Prime1, Prime2, this.Exponent1, Exponent2, Coefficient));
                    }
                    else
                    {
                        // Without the public exponent or either prime, only the modulus and
                        // private exponent are used.
                        PublicKey = factory.CreatePrivateKey(new RsaPrivateKeySpec(this.Modulus, this.PrivateExponent));
                    }
                }
            }
            catch (System.Exception)
            {
                string message = "Could not validate RSA key data.";
                throw new CodecException(280, message);
            }
        }

        public override int GetKeySize()
        {
            // Returns the bit length of the modulus, for example 55 gives 6, or 0 when Modulus is
            // unset.
            return this.Modulus != null ? this.Modulus.BitLength() : 0;
        }
    }
}
