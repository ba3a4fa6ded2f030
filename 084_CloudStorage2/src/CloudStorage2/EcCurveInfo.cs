using System;
using System.Numerics;
using System.Security.Cryptography;

namespace CloudStorage2
{
    /// <summary>
    /// Raw values of one EC or EdDSA key in the newer generation's names: the curve id (curveId, the
    /// same ids as EcParams), the EC public point (publicX, publicY) and private value (privateValue), the EdDSA/XDH
    /// public (edPublicValue) and private (edPrivateValue) values and the encoded curve parameters (curveParameters).
    /// </summary>
    internal sealed class EcCurveInfo
    {
        public int curveId = -1;
        public byte[] curveParameters;
        public byte[] publicX;
        public byte[] publicY;
        public byte[] privateValue;
        public byte[] edPublicValue;
        public byte[] edPrivateValue;

        public static byte[] ResizeBigEndian(byte[] value, int size) { return EcParams.ResizeBigEndian(value, size); }
        public static int KeySizeOf(int curve) { return EcParams.GetCurveKeySize(curve); }
        public static int CurveDefinitionIdOf(int curve) { return EcParams.GetCurveDefinitionId(curve); }
        public static int FromCurveDefinitionId(int definitionId) { return EcParams.FromCurveDefinitionId(definitionId); }
        public static int FindCurveId(string name) { return EcParams.LookupCurveId(name); }
        public static string CurveOidOf(int curve) { return EcParams.GetCurveOid(curve); }
        public static string CurveNameOf(int curve) { return EcParams.LookupCurveName(curve); }
        public static byte[] SignatureToDer(byte[] signature) { return EcMath.ToDer(signature); }
        public static byte[] SignatureFromDer(byte[] signature, int curve) { return EcMath.FromDer(signature, EcParams.GetFieldSize(curve)); }

        /// <summary>The key as a CNG ECC key blob.</summary>
        public static byte[] ToKeyBlob(EcCurveInfo key, bool isPrivate, bool forAgreement)
        {
            return EcParams.ToKeyBlob(key.ToParams(), isPrivate, forAgreement);
        }

        EcParams ToParams()
        {
            EcParams p = new EcParams();
            p.curveId = curveId; p.curveParameters = curveParameters; p.publicX = publicX; p.publicY = publicY; p.privateValue = privateValue; p.edPublicValue = edPublicValue; p.edPrivateValue = edPrivateValue;
            return p;
        }

        void FromParams(EcParams p)
        {
            curveId = p.curveId; curveParameters = p.curveParameters; publicX = p.publicX; publicY = p.publicY; privateValue = p.privateValue; edPublicValue = p.edPublicValue; edPrivateValue = p.edPrivateValue;
        }

        public int KeySize() { return EcParams.GetCurveKeySize(curveId); }
        public int FieldSize() { return EcParams.GetFieldSize(curveId); }
        public string CurveOid() { return EcParams.GetCurveOid(curveId); }
        public void SelectCurve(string oid) { curveId = EcParams.FindCurveId(oid); }

        public bool IsEdDsa() { return curveId == 3 || curveId == 4; }
        public bool IsEdwardsCurve() { return IsEdDsa(); }
        public bool IsX25519() { return curveId == 5; }
        public bool IsX448() { return curveId == 6; }
        public bool IsMontgomery() { return IsX25519() || IsX448(); }
        public bool HasCurve() { return curveId != -1; }

        static bool Has(byte[] b) { return b != null && b.Length != 0; }

        public bool HasPublicKey() { return Has(edPublicValue) || (Has(publicX) && Has(publicY)); }
        public bool HasPrivateKey() { return Has(edPrivateValue) || Has(privateValue); }

        public bool IsValid(bool strict)
        {
            return ToParams().IsValid(strict);
        }

        public void Clear()
        {
            curveId = -1;
            curveParameters = publicX = publicY = privateValue = edPublicValue = edPrivateValue = null;
        }

        public void CopyFrom(EcCurveInfo other, bool includePrivate)
        {
            curveId = other.curveId; curveParameters = other.curveParameters; publicX = other.publicX; publicY = other.publicY; edPublicValue = other.edPublicValue;
            privateValue = includePrivate ? other.privateValue : null;
            edPrivateValue = includePrivate ? other.edPrivateValue : null;
        }

        public void MatchCurve(EcCurveInfo peer)
        {
            if (curveId == -1) curveId = peer.curveId;
            if (peer.curveId != curveId) throw new CryptographicException("Not on the same curve. Should not happen.");
        }

        public EcCurveInfo Clone()
        {
            EcCurveInfo copy = new EcCurveInfo();
            copy.CopyFrom(this, true);
            return copy;
        }

        public byte[] EncodePublicPoint(bool compressed) { return ToParams().EncodePublicPoint(compressed); }

        public void SetPublicPoint(byte[] point)
        {
            EcParams p = ToParams();
            p.SetPublicPoint(point);
            publicX = p.publicX;
            publicY = p.publicY;
        }

        public void LoadKeyBlob(byte[] blob)
        {
            EcParams p = ToParams();
            p.LoadKeyBlob(blob);
            FromParams(p);
        }

        /// <summary>Computes the public point of a short Weierstrass key from its private value.</summary>
        public void ComputePublicPoint()
        {
            if (!Has(privateValue) || EcParams.GetCurveDefinitionId(curveId) == -1) return;
            DomainParameters domain = EcKeyData2.GetCurveParameters(curveId);
            EllipticCurve curve = domain.GetCurve();
            BigInteger[] q = EcMath.Multiply(EcMath.Of(((PrimeField2)curve.GetField()).GetPrime().ToSignedBytes()), EcMath.Of(curve.GetA().ToSignedBytes()),
                EcMath.Of(domain.GetGenerator().GetX().ToSignedBytes()), EcMath.Of(domain.GetGenerator().GetY().ToSignedBytes()), EcMath.Of(privateValue));
            if (q == null) throw new CryptographicException("Specified ECC parameters are invalid.");
            publicX = ResizeBigEndian(EcMath.Bytes(q[0]), FieldSize());
            publicY = ResizeBigEndian(EcMath.Bytes(q[1]), FieldSize());
        }
    }
}
