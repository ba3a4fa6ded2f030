using System;
using System.Security.Cryptography;

namespace CloudStorage2
{
    /// <summary>
    /// RSA through the framework's own RSA class (the platform implementation), for both
    /// generations' key interfaces: PKCS #1 v1.5 and OAEP encryption, PKCS #1 v1.5 and PSS
    /// signatures, as far as the platform's class offers them (OAEP without a label, PSS with a
    /// salt of the hash length and MGF1 over the same hash).
    /// </summary>
    internal sealed class PlatformRsa : IRsaKeyStore, IRsaKeyHolder
    {
        private RSA rsa = RSA.Create();
        private RSAParameters key = new RSAParameters();

        private static HashAlgorithmName HashName(string name)
        {
            string n = (name ?? "").ToUpperInvariant().Replace("-", "");
            if (n.Length == 0) n = "SHA1";
            return new HashAlgorithmName(n);
        }

        private static int HashLength(HashAlgorithmName name)
        {
            switch (name.Name)
            {
                case "MD5": return 16;
                case "SHA1": return 20;
                case "SHA256": return 32;
                case "SHA384": return 48;
                case "SHA512": return 64;
                default: throw new CryptographicException("Hash algorithm \"" + name.Name + "\" is not supported in platform implementations.");
            }
        }

        private static RSAEncryptionPadding EncryptionPadding(bool oaep, byte[] label, string hashName)
        {
            if (!oaep) return RSAEncryptionPadding.Pkcs1;
            if (label != null && label.Length != 0) throw new CryptographicException("An OAEP label is not supported in platform implementations.");
            return RSAEncryptionPadding.CreateOaep(HashName(hashName));
        }

        private static RSASignaturePadding SignaturePadding(bool pss, HashAlgorithmName hash, string mgfHashName, int saltLength)
        {
            if (!pss) return RSASignaturePadding.Pkcs1;
            if (!string.IsNullOrEmpty(mgfHashName) && HashName(mgfHashName) != hash) throw new CryptographicException("A different MGF1 hash is not supported in platform implementations.");
            if (saltLength >= 0 && saltLength != HashLength(hash)) throw new CryptographicException("This PSS salt length is not supported in platform implementations.");
            return RSASignaturePadding.Pss;
        }

        public void Parameters(RSAParameters parameters)
        {
            rsa = RSA.Create();
            rsa.ImportParameters(parameters);
            key = parameters;
        }

        public RSAParameters Parameters()
        {
            return key;
        }

        public void Reset()
        {
            rsa = RSA.Create();
            key = new RSAParameters();
        }

        public RSAParameters GenerateKey(int keySize)
        {
            rsa = RSA.Create();
            rsa.KeySize = keySize;
            key = rsa.ExportParameters(true);
            return key;
        }

        public byte[] Encrypt(byte[] data, bool oaep, byte[] label, string hashName, string padding)
        {
            return rsa.Encrypt(data, EncryptionPadding(oaep, label, hashName));
        }

        public byte[] Decrypt(byte[] data, bool oaep, byte[] label, string hashName, string padding)
        {
            return rsa.Decrypt(data, EncryptionPadding(oaep, label, hashName));
        }

        public byte[] Sign(byte[] hash, string hashName, bool pss, string mgfHashName, int saltLength)
        {
            HashAlgorithmName name = HashName(hashName);
            return rsa.SignHash(hash, name, SignaturePadding(pss, name, mgfHashName, saltLength));
        }

        public bool Verify(byte[] hash, byte[] signature, string hashName, bool pss, string mgfHashName, int saltLength, bool isHash)
        {
            HashAlgorithmName name = HashName(hashName);
            return rsa.VerifyHash(hash, signature, name, SignaturePadding(pss, name, mgfHashName, saltLength));
        }

        public void ImportParameters(RSAParameters parameters) { Parameters(parameters); }
        public void ClearKeyMaterial() { Reset(); }
        public RSAParameters ExportParameters() { return Parameters(); }
        public RSAParameters ExportFullParameters(int keySize) { return GenerateKey(keySize); }
        public byte[] SignHash(byte[] hash, string hashName, bool pss, string mgfHashName, int saltLength) { return Sign(hash, hashName, pss, mgfHashName, saltLength); }
        public bool VerifySignature(byte[] signature, byte[] hash, string hashName, bool pss, string mgfHashName, int saltLength, bool strict) { return Verify(hash, signature, hashName, pss, mgfHashName, saltLength, strict); }
    }
}
