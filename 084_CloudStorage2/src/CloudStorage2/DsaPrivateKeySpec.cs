/*
 * Immutable carrier of a DSA private value together with the domain prime, subprime and generator.
 * DsaAlgorithm.CreatePrivateKey requires this exact type and copies each value into its key
 * object. The arguments are stored as given, with no null or range checks.
 */
namespace CloudStorage2
{
    sealed class DsaPrivateKeySpec : global::DsaPublicKeySpec
    {
        private BigNumber4 privateValue = null;
        private BigNumber4 prime = null;
        private BigNumber4 subPrime = null;
        private BigNumber4 generator = null;
        public DsaPrivateKeySpec(BigNumber4 privateValue, BigNumber4 prime, BigNumber4 subPrime, BigNumber4 generator)
        {
            this.privateValue = privateValue;
            this.prime = prime;
            this.subPrime = subPrime;
            this.generator = generator;
        }

        public BigNumber4 PrivateValue()
        {
            return privateValue;
        }

        public BigNumber4 Prime()
        {
            return prime;
        }

        public BigNumber4 SubPrime()
        {
            return subPrime;
        }

        public BigNumber4 Generator()
        {
            return generator;
        }
    }
}
