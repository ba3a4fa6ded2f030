/*
 * Abstract factory for key objects: CreateNamed maps the exact key type string "RSA" or "DSA" to
 * RsaAlgorithm or DsaAlgorithm, and that subclass turns a spec into a public or private key.
 * Matching is case-sensitive, so "rsa" throws, and a null keyType throws on the Equals call.
 */
using System;

namespace CloudStorage2
{
    abstract class KeyAlgorithm
    {
        protected string algorithmName = null;
        protected KeyAlgorithm(string name)
        {
            algorithmName = name;
        }
        public static KeyAlgorithm Create(string keyType)
        {
            return CreateNamed(keyType, null);
        }
        public static KeyAlgorithm CreateNamed(string keyType, string name)
        {
            if (keyType.Equals("RSA"))
            {
                return new RsaAlgorithm(name);
            }
            else if (keyType.Equals("DSA"))
            {
                return new DsaAlgorithm(name);
            }
            else
            {
                throw new Exception("Unknown private key algorithm: " + keyType);
            }
        }
        /// <summary>
        /// Both methods take the shared base spec type, and each subclass checks the concrete type
        /// at runtime.
        /// </summary>
        public abstract IEncodable CreatePublicKey(global::DsaPublicKeySpec keySpec);
        public abstract PrivateKeyObject CreatePrivateKey(global::DsaPublicKeySpec keySpec);
    }
}
