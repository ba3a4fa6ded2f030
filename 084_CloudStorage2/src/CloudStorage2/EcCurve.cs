/*
 * Describes an elliptic curve by its field, its coefficients a and b, and an optional seed. The
 * constructor rejects null field and coefficients, then range-checks the coefficients when the
 * field is a PrimeField. The seed passes through StringUtil.Duplicate both when stored and when
 * returned by Seed(). Equals compares field, both coefficients and seed contents, and GetHashCode
 * mixes the same components.
 */
using System;
using System.Linq;

namespace CloudStorage2
{
    sealed class EcCurve
    {
        private EcField field = null;
        private BigNumber4 coefficientA = null;
        private BigNumber4 coefficientB = null;
        private byte[] seed = null;
        public EcCurve(EcField field, BigNumber4 a, BigNumber4 b, byte[] seed)
        {
            if (field == null)
            {
                throw new NullReferenceException("field is null");
            }
            if (a == null)
            {
                throw new NullReferenceException("first coefficient is null");
            }
            if (b == null)
            {
                throw new NullReferenceException("second coefficient is null");
            }
            // These checks run after the null tests, so ValidateCoefficient never receives a null
            // value.
            ValidateCoefficient(field, a, "first coefficient");
            ValidateCoefficient(field, b, "second coefficient");
            this.field = field;
            coefficientA = a;
            coefficientB = b;
            // A null seed stays null, and Seed() and Equals treat that as a state of its own.
            if (seed != null)
            {
                this.seed = StringUtil.Duplicate(seed);
            }
        }
        public EcField Field()
        {
            return field;
        }
        public BigNumber4 CoefficientA()
        {
            return coefficientA;
        }
        public BigNumber4 CoefficientB()
        {
            return coefficientB;
        }
        public byte[] Seed()
        {
            return seed == null ? null : StringUtil.Duplicate(seed);
        }
        public override bool Equals(Object obj)
        {
            if (obj == null) return false;
            
            if (this == obj) return true;
            if (obj.GetType() != GetType()) return false;
  
            EcCurve curve = (EcCurve)obj;

            // Two null seeds match, and a null seed never matches a non-null one; otherwise the
            // bytes are compared with SequenceEqual.
            return field.Equals(curve.field)
                                && coefficientA.Equals(curve.coefficientA)
                                && coefficientB.Equals(curve.coefficientB)
                                && (seed == null ? curve.seed == null : curve.seed != null && seed.SequenceEqual(curve.seed));
        }
        public override int GetHashCode()
        {
            // The shifts spread the three component hashes; the seed contributes only its length,
            // for example 20 for a 20-byte seed, which stays consistent with Equals because equal
            // seeds have equal lengths.
            return (field.GetHashCode() << 6)
                                + (coefficientA.GetHashCode() << 4)
                                + (coefficientB.GetHashCode() << 2)
                                + (seed == null ? 0 : seed.Length);
        }
        /// <summary>
        /// Only a PrimeField is range-checked; with any other EcField type the coefficients are
        /// accepted as given. The size check runs before the sign check.
        /// </summary>
        private static  void ValidateCoefficient(EcField field, BigNumber4 value, string name)
        {
            if (field is PrimeField)
            {

                BigNumber4 prime = ((PrimeField)field).Prime();
                // Values where prime.CompareTo(value) is not 1 are rejected as too large.
                if (!(prime.CompareTo(value) == 1))
                    throw new ArgumentException(name + " is too large");
                if (value.Sign() < 0)
                    throw new ArgumentException(name + " is negative");
            }
        }
    }
    
    
}
