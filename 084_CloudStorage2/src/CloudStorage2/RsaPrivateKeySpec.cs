/*
 * Minimal RSA private spec holding a modulus and private exponent, stored without checks. It is
 * not sealed because RsaCrtKeySpec extends it, and RsaAlgorithm tests for that subclass to decide
 * which key class to build.
 */
namespace CloudStorage2
{
    class RsaPrivateKeySpec : global::DsaPublicKeySpec
    {
        private BigNumber4 modulus = null;
        private BigNumber4 privateExponent = null;
        public RsaPrivateKeySpec(BigNumber4 modulus, BigNumber4 privateExponent)
        {
            this.modulus = modulus;
            this.privateExponent = privateExponent;
        }
        public BigNumber4 Modulus()
        {
            return modulus;
        }
        public BigNumber4 PrivateExponent()
        {
            return privateExponent;
        }
    }
}
