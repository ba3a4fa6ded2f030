using System;

namespace CloudStorage2 {
	/// <summary>
	///  This is a class for a point in affine coordinates.
	/// </summary>
	internal sealed class AffinePoint {
		/**
         * The affine x-coordinate of this point.  Is <code>null</code>
         * for the point at infinity.
         */
		private BigNumber3 x = null;

		/**
         * The affine y-coordinate of this point.  Is <code>null</code>
         * for the point at infinity.
         */
		private BigNumber3 y = null;

		/// <summary>
		/// The single point at infinity. Its x and y are null, and the public constructor rejects
		/// null, so this is the only instance with null coordinates.
		/// </summary>
		public static readonly AffinePoint Infinity = new AffinePoint();

		private AffinePoint() {
			this.x = this.y = null;
		}

		public AffinePoint(BigNumber3 x, BigNumber3 y) {
			if (x == null || y == null) {
				throw new NullReferenceException("Affine coordinate x or y is null");
			}

			this.x = x;
			this.y = y;
		}

		public BigNumber3 GetX() {
			return x;
		}

		public BigNumber3 GetY() {
			return y;
		}

		public override bool Equals(object obj) {
			if (obj == null)
				return false;

			if (this == obj)
				return true;

			// After the reference check above, Infinity equals only itself. This also keeps the
			// null x of Infinity from being dereferenced below.
			if (this == Infinity)
				return false;

			if (obj.GetType() != this.GetType())
				return false;

			return x.Equals(((AffinePoint)obj).x) && y.Equals(((AffinePoint)obj).y);
		}

		public override int GetHashCode() {
			// Infinity hashes to 0, which avoids reading its null coordinates.
			if (this.Equals(Infinity))
				return 0;

			return x.GetHashCode() << 5 + y.GetHashCode();
		}
	}
}
