using System.Security.Cryptography;

namespace CloudStorage2
{
    internal abstract partial class CryptoProvider
    {
        public SymmetricAlgorithm SymmetricAlgorithmFor(string name) { return CreateSymmetricAlgorithmByName(name); }
        public HashAlgorithm HashAlgorithmFor(string name) { return CreateHashAlgorithmByName(name); }
        public HashAlgorithm GetHashAlgorithm(string name) { return CreateHashAlgorithmByName(name); }
        public HashAlgorithm HashAlgorithmForProvider(string name) { return CreateHashAlgorithmByProviderName(name); }
        public KeyedHashAlgorithm KeyedHashAlgorithmFor(string name) { return CreateKeyedHashAlgorithmByName(name); }
        public RandomNumberGenerator RandomNumberGeneratorFor(string name) { return CreateRandomNumberGeneratorByName(name); }
        public AsymmetricAlgorithm AsymmetricAlgorithmFor(string name) { return CreateAsymmetricAlgorithmByName(name); }
        public string GetName() { return GetProviderName(); }
    }

    /// <summary>The static side of the crypto providers under the names their callers use.</summary>
    internal static class CryptoProviderFactory
    {
        public static CryptoProvider DefaultProvider() { return CryptoProvider.GetDefaultProvider(); }
        public static CryptoProvider GetInstance() { return CryptoProvider.GetDefaultProvider(); }
        public static CryptoProvider GetActiveProviderType() { return CryptoProvider.GetDefaultProvider(); }
        public static CryptoProvider CreateProviderOfKind(int kind) { return CryptoProvider.CreateProvider(kind); }
        public static bool IsFipsMode() { return CryptoProvider.IsFipsModeEnabled(); }
        public static void SetSelfTestFlag(bool fips) { CryptoProvider.SetFipsMode(fips); }
        public static void SetActiveProviderType(string name) { CryptoProvider.SetDefaultProvider(name); }
    }
}
