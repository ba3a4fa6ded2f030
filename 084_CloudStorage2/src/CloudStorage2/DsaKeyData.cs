/*
 * Collects DSA domain parameters and key values and turns them into key objects through a key
 * factory. Initialize requires Prime, SubPrime and Generator plus at least one of PrivateValue and
 * PublicValue. It derives the public value from the private one when it is missing, and wraps any
 * factory failure in a CodecException with code 280.
 */
namespace CloudStorage2
{
    internal sealed class DsaKeyData : KeyDataBase
    {
        public BigNumber4 PrivateValue = null;
        public BigNumber4 Prime = null;
        public BigNumber4 SubPrime = null;
        public BigNumber4 Generator = null;
        public BigNumber4 PublicValue = null;

        public DsaKeyData()
        {
            // Key type 2 marks DSA among the KeyDataBase subclasses.
            KeyType = 2;
        }

        public void Initialize(string provider)
        {
            if (!(Prime != null && SubPrime != null) || Generator == null)
            {
                string message = "DSA key data is missing one or more parameters.";
                throw new CodecException(280, message);
            }
            if (PublicValue == null && PrivateValue == null)
            {
                string message = "DSA key data contained no public or private values.";
                throw new CodecException(280, message);
            }
            if (PublicValue == null)
            {
                // The public value is Generator to the power PrivateValue, mod Prime; for example,
                // 2, 3 and 11 give 8. After this step PublicValue is always set, so the first
                // branch below runs on every path.
                PublicValue = Generator.ModPow(PrivateValue, Prime);
            }
            try
            {
                KeyAlgorithm factory = KeyDataBase.CreateKeyFactory("DSA", provider);
                if (PublicValue != null)
                {
                    this.PrivateKey = factory.CreatePublicKey(new DsaPublicKeySpec(PublicValue, Prime, SubPrime, Generator));
                }
                if (PrivateValue != null)
                {
                    PublicKey = factory.CreatePrivateKey(new DsaPrivateKeySpec(PrivateValue, Prime, SubPrime, Generator));
                }
            }
            catch (System.Exception)
            {
                string message = "Could not validate DSA key data.";
                throw new CodecException(280, message);
            }
        }

        /// <summary>
        /// Returns the bit length of Prime, for example 2048 for a 2048-bit prime, or 0 when Prime
        /// is unset.
        /// </summary>
        public override int GetKeySize()
        {
            return Prime != null ? Prime.BitLength() : 0;
        }
    }
}
