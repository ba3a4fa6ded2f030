/*
 * Bundles the curve, generator point, order and cofactor of an elliptic-curve domain. Construction
 * rejects null references and an order or cofactor that is not positive. The fields are private
 * and only have getters, so an instance does not change after construction.
 */
using System;

namespace CloudStorage2
{
    
 

    sealed class EcDomainParameters
    {
        private EcCurve curve = null;
        private EcPoint generator = null;
        private BigNumber4 order = null;
        private int cofactor = 0;

        /// <summary>
        /// All references must be non-null; N must have Sign() == 1 and H must be above zero, or
        /// construction throws.
        /// </summary>
        public EcDomainParameters(EcCurve curve, EcPoint generator, BigNumber4 order, int cofactor)
        {
            if (curve == null) throw new NullReferenceException("Curve is null");
            if (generator == null) throw new NullReferenceException("G is null");
            if (order == null) throw new NullReferenceException("N is null");
            if (!(order.Sign() == 1)) throw new ArgumentException("N is not positive");
            // For example, a cofactor of 1 passes, while 0 or -4 throws.
            if (!(cofactor > 0)) throw new ArgumentException("H is not positive");
            this.curve = curve;
            this.generator = generator;
            this.order = order;
            this.cofactor = cofactor;
        }
        public EcCurve Curve()
        {
            return curve;
        }
        public EcPoint Generator()
        {
            return generator;
        }
        public BigNumber4 Order()
        {
            return order;
        }
    }
}
