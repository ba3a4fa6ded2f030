/*
 * An affine elliptic-curve point with x and y coordinates, plus a single Infinity instance whose
 * coordinates are null. The public constructor requires both coordinates; the private one exists
 * only to build Infinity.
 */
using System;

namespace CloudStorage2
{
    sealed class EcPoint
    {
        static readonly public EcPoint Infinity = new EcPoint();

        private BigNumber4 x = null;
        private BigNumber4 y = null;
        private EcPoint()
        {
            x = y = null;
        }
        public EcPoint(BigNumber4 x, BigNumber4  y)
        {
            if (x == null || y == null)
            {
                throw new NullReferenceException("Affine coordinate x or y is null");
            }
            this.x = x;
            this.y = y;
        }
        public BigNumber4 X()
        {
            return x;
        }
        public BigNumber4 Y()
        {
            return y;
        }
        public override bool Equals(Object obj)
        {
            if (obj == null) return false;
            
            if (this == obj) return true;
            // Infinity compared with any other object returns false here, before its null
            // coordinates could be read.
            if (this == Infinity) return false;

            if (obj.GetType() != GetType()) return false;
            
            return (x.Equals(((EcPoint)obj).x) && y.Equals(((EcPoint)obj).y));
        }
        public override int GetHashCode()
        {
            // Infinity hashes to 0; for Infinity the Equals call returns through the reference
            // check before any coordinate is dereferenced.
            if (Equals(Infinity)) return 0;
            return (x.GetHashCode() << 5 + y.GetHashCode());
        }
    }
}
