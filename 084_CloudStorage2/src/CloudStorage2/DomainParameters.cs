using System;

namespace CloudStorage2 {
	/// <summary>
	/// A set of EC domain parameters.
	/// </summary>
	internal sealed class DomainParameters {
		/// <summary>
		/// EC domain: curve, base point, order and cofactor, all checked in the constructor.
		/// </summary>
		private EllipticCurve curve = null;
		private AffinePoint generator = null;
		private BigNumber3 order = null;
		private int cofactor = 0;

		/// <summary>
		/// The set of EC domain parameters used by every ECKey managed.
		/// </summary>
		public DomainParameters(EllipticCurve curve, AffinePoint generator, BigNumber3 order, int cofactor) {
			if (curve == null)
				throw new System.NullReferenceException("Curve is null");
			if (generator == null)
				throw new System.NullReferenceException("G is null");
			if (order == null)
				throw new System.NullReferenceException("N is null");
			// The order must have Sign() equal to 1 (reported as "not positive"), and the cofactor
			// must be at least 1. Zero fails both checks.
			if (order.Sign() != 1)
				throw new System.ArgumentException("N is not positive");
			if (cofactor <= 0)
				throw new System.ArgumentException("H is not positive");

			this.curve = curve;
			this.generator = generator;
			this.order = order;
			this.cofactor = cofactor;
		}

		/// <summary>
		/// Returns the EC curve domain for this set of parameters.
		/// </summary>
		/// <returns>The EC curve domain for this set of parameters.</returns>
		public EllipticCurve GetCurve() {
			return curve;
		}

		/// <summary>
		/// Returns the EC curve generator based on G.
		/// </summary>
		/// <returns>The EC curve generator.</returns>
		public AffinePoint GetGenerator() {
			return generator;
		}

		/// <summary>
		/// Returns the EC curve's order, N.
		/// </summary>
		/// <returns>The order, N.</returns>
		public BigNumber3 GetOrder() {
			return order;
		}
	}
}
