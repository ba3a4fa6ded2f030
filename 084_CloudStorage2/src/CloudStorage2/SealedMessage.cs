/*
 * Stores an elliptic-curve point with domain parameters and a curve OID. Seal writes both
 * coordinates at the curve's field size into EcParams and encodes the point. It then wraps that
 * encoding with the curve OID in an EcPublicKeyAlgorithm. GetEncoded returns the same bytes as
 * Seal.
 */
using System;
namespace CloudStorage2 {
    internal sealed class SealedMessage : EcPublicKey, IEncodable, IPayload, IIdentified {
      private EcPoint point;
      private EcDomainParameters domain;
      private string curveOid;
      /// <summary>
      /// a and c become the point's X and Y, d is what GetRecipient returns, and e is the curve OID
      /// Seal selects.
      /// </summary>
      public SealedMessage(BigNumber4 a, BigNumber4 c, EcDomainParameters d, string e) {
        point = new EcPoint(a, c);
        domain = d;
        curveOid = e;
      }
      public EcPoint GetKeys() {
        return point;
      }
      public byte[] Seal() {
        EcParams a = new EcParams();
        a.SelectCurve(curveOid);
        // The curve is set first, so both coordinates are converted with the same a.FieldSize() value for
        // that curve.
        a.publicX = EcParams.ResizeBigEndian(point.X().ToSignedBytes(), a.FieldSize());
        a.publicY = EcParams.ResizeBigEndian(point.Y().ToSignedBytes(), a.FieldSize());
        byte[] c = a.EncodePublicPoint(false);
        EcPublicKeyAlgorithm d = new EcPublicKeyAlgorithm();
        d.CurveOid = curveOid;
        d.Parameters = c;
        byte[] e = d.GetEncodedBytes();
        return e;
      }
      public byte[] GetEncoded() {
        return Seal();
      }
      public EcDomainParameters GetRecipient() {
        return domain;
      }

      /// <summary>
      /// Equality needs matching X, Y and curve OID; the domain parameters are not compared.
      /// </summary>
      public override bool Equals(object a) {
        if (!(a is SealedMessage)) {
          return false;
        }else {
          SealedMessage c = (SealedMessage)a;
          return point.X().Equals(c.point.X()) && point.Y().Equals(c.point.Y()) && curveOid.Equals(c.curveOid);
        }
      }

      public override int GetHashCode() {
        return base.GetHashCode();
      }
    }
}
