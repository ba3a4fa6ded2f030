using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.Security;
using BigInteger = Org.BouncyCastle.Math.BigInteger;
using BcCertificate = Org.BouncyCastle.X509.X509Certificate;
using BcCertificateGenerator = Org.BouncyCastle.X509.X509V3CertificateGenerator;
using BcKeyEntry = Org.BouncyCastle.Pkcs.AsymmetricKeyEntry;
using BcCertificateEntry = Org.BouncyCastle.Pkcs.X509CertificateEntry;
using BcPfxStore = Org.BouncyCastle.Pkcs.Pkcs12Store;
using BcPfxStoreBuilder = Org.BouncyCastle.Pkcs.Pkcs12StoreBuilder;

namespace CloudStorage2.Tests
{
    /// <summary>
    /// Makes an RSA-2048 certificate with its private key for a test: self-signed when subject and
    /// issuer are the same, otherwise signed by a second key in the issuer's name.
    /// </summary>
    internal static class TestCertificate
    {
        public static X509Certificate2 Create(string subject, string issuer)
        {
            SecureRandom random = new SecureRandom();
            RsaKeyPairGenerator generator = new RsaKeyPairGenerator();
            generator.Init(new KeyGenerationParameters(random, 2048));
            AsymmetricCipherKeyPair key = generator.GenerateKeyPair();
            AsymmetricCipherKeyPair signer = subject == issuer ? key : generator.GenerateKeyPair();

            BcCertificateGenerator builder = new BcCertificateGenerator();
            builder.SetSerialNumber(BigInteger.ValueOf(DateTime.UtcNow.Ticks));
            builder.SetSubjectDN(new X509Name(subject));
            builder.SetIssuerDN(new X509Name(issuer));
            builder.SetNotBefore(DateTime.UtcNow.AddDays(-1));
            builder.SetNotAfter(DateTime.UtcNow.AddDays(1));
            builder.SetPublicKey(key.Public);
            BcCertificate made = builder.Generate(new Asn1SignatureFactory("SHA256WITHRSA", signer.Private, random));

            BcPfxStore store = new BcPfxStoreBuilder().Build();
            store.SetKeyEntry("key", new BcKeyEntry(key.Private), new[] { new BcCertificateEntry(made) });
            using (MemoryStream pfx = new MemoryStream())
            {
                store.Save(pfx, "test".ToCharArray(), random);
                return new X509Certificate2(pfx.ToArray(), "test", X509KeyStorageFlags.Exportable);
            }
        }
    }
}
