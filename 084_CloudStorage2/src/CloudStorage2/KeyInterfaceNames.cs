namespace CloudStorage2
{
    /// <summary>
    /// The names under which the other generation's callers read the RSA, DSA and EC key
    /// interfaces (interfaces cannot carry them on this runtime).
    /// </summary>
    internal static class KeyInterfaceNames
    {
        public static BigNumber4 GetModulus(this IRsaPrivateKey key) { return key.Modulus(); }
        public static BigNumber4 ReadModulus(this IRsaPrivateKey key) { return key.Modulus(); }
        public static BigNumber4 GetPrivateExponent(this IRsaPrivateKey key) { return key.PrivateExponent(); }
        public static BigNumber4 ReadPrivateExponent(this IRsaPrivateKey key) { return key.PrivateExponent(); }

        public static BigNumber4 GetPublicExponent(this IRsaCrtKey key) { return key.PublicExponent(); }
        public static BigNumber4 ReadPublicExponent(this IRsaCrtKey key) { return key.PublicExponent(); }
        public static BigNumber4 GetPrimeP(this IRsaCrtKey key) { return key.PrimeP(); }
        public static BigNumber4 ReadPrimeP(this IRsaCrtKey key) { return key.PrimeP(); }
        public static BigNumber4 GetPrimeQ(this IRsaCrtKey key) { return key.PrimeQ(); }
        public static BigNumber4 ReadPrimeQ(this IRsaCrtKey key) { return key.PrimeQ(); }
        public static BigNumber4 GetPrimeExponentP(this IRsaCrtKey key) { return key.PrimeExponentP(); }
        public static BigNumber4 ReadPrimeExponentP(this IRsaCrtKey key) { return key.PrimeExponentP(); }
        public static BigNumber4 GetPrimeExponentQ(this IRsaCrtKey key) { return key.PrimeExponentQ(); }
        public static BigNumber4 ReadPrimeExponentQ(this IRsaCrtKey key) { return key.PrimeExponentQ(); }
        public static BigNumber4 GetCrtCoefficient(this IRsaCrtKey key) { return key.CrtCoefficient(); }
        public static BigNumber4 ReadCrtCoefficient(this IRsaCrtKey key) { return key.CrtCoefficient(); }

        public static BigNumber4 GetModulus(this IRsaPublicKey key) { return key.Modulus(); }
        public static BigNumber4 ReadModulus(this IRsaPublicKey key) { return key.Modulus(); }
        public static BigNumber4 GetPublicExponent(this IRsaPublicKey key) { return key.PublicExponent(); }
        public static BigNumber4 ReadPublicExponent(this IRsaPublicKey key) { return key.PublicExponent(); }

        public static BigNumber4 GetY(this DsaPublicKey key) { return key.PublicValue(); }
        public static BigNumber4 ReadPublicValue(this DsaPublicKey key) { return key.PublicValue(); }
        public static DsaDomainParams GetDomain(this DsaPublicKey key) { return key.Parameters(); }
        public static DsaDomainParams ReadDomain(this DsaPublicKey key) { return key.Parameters(); }

        public static BigNumber4 GetX(this DsaPrivateKeyBase key) { return key.PrivateValue(); }
        public static BigNumber4 ReadPrivateValue(this DsaPrivateKeyBase key) { return key.PrivateValue(); }
        public static DsaDomainParams GetDomain(this DsaPrivateKeyBase key) { return key.Parameters(); }
        public static DsaDomainParams ReadDomain(this DsaPrivateKeyBase key) { return key.Parameters(); }

        public static BigNumber4 GetP(this DsaDomainParams domain) { return domain.Prime(); }
        public static BigNumber4 ReadPrime(this DsaDomainParams domain) { return domain.Prime(); }
        public static BigNumber4 GetQ(this DsaDomainParams domain) { return domain.SubPrime(); }
        public static BigNumber4 ReadSubPrime(this DsaDomainParams domain) { return domain.SubPrime(); }
        public static BigNumber4 GetG(this DsaDomainParams domain) { return domain.Generator(); }
        public static BigNumber4 ReadGenerator(this DsaDomainParams domain) { return domain.Generator(); }

        public static EcPoint GetPoint(this EcPublicKey key) { return key.GetKeys(); }
        public static EcPoint ReadPoint(this EcPublicKey key) { return key.GetKeys(); }
        public static EcDomainParameters GetParameters(this EcPublicKey key) { return key.GetRecipient(); }
        public static EcDomainParameters ReadCurveParameters(this EcPublicKey key) { return key.GetRecipient(); }

        public static EcDomainParameters GetParameters(this EcPrivateKeyBase key) { return key.GetCurveParameters(); }

        public static BigNumber4 ReadX(this EcPoint point) { return point.X(); }
        public static BigNumber4 ReadY(this EcPoint point) { return point.Y(); }
        public static BigNumber4 GetX(this EcPoint point) { return point.X(); }
        public static BigNumber4 GetY(this EcPoint point) { return point.Y(); }
    }
}
