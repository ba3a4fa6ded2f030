/*
 * Carries an RSA modulus and public exponent, stored without checks, for
 * RsaAlgorithm.CreatePublicKey, which rejects every other spec type.
 */
namespace CloudStorage2
{
    sealed class RsaPublicKeySpec : global::DsaPublicKeySpec
    {
        private BigNumber4 modulus = null;
        private BigNumber4 publicExponent = null;
        public RsaPublicKeySpec(BigNumber4 modulus, BigNumber4 publicExponent)
        {
            this.modulus = modulus;
            this.publicExponent = publicExponent;
        }
        public BigNumber4 Modulus()
        {
            return modulus;
        }
        public BigNumber4 PublicExponent()
        {
            return publicExponent;
        }
    }
}
