/*
 * Immutable carrier of a DSA public value with the domain prime, subprime and generator;
 * DsaAlgorithm.CreatePublicKey accepts only this type. The values are stored without checks, so a
 * null only shows up later, for example when GetEncoded calls ToSignedBytes on it.
 */
namespace CloudStorage2
{
    sealed class DsaPublicKeySpec : global::DsaPublicKeySpec
    {
        private BigNumber4 publicValue = null;
        private BigNumber4 prime = null;
        private BigNumber4 subPrime = null;
        private BigNumber4 generator = null;
        public DsaPublicKeySpec(BigNumber4 publicValue, BigNumber4 prime, BigNumber4 subPrime, BigNumber4 generator)
        {
            this.publicValue = publicValue;
            this.prime = prime;
            this.subPrime = subPrime;
            this.generator = generator;
        }

        public BigNumber4 PublicValue()
        {
            return publicValue;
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
