/*
 * Extends RsaPrivateKeySpec with the public exponent, the two primes, their exponents and the CRT
 * coefficient, the full set that RsaCrtPrivateKey needs for encoding and equality. The modulus and
 * private exponent go to the base constructor and are read back through the inherited accessors.
 * All values are stored as given, without checks.
 */
namespace CloudStorage2
{
    sealed class RsaCrtKeySpec : RsaPrivateKeySpec
    {
        private BigNumber4 publicExponent = null;
        private BigNumber4 primeP = null;
        private BigNumber4 primeQ = null;
        private BigNumber4 primeExponentP = null;
        private BigNumber4 primeExponentQ = null;
        private BigNumber4 crtCoefficient = null;
        /// <summary>
        /// The private exponent is the third argument, after the public exponent, so callers must
        /// pass e before d even though the base class receives only the modulus and d.
        /// </summary>
        public RsaCrtKeySpec(BigNumber4 modulus, BigNumber4 publicExponent, BigNumber4 privateExponent, BigNumber4 primeP, BigNumber4 primeQ, BigNumber4 primeExponentP, BigNumber4 primeExponentQ, BigNumber4 crtCoefficient)
             : base(modulus, privateExponent)
        {
            this.publicExponent = publicExponent;
            this.primeP = primeP;
            this.primeQ = primeQ;
            this.primeExponentP = primeExponentP;
            this.primeExponentQ = primeExponentQ;
            this.crtCoefficient = crtCoefficient;
        }
        public BigNumber4 PublicExponent()
        {
            return publicExponent;
        }
        public BigNumber4 PrimeP()
        {
            return primeP;
        }
        public BigNumber4 PrimeQ()
        {
            return primeQ;
        }
        public BigNumber4 PrimeExponentP()
        {
            return primeExponentP;
        }
        public BigNumber4 PrimeExponentQ()
        {
            return primeExponentQ;
        }
        public BigNumber4 CrtCoefficient()
        {
            return crtCoefficient;
        }
    }
}
