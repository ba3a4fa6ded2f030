/*
 * Base class for RSA, DSA, EC and EdDSA key data. In the shown subclasses, each sets KeyType (1,
 * 2, 3 and 4 respectively) and fills the two key slots in its Initialize method; the RSA and DSA
 * ones obtain their factory from CreateKeyFactory.
 */
namespace CloudStorage2
{
    internal abstract class KeyDataBase
    {
        public abstract int GetKeySize();

        public PrivateKeyObject GetPublicKey()
        {
            return PublicKey;
        }

        public IEncodable GetPrivateKey()
        {
            return this.PrivateKey;
        }

        public int GetKeyType()
        {
            return KeyType;
        }

        protected internal static KeyAlgorithm CreateKeyFactory(string algorithm, string provider)
        {
            // A null or empty provider falls back to the default factory.
            if (provider != null && provider.Length > 0)
            {
                return KeyAlgorithm.CreateNamed(algorithm, provider);
            }
            else
            {
                return KeyAlgorithm.Create(algorithm);
            }
        }

        /// <summary>
        /// Both slots stay null until a subclass's Initialize fills them.
        /// </summary>
        protected internal PrivateKeyObject PublicKey = null;
        protected internal IEncodable PrivateKey = null;
        protected internal int KeyType = 0;
    }
}
