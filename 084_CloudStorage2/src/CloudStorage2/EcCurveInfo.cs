using System;
using System.Numerics;
using System.Security.Cryptography;

namespace CloudStorage2
{
    /// <summary>
    /// Raw values of one EC or EdDSA key in the newer generation's names: the curve id (owc, the
    /// same ids as EcParams), the EC public point (ovy, O) and private value (F), the EdDSA/XDH
    /// public (owa) and private (owb) values and the encoded curve parameters (ovz).
    /// </summary>
    internal sealed class EcCurveInfo
    {
        public int owc = -1;
        public byte[] ovz;
        public byte[] ovy;
        public byte[] O;
        public byte[] F;
        public byte[] owa;
        public byte[] owb;

        public static byte[] W(byte[] value, int size) { return EcParams.t(value, size); }
        public static int E(int curve) { return EcParams.GetCurveKeySize(curve); }
        public static int M(int curve) { return EcParams.GetCurveDefinitionId(curve); }
        public static int X(int definitionId) { return EcParams.FromCurveDefinitionId(definitionId); }
        public static int f(string name) { return EcParams.LookupCurveId(name); }
        public static string u(int curve) { return EcParams.GetCurveOid(curve); }
        public static string v(int curve) { return EcParams.LookupCurveName(curve); }
        public static byte[] nA(byte[] signature) { return EcMath.ToDer(signature); }
        public static byte[] M(byte[] signature, int curve) { return EcMath.FromDer(signature, EcParams.GetFieldSize(curve)); }

        /// <summary>The key as a CNG ECC key blob.</summary>
        public static byte[] b(EcCurveInfo key, bool isPrivate, bool forAgreement)
        {
            return EcParams.V(key.ToParams(), isPrivate, forAgreement);
        }

        EcParams ToParams()
        {
            EcParams p = new EcParams();
            p.bgr = owc; p.bgp = ovz; p.bgo = ovy; p.U = O; p.bgn = F; p.bgq = owa; p.x = owb;
            return p;
        }

        void FromParams(EcParams p)
        {
            owc = p.bgr; ovz = p.bgp; ovy = p.bgo; O = p.U; F = p.bgn; owa = p.bgq; owb = p.x;
        }

        public int D() { return EcParams.GetCurveKeySize(owc); }
        public int R() { return EcParams.GetFieldSize(owc); }
        public string M() { return EcParams.GetCurveOid(owc); }
        public void H(string oid) { owc = EcParams.R(oid); }

        public bool HB() { return owc == 3 || owc == 4; }
        public bool IsEdwardsCurve() { return HB(); }
        public bool X() { return owc == 5; }
        public bool G() { return owc == 6; }
        public bool Ht() { return X() || G(); }
        public bool HQ() { return owc != -1; }

        static bool Has(byte[] b) { return b != null && b.Length != 0; }

        public bool J() { return Has(owa) || (Has(ovy) && Has(O)); }
        public bool P() { return Has(owb) || Has(F); }

        public bool J(bool strict)
        {
            return ToParams().X(strict);
        }

        public void H()
        {
            owc = -1;
            ovz = ovy = O = F = owa = owb = null;
        }

        public void D(EcCurveInfo other, bool includePrivate)
        {
            owc = other.owc; ovz = other.ovz; ovy = other.ovy; O = other.O; owa = other.owa;
            F = includePrivate ? other.F : null;
            owb = includePrivate ? other.owb : null;
        }

        public void P(EcCurveInfo peer)
        {
            if (owc == -1) owc = peer.owc;
            if (peer.owc != owc) throw new CryptographicException("Not on the same curve. Should not happen.");
        }

        public EcCurveInfo Q()
        {
            EcCurveInfo copy = new EcCurveInfo();
            copy.D(this, true);
            return copy;
        }

        public byte[] n(bool compressed) { return ToParams().K(compressed); }

        public void y(byte[] point)
        {
            EcParams p = ToParams();
            p.J(point);
            ovy = p.bgo;
            O = p.U;
        }

        public void i(byte[] blob)
        {
            EcParams p = ToParams();
            p.f(blob);
            FromParams(p);
        }

        /// <summary>Computes the public point of a short Weierstrass key from its private value.</summary>
        public void W()
        {
            if (!Has(F) || EcParams.GetCurveDefinitionId(owc) == -1) return;
            DomainParameters domain = EcKeyData2.GetCurveParameters(owc);
            EllipticCurve curve = domain.GetCurve();
            BigInteger[] q = EcMath.Multiply(EcMath.Of(((PrimeField2)curve.GetField()).GetPrime().X()), EcMath.Of(curve.GetA().X()),
                EcMath.Of(domain.GetGenerator().GetX().X()), EcMath.Of(domain.GetGenerator().GetY().X()), EcMath.Of(F));
            if (q == null) throw new CryptographicException("Specified ECC parameters are invalid.");
            ovy = W(EcMath.Bytes(q[0]), R());
            O = W(EcMath.Bytes(q[1]), R());
        }
    }
}
