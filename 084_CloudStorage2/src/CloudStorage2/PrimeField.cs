/*
 * A prime field for elliptic curves, holding a positive modulus p that EcCurve uses to range-check
 * coefficients. Equality and the hash code both depend on p alone, so two instances with the same
 * p behave the same as dictionary keys.
 */
using System;

namespace CloudStorage2
{
    sealed class PrimeField : EcField
    {
        private BigNumber4 prime = null;
        
        public PrimeField(BigNumber4 prime)
        {
            if (prime == null)
                throw new NullReferenceException("P is null");
            // Only a P with Sign() == 1 is accepted; other values throw.
            if (!(prime.Sign() == 1))
                throw new ArgumentException("P is not positive");
            
            this.prime = prime;
        }
        public int BitLength()
        {
            // Returns prime.GetBitLength(), the field size in bits.
            return prime.GetBitLength();
        }
        public BigNumber4 Prime()
        {
            return prime;
        }
        public override bool Equals(Object obj)
        {
            if (obj == null) return false;
            
            if (this == obj) return true;
            if (obj.GetType() != GetType()) return false;
            
            return prime.Equals(((PrimeField)obj).prime);
        }
        public override int GetHashCode()
        {
            return prime.GetHashCode();
        }
    }
}
