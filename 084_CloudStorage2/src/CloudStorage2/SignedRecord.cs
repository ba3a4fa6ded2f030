/*
 * Holds an elliptic-curve point with its domain parameters and curve name, and serializes them as
 * an algorithm identifier carrying the curve name and the encoded point. ToBytes first selects the
 * curve by name to learn its field size. It then resizes each coordinate to that width and encodes
 * the point through EncodePublicPoint(false). Finally it wraps that encoding with the name.
 */
using System;

namespace CloudStorage2 {
	internal sealed class SignedRecord : IRecordSource, PrivateKeyInfo2, IBytesProvider, ITokenSource {
		private AffinePoint point;
		private DomainParameters domainParameters;
		private string curveName;

		/// <summary>
		/// The curve name is kept apart from domainParameters. ToBytes and Equals use only the
		/// name, while GetCurveParameters hands back the parameters as given.
		/// </summary>
		public SignedRecord(BigNumber3 x, BigNumber3 y, DomainParameters domainParameters, string curveName) {
			this.point = new AffinePoint(x, y);
			this.domainParameters = domainParameters;
			this.curveName = curveName;
		}

		public AffinePoint GetKeyPair() {
			return this.point;
		}

		public byte[] ToBytes() {
			EcCurveInfo curveInfo = new EcCurveInfo();
			curveInfo.SelectCurve(this.curveName);
			// Each coordinate is sized by curveInfo.FieldSize() so the encoded point has a fixed width.
			curveInfo.publicX = EcCurveInfo.ResizeBigEndian(this.point.GetX().ToSignedBytes(), curveInfo.FieldSize());
			curveInfo.publicY = EcCurveInfo.ResizeBigEndian(this.point.GetY().ToSignedBytes(), curveInfo.FieldSize());
			byte[] array = curveInfo.EncodePublicPoint(false);
			EcAlgorithmIdentifier algorithmIdentifier = new EcAlgorithmIdentifier();
			algorithmIdentifier.curveOid = this.curveName;
			algorithmIdentifier.curvePoint = array;
			byte[] result = algorithmIdentifier.GetEncoded();
			return result;
		}

		public DomainParameters GetCurveParameters() {
			return this.domainParameters;
		}

		public override bool Equals(object obj) {
			bool result;
			if (!(obj is SignedRecord)) {
				result = false;
			} else {
				SignedRecord other = (SignedRecord)obj;
				// Both coordinates and the curve name must match; domainParameters is not
				// compared.
				result = (this.point.GetX().Equals(other.point.GetX()) && this.point.GetY().Equals(other.point.GetY()) && this.curveName.Equals(other.curveName));
			}
			return result;
		}

		public override int GetHashCode() {
			return base.GetHashCode();
		}
	}
}
