namespace CloudStorage2
{
    /// <summary>
    /// The names under which the other generation's callers read the RSA, DSA and EC key
    /// interfaces (interfaces cannot carry them on this runtime).
    /// </summary>
    internal static class KeyInterfaceNames
    {
        public static BigNumber4 GetModulus(this IRsaPrivateKey key) { return key.Modulus(); }
        public static BigNumber4 Lj(this IRsaPrivateKey key) { return key.Modulus(); }
        public static BigNumber4 GetPrivateExponent(this IRsaPrivateKey key) { return key.PrivateExponent(); }
        public static BigNumber4 Lq(this IRsaPrivateKey key) { return key.PrivateExponent(); }

        public static BigNumber4 GetPublicExponent(this IRsaCrtKey key) { return key.PublicExponent(); }
        public static BigNumber4 LY(this IRsaCrtKey key) { return key.PublicExponent(); }
        public static BigNumber4 GetPrimeP(this IRsaCrtKey key) { return key.PrimeP(); }
        public static BigNumber4 Lh(this IRsaCrtKey key) { return key.PrimeP(); }
        public static BigNumber4 GetPrimeQ(this IRsaCrtKey key) { return key.PrimeQ(); }
        public static BigNumber4 Lk(this IRsaCrtKey key) { return key.PrimeQ(); }
        public static BigNumber4 GetPrimeExponentP(this IRsaCrtKey key) { return key.PrimeExponentP(); }
        public static BigNumber4 LI(this IRsaCrtKey key) { return key.PrimeExponentP(); }
        public static BigNumber4 GetPrimeExponentQ(this IRsaCrtKey key) { return key.PrimeExponentQ(); }
        public static BigNumber4 Ld(this IRsaCrtKey key) { return key.PrimeExponentQ(); }
        public static BigNumber4 GetCrtCoefficient(this IRsaCrtKey key) { return key.CrtCoefficient(); }
        public static BigNumber4 LF(this IRsaCrtKey key) { return key.CrtCoefficient(); }

        public static BigNumber4 GetModulus(this IRsaPublicKey key) { return key.Modulus(); }
        public static BigNumber4 Lj(this IRsaPublicKey key) { return key.Modulus(); }
        public static BigNumber4 GetPublicExponent(this IRsaPublicKey key) { return key.PublicExponent(); }
        public static BigNumber4 LU(this IRsaPublicKey key) { return key.PublicExponent(); }

        public static BigNumber4 GetY(this DsaPublicKey key) { return key.PublicValue(); }
        public static BigNumber4 LA(this DsaPublicKey key) { return key.PublicValue(); }
        public static DsaDomainParams GetDomain(this DsaPublicKey key) { return key.Parameters(); }
        public static DsaDomainParams Lc(this DsaPublicKey key) { return key.Parameters(); }

        public static BigNumber4 GetX(this DsaPrivateKeyBase key) { return key.PrivateValue(); }
        public static BigNumber4 Le(this DsaPrivateKeyBase key) { return key.PrivateValue(); }
        public static DsaDomainParams GetDomain(this DsaPrivateKeyBase key) { return key.Parameters(); }
        public static DsaDomainParams Lc(this DsaPrivateKeyBase key) { return key.Parameters(); }

        public static BigNumber4 GetP(this DsaDomainParams domain) { return domain.Prime(); }
        public static BigNumber4 Lr(this DsaDomainParams domain) { return domain.Prime(); }
        public static BigNumber4 GetQ(this DsaDomainParams domain) { return domain.SubPrime(); }
        public static BigNumber4 LN(this DsaDomainParams domain) { return domain.SubPrime(); }
        public static BigNumber4 GetG(this DsaDomainParams domain) { return domain.Generator(); }
        public static BigNumber4 LO(this DsaDomainParams domain) { return domain.Generator(); }

        public static EcPoint GetPoint(this EcPublicKey key) { return key.GetKeys(); }
        public static EcPoint Lz(this EcPublicKey key) { return key.GetKeys(); }
        public static EcDomainParameters GetParameters(this EcPublicKey key) { return key.GetRecipient(); }
        public static EcDomainParameters Ls(this EcPublicKey key) { return key.GetRecipient(); }

        public static EcDomainParameters GetParameters(this EcPrivateKeyBase key) { return key.GetCurveParameters(); }

        public static BigNumber4 o(this EcPoint point) { return point.X(); }
        public static BigNumber4 b(this EcPoint point) { return point.Y(); }
        public static BigNumber4 GetX(this EcPoint point) { return point.X(); }
        public static BigNumber4 GetY(this EcPoint point) { return point.Y(); }
    }
}
