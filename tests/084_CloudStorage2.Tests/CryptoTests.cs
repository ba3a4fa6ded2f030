using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.Pkcs;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;
using Xunit;
using BigInteger = Org.BouncyCastle.Math.BigInteger;
using BcGeneralName = Org.BouncyCastle.Asn1.X509.GeneralName;
using BcGeneralNames = Org.BouncyCastle.Asn1.X509.GeneralNames;
using BcAlgorithmIdentifier = Org.BouncyCastle.Asn1.X509.AlgorithmIdentifier;

namespace CloudStorage2.Tests
{
    public class CryptoTests
    {
        private static byte[] Hex(string text)
        {
            byte[] bytes = new byte[text.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                bytes[i] = Convert.ToByte(text.Substring(i * 2, 2), 16);
            }
            return bytes;
        }

        [Fact]
        public void AesGcmMatchesTheSpecVectorAndRejectsAChangedByte()
        {
            // Test case 4 of the GCM specification (AES-128, 60 bytes of data, 20 bytes of associated data).
            byte[] key = Hex("feffe9928665731c6d6a8f9467308308");
            byte[] nonce = Hex("cafebabefacedbaddecaf888");
            byte[] aad = Hex("feedfacedeadbeeffeedfacedeadbeefabaddad2");
            byte[] plain = Hex("d9313225f88406e5a55909c5aff5269a86a7a9531534f7da2e4c303d8a318a721c3c0c95956809532fcf0e2449a6b525b16aedf5aa0de657ba637b39");
            AesGcmAlgorithm gcm = new AesGcmAlgorithm();
            gcm.SetTagSize(128);

            ICryptoStreamTransform encryptor = gcm.CreateEncryptor(key, nonce, aad);
            byte[] cipher = encryptor.TransformFinalBlock(plain, 0, plain.Length);
            byte[] tag = encryptor.GetTag();

            Assert.Equal(Hex("42831ec2217774244b7221b784d0d49ce3aa212f2c02a4e035c17e2329aca12e21d514b25466931c7d8f6a5aac84aa051ba30b396a0aac973d58e091"), cipher);
            Assert.Equal(Hex("5bc94fbc3221a5db94fae95ae7121a47"), tag);
            Assert.Equal(plain, gcm.CreateDecryptor(key, nonce, aad, tag).TransformFinalBlock(cipher, 0, cipher.Length));
            cipher[7] ^= 1;
            CodecException error = Assert.Throws<CodecException>(() => gcm.CreateDecryptor(key, nonce, aad, tag).TransformFinalBlock(cipher, 0, cipher.Length));
            Assert.Equal(2001, error.GetCode());
        }

        [Fact]
        public void AesCcmDecryptsDataGivenInPieces()
        {
            // Example 2 of the CCM specification (AES-128, 8-byte nonce, 16 bytes of data and of associated data, 48-bit tag).
            byte[] key = Hex("404142434445464748494a4b4c4d4e4f");
            byte[] nonce = Hex("1011121314151617");
            byte[] aad = Hex("000102030405060708090a0b0c0d0e0f");
            byte[] cipher = Hex("d2a1f0e051ea5f62081a7792073d593d");
            AesCcmAlgorithm ccm = new AesCcmAlgorithm();
            ccm.SetTagSize(48);

            ICryptoStreamTransform decryptor = ccm.CreateDecryptor(key, nonce, aad, Hex("1fc64fbfaccd"));
            decryptor.TransformBlock(cipher, 0, 8, new byte[8], 0);

            Assert.Equal(Hex("202122232425262728292a2b2c2d2e2f"), decryptor.TransformFinalBlock(cipher, 8, 8));
        }

        [Fact]
        public void DefaultProviderCreatesEachSymmetricAlgorithmItLists()
        {
            CryptoProvider provider = new DefaultCryptoProvider();

            foreach (string name in provider.GetSignatureNames())
            {
                Assert.NotNull(provider.CreateSymmetricAlgorithmByName(name));
            }
        }

        [Fact]
        public void RsaPublicExportHoldsOnlyTheKeySizedModulusAndExponent()
        {
            ManagedRsa rsa = new ManagedRsa();

            RSAParameters key = rsa.ExportParameters(false);

            Assert.Equal(rsa.KeySize / 8, key.Modulus.Length);
            Assert.Null(key.D);
            Assert.Null(key.P);
            Assert.Null(key.Q);
        }

        [Fact]
        public void RsaProviderExportsNoPrivatePartsPubliclyAndSignsARawHashWithPss()
        {
            RsaProvider rsa = new RsaProvider();
            rsa.ImportParameters(new RSACryptoServiceProvider(1024).ExportParameters(true));
            byte[] hash = SHA256.Create().ComputeHash(new byte[] { 1, 2, 3 });

            RSAParameters key = rsa.ExportParameters(false);
            byte[] signature = rsa.SignRawHash(hash, true, "SHA256", 32);

            Assert.Null(key.P);
            Assert.Null(key.InverseQ);
            Assert.True(rsa.VerifyHash(hash, "SHA256", signature, true, "SHA256", 32, true));
        }

        [Fact]
        public void DsaVerifiesItsOwnSignatureOverASha256Hash()
        {
            ManagedDsa dsa = new ManagedDsa();
            dsa.ImportParameters(new DSACryptoServiceProvider(1024).ExportParameters(true));
            byte[] hash = SHA256.Create().ComputeHash(Hex("0123456789abcdef"));

            byte[] signature = dsa.CreateSignature(hash);

            Assert.True(dsa.VerifySignature(hash, signature));
            hash[0] ^= 1;
            Assert.False(dsa.VerifySignature(hash, signature));
        }

        [Fact]
        public void X509ParseGivesSubjectIssuerAndKey()
        {
            X509Certificate2 made = TestCertificate.Create("CN=Storage Test Subject", "CN=Storage Test Issuer");

            Certificate2 parsed = new Certificate2(made.RawData);

            Assert.Equal("CN=Storage Test Subject", parsed.GetSubjectName());
            // The issuer under the name TlsClientHandshake reads it by for the SSLServerAuthentication event.
            Assert.Equal("CN=Storage Test Issuer", parsed.GetSubjectDisplay());
            Assert.Equal(1, parsed.GetKeyAlgorithmCode());
            Assert.Equal(2048, parsed.GetKeySize());
            RSAParameters key = ((RSA)made.PublicKey.Key).ExportParameters(false);
            Assert.Contains(Convert.ToBase64String(key.Modulus), parsed.GetPublicKeyPem());
        }

        [Fact]
        public void CertificateThatCannotBeExportedFailsEachTimeItIsAsked()
        {
            X509Certificate2 made = TestCertificate.Create("CN=Storage Test Subject", "CN=Storage Test Subject");
            Certificate2 parsed = new Certificate2(9, made.RawData, "", "*", "InitMyCertStore=false");

            Assert.Throws<CodecException>(() => parsed.ExportCertificate());
            Assert.Throws<CodecException>(() => parsed.ExportCertificate());
        }

        [Fact]
        public void CertificateThumbprintIsTheHashOfItsSshKeyBlob()
        {
            X509Certificate2 made = TestCertificate.Create("CN=Storage Test Subject", "CN=Storage Test Subject");
            RSAParameters key = made.GetRSAPublicKey().ExportParameters(false);
            Func<byte[], byte[]> part = b => BitConverter.GetBytes(b.Length).Reverse().Concat(b).ToArray();
            byte[] blob = part(Encoding.ASCII.GetBytes("ssh-rsa")).Concat(part(key.Exponent)).Concat(part(new byte[] { 0 }.Concat(key.Modulus).ToArray())).ToArray();

            Certificate2 parsed = new Certificate2(9, made.RawData, "", "*", "InitMyCertStore=false");
            Assert.Equal(BitConverter.ToString(SHA256.Create().ComputeHash(blob)).Replace('-', ':'), parsed.GetSha256Thumbprint(), ignoreCase: true);
        }

        [Fact]
        public void DsaKeyExportedAsPpkSshPublicKeyOrOpenSshKeyNamesItsAlgorithmInTheKeyBlob()
        {
            KeyStore key = new KeyStore();
            key.keyType = 2;
            key.DsaParameters = new DSACryptoServiceProvider(1024).ExportParameters(true);
            string[] ppk = StringUtil.FromUtf8(CertificateIssuer.ExportPpkFile(key, "", "storage test")).Split(new[] { "\r\n" }, StringSplitOptions.None);
            string sshLine = CertificateIssuer.ExportSshPublicKey(key, false, 0, "");
            byte[] openSsh = CertificateIssuer.EncodeOpenSshPrivateKey(key, "", "storage test", "", 0);
            int at = "openssh-key-v1".Length + 1 + 8 + 8 + 4 + 4; // magic, cipher and kdf "none", empty kdf options, key count
            byte[] openSshBlob = new byte[(openSsh[at] << 24) | (openSsh[at + 1] << 16) | (openSsh[at + 2] << 8) | openSsh[at + 3]];
            Array.Copy(openSsh, at + 4, openSshBlob, 0, openSshBlob.Length);

            foreach (byte[] blob in new[] { Convert.FromBase64String(string.Join("", ppk, 4, int.Parse(ppk[3].Substring("Public-Lines: ".Length)))), Convert.FromBase64String(sshLine.Split(' ')[1]), openSshBlob })
            {
                KeyStore read = new KeyStore();
                CertificateIssuer.ParseSshPublicKeyBlob(read, blob);
                Assert.Equal(2, read.keyType);
                Assert.Equal(key.DsaParameters.Y, read.DsaParameters.Y);
            }
        }

        private static AsymmetricCipherKeyPair NewKey()
        {
            RsaKeyPairGenerator generator = new RsaKeyPairGenerator();
            generator.Init(new KeyGenerationParameters(new SecureRandom(), 2048));
            return generator.GenerateKeyPair();
        }

        [Fact]
        public void CertificateRequestKeepsTheValueOfACriticalExtension()
        {
            AsymmetricCipherKeyPair key = NewKey();
            KeyUsage usage = new KeyUsage(KeyUsage.DigitalSignature | KeyUsage.KeyEncipherment);
            X509ExtensionsGenerator extensions = new X509ExtensionsGenerator();
            extensions.AddExtension(X509Extensions.KeyUsage, true, usage);
            AttributePkcs request = new AttributePkcs(PkcsObjectIdentifiers.Pkcs9AtExtensionRequest, new DerSet(extensions.Generate()));
            Pkcs10CertificationRequest csr = new Pkcs10CertificationRequest("SHA256WITHRSA", new X509Name("CN=Storage Test Request"), key.Public, new DerSet(request), key.Private);
            string pem = "-----BEGIN CERTIFICATE REQUEST-----\r\n" + Convert.ToBase64String(csr.GetEncoded(), Base64FormattingOptions.InsertLineBreaks) + "\r\n-----END CERTIFICATE REQUEST-----\r\n";

            Certificate2 parsed = CertificateIssuer.ParseCertificateRequest(pem, null);

            Envelope extension = (Envelope)parsed.GetExtensions()[0];
            Assert.Equal("2.5.29.15", extension.GetName());
            Assert.Equal(usage.GetDerEncoded(), extension.GetData());
            Assert.True(extension.IsFlagged());
        }

        [Fact]
        public void CertificateRequestDescriptionGivesThePublicExponent()
        {
            AsymmetricCipherKeyPair key = NewKey();
            Pkcs10CertificationRequest csr = new Pkcs10CertificationRequest("SHA256WITHRSA", new X509Name("CN=Storage Test Request"), key.Public, new DerSet(), key.Private);
            string[] description = new string[1];

            CertificateIssuer.ParseCertificateRequest("-----BEGIN CERTIFICATE REQUEST-----\r\n" + Convert.ToBase64String(csr.GetEncoded()) + "\r\n-----END CERTIFICATE REQUEST-----\r\n", description);

            Assert.Contains("Exponent: 65537 (0x10001)\n", description[0]);
        }

        [Fact]
        public void RevocationListWithNextUpdateFrom2050KeepsItsRevokedSerials()
        {
            // From 2050 on, the next update is written as a GeneralizedTime.
            AsymmetricCipherKeyPair key = NewKey();
            X509V2CrlGenerator generator = new X509V2CrlGenerator();
            generator.SetIssuerDN(new X509Name("CN=Storage Test Issuer"));
            generator.SetThisUpdate(DateTime.UtcNow.Date);
            generator.SetNextUpdate(new DateTime(2051, 1, 1, 0, 0, 0, DateTimeKind.Utc));
            generator.AddCrlEntry(BigInteger.ValueOf(0x1234), DateTime.UtcNow.Date, CrlReason.KeyCompromise);
            X509Crl crl = generator.Generate(new Asn1SignatureFactory("SHA256WITHRSA", key.Private));

            CertificateListParser parsed = new CertificateListParser();
            parsed.Parse(crl.GetEncoded());

            Assert.Equal("20510101000000", parsed.ValidityEnd);
            Assert.Single(parsed.SerialNumbers);
            Assert.Equal(new byte[] { 0x12, 0x34 }, (byte[])parsed.SerialNumbers[0]);
        }

        private static Org.BouncyCastle.X509.X509Certificate Issue(string subject, AsymmetricCipherKeyPair key, string issuer, AsymmetricCipherKeyPair signer, DerObjectIdentifier extension = null, Asn1Encodable value = null)
        {
            X509V3CertificateGenerator builder = new X509V3CertificateGenerator();
            builder.SetSerialNumber(BigInteger.ValueOf(DateTime.UtcNow.Ticks));
            builder.SetSubjectDN(new X509Name(subject));
            builder.SetIssuerDN(new X509Name(issuer));
            builder.SetNotBefore(DateTime.UtcNow.AddDays(-1));
            builder.SetNotAfter(DateTime.UtcNow.AddDays(1));
            builder.SetPublicKey(key.Public);
            if (extension != null)
            {
                builder.AddExtension(extension, false, value);
            }
            return builder.Generate(new Asn1SignatureFactory("SHA256WITHRSA", signer.Private));
        }

        [Fact]
        public void OcspResponseIsTakenOnlyFromAResponderTheIssuerSigned()
        {
            AsymmetricCipherKeyPair caKey = NewKey();
            AsymmetricCipherKeyPair responderKey = NewKey();
            Org.BouncyCastle.X509.X509Certificate ca = Issue("CN=Storage Test CA", caKey, "CN=Storage Test CA", caKey);
            Org.BouncyCastle.X509.X509Certificate leaf = Issue("CN=Storage Test Leaf", NewKey(), "CN=Storage Test CA", caKey);
            ExtendedKeyUsage ocspSigning = new ExtendedKeyUsage(KeyPurposeID.id_kp_OCSPSigning);
            Org.BouncyCastle.X509.X509Certificate delegated = Issue("CN=Storage Test Responder", responderKey, "CN=Storage Test CA", caKey, X509Extensions.ExtendedKeyUsage, ocspSigning);
            // Named like the CA, but signed by its own key only.
            Org.BouncyCastle.X509.X509Certificate forged = Issue("CN=Storage Test CA", responderKey, "CN=Storage Test CA", responderKey, X509Extensions.ExtendedKeyUsage, ocspSigning);
            Func<Org.BouncyCastle.X509.X509Certificate, byte[]> respond = responder =>
            {
                Org.BouncyCastle.Ocsp.BasicOcspRespGenerator basic = new Org.BouncyCastle.Ocsp.BasicOcspRespGenerator(new Org.BouncyCastle.Ocsp.RespID(responder.SubjectDN));
                basic.AddResponse(new Org.BouncyCastle.Ocsp.CertificateID(Org.BouncyCastle.Ocsp.CertificateID.HashSha1, ca, leaf.SerialNumber), Org.BouncyCastle.Ocsp.CertificateStatus.Good);
                return new Org.BouncyCastle.Ocsp.OCSPRespGenerator().Generate(0, basic.Generate(new Asn1SignatureFactory("SHA256WITHRSA", responderKey.Private), new[] { responder }, DateTime.UtcNow)).GetEncoded();
            };
            OcspRequest request = new OcspRequest();
            request.SetIssuerKeyHash(ca.GetEncoded());
            request.AddSerialNumber(leaf.GetEncoded());
            OcspClient client = new OcspClient();
            client.SetIssuerCertificate(ca.GetEncoded());
            client.AddSerialNumber(leaf.GetEncoded());

            request.ParseResponse(respond(delegated));
            client.ParseResponse(respond(delegated));

            Assert.Throws<CryptoException>(() => request.ParseResponse(respond(forged)));
            Assert.Throws<CodecException>(() => client.ParseResponse(respond(forged)));
        }

        [Fact]
        public async System.Threading.Tasks.Task RevocationListIsRefusedWhenTheIssuerToCheckItsSignatureIsMissing()
        {
            AsymmetricCipherKeyPair forger = NewKey();
            X509V2CrlGenerator crl = new X509V2CrlGenerator();
            crl.SetIssuerDN(new X509Name("CN=Storage Test CA"));
            crl.SetThisUpdate(DateTime.UtcNow.Date);
            byte[] forged = crl.Generate(new Asn1SignatureFactory("SHA256WITHRSA", forger.Private)).GetEncoded();
            using (LoopbackServer server = new LoopbackServer("HTTP/1.1 200 OK\r\nContent-Length: " + forged.Length + "\r\nConnection: close\r\n\r\n" + System.Text.Encoding.GetEncoding(28591).GetString(forged)))
            {
                DistributionPointName url = new DistributionPointName(new BcGeneralNames(new BcGeneralName(BcGeneralName.UniformResourceIdentifier, "http://127.0.0.1:" + server.Port + "/ca.crl")));
                Certificate2 leaf = new Certificate2(Issue("CN=Storage Test Leaf", forger, "CN=Storage Test CA", NewKey(), X509Extensions.CrlDistributionPoints, new CrlDistPoint(new[] { new DistributionPoint(url, null, null) })).GetEncoded());

                await Assert.ThrowsAsync<CodecException>(() => new CertificateValidator().CheckCrlAsync(new System.Collections.Generic.List<Certificate2> { leaf }, false, null));
            }
        }

        [Fact]
        public void NtlmUnsealRefusesAMessageWhoseSignatureDoesNotMatch()
        {
            // A message the server sealed with extended session security and key exchange, sequence number 0.
            byte[] sealKey = Hex("00112233445566778899aabbccddeeff");
            byte[] signKey = Hex("ffeeddccbbaa99887766554433221100");
            byte[] plain = System.Text.Encoding.ASCII.GetBytes("issued proof key");
            Org.BouncyCastle.Crypto.Engines.RC4Engine rc4 = new Org.BouncyCastle.Crypto.Engines.RC4Engine();
            rc4.Init(true, new Org.BouncyCastle.Crypto.Parameters.KeyParameter(sealKey));
            byte[] message = new byte[16 + plain.Length];
            message[0] = 1;
            rc4.ProcessBytes(plain, 0, plain.Length, message, 16);
            Org.BouncyCastle.Crypto.Macs.HMac hmac = new Org.BouncyCastle.Crypto.Macs.HMac(new Org.BouncyCastle.Crypto.Digests.MD5Digest());
            hmac.Init(new Org.BouncyCastle.Crypto.Parameters.KeyParameter(signKey));
            hmac.BlockUpdate(new byte[4], 0, 4);
            hmac.BlockUpdate(plain, 0, plain.Length);
            byte[] mac = new byte[16];
            hmac.DoFinal(mac, 0);
            rc4.ProcessBytes(mac, 0, 8, message, 4);
            Func<NtlmAuthenticator2> client = () =>
            {
                NtlmAuthenticator2 ntlm = new NtlmAuthenticator2(false, false, false);
                System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
                typeof(NtlmAuthenticator2).GetField("negotiatedFlags", flags).SetValue(ntlm, 0x40080030);
                typeof(NtlmAuthenticator2).GetField("serverSealKey", flags).SetValue(ntlm, sealKey);
                typeof(NtlmAuthenticator2).GetField("serverSigningKey", flags).SetValue(ntlm, signKey);
                return ntlm;
            };

            Assert.Equal(plain, client().UnsealMessage(message, 0, new bool[1]));
            message[20] ^= 1;
            Assert.Throws<CryptoException>(() => client().UnsealMessage(message, 0, new bool[1]));
        }

        [Fact]
        public void NtlmV1LmKeyIsTheSpecKeyExchangeKey()
        {
            // The NTLMv1 example of the NTLM specification: password "Password", server challenge 0123456789abcdef, LM response.
            NtlmAuthenticator2 ntlm = new NtlmAuthenticator2(false, false, false);
            System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            typeof(NtlmAuthenticator2).GetField("userPassword", flags).SetValue(ntlm, "Password");
            typeof(NtlmAuthenticator2).GetField("negotiatedFlags", flags).SetValue(ntlm, 0x80);

            object key = typeof(NtlmAuthenticator2).GetMethod("ComputeLmSessionKey", flags).Invoke(ntlm, new object[] { null, Hex("98def7b87f88aa5dafe2df779688a172def11c7d5ccdef13"), Hex("0123456789abcdef") });

            Assert.Equal(Hex("b09e379f7fbecb1eaf0afdcb0383c8a0"), key);
        }

        [Fact]
        public void SubjectAltNamesBesideADirectoryNameAreRead()
        {
            // The server-name check reads the names this way when the subject's common name differs from the host.
            byte[] names = new BcGeneralNames(new[] { new BcGeneralName(new X509Name("CN=Storage Directory")), new BcGeneralName(BcGeneralName.DnsName, "storage.test") }).GetEncoded();

            string text = CertificateIssuer.FormatSubjectAltNames(names);

            Assert.StartsWith("dirname:", text);
            Assert.EndsWith(",dns:storage.test", text);
        }

        [Fact]
        public void TaggedChoiceOfAlgorithmAndBitStringIsRead()
        {
            DataChoice choice = new DataChoice();

            choice.ReadDataChoice(new AsnParser(Hex("a10c300506032b6570030300aabb")));

            Assert.Equal(Hex("aabb"), choice.Sequence.Tail);
        }

        [Fact]
        public void TimesWithZoneOrOffsetAreRead()
        {
            Func<int, string, DateTime> read = (tag, text) =>
            {
                byte[] element = new byte[2 + text.Length];
                element[0] = (byte)tag;
                element[1] = (byte)text.Length;
                Encoding.ASCII.GetBytes(text, 0, text.Length, element, 2);
                return new AsnParser(element).ReadTime().GetDateTime().ToUniversalTime();
            };

            Assert.Equal(new DateTime(2024, 1, 1, 12, 34, 56), read(23, "240101123456Z"));
            Assert.Equal(new DateTime(2024, 1, 1, 11, 4, 0), read(23, "2401011234+0130"));
            Assert.Equal(new DateTime(2024, 1, 1, 14, 34, 56, 500), read(24, "20240101123456.5-0200"));
        }

        [Fact]
        public void ImprintGivenInPiecesIsReadWhenTheRestArrives()
        {
            byte[] full = Hex("3011300b0609608648016503040201" + "0402aabb");
            AlgorithmIdentifier5 imprint = new AlgorithmIdentifier5();

            int offset = imprint.DecodeFrom(StringUtil.SliceBytes(full, 0, 10), 0);
            Assert.False(imprint.complete);
            imprint.DecodeFrom(full, offset);

            Assert.True(imprint.complete);
            Assert.Equal(Hex("aabb"), imprint.Parameters.content);
        }

        [Fact]
        public void SafeBagGivenInPiecesKeepsItsCertificateAndAttributes()
        {
            byte[] full = new SafeBag(PkcsObjectIdentifiers.CertBag, new CertBag(PkcsObjectIdentifiers.X509Certificate, new DerOctetString(Hex("aabbccdd"))).ToAsn1Object(), new DerSet(new AttributePkcs(PkcsObjectIdentifiers.Pkcs9AtFriendlyName, new DerSet(new DerBmpString("a"))))).GetEncoded();
            SafeBagEntry bag = new SafeBagEntry();

            int offset = bag.ReadFrom(StringUtil.SliceBytes(full, 0, 35), 0); // ends inside the certificate's bytes
            bag.ReadFrom(full, offset);

            Assert.True(bag.IsComplete);
            Assert.Equal(Hex("aabbccdd"), ((X509CertificateOid)((CertBagContent)bag.Content2.wrappedValue).CertValue.wrappedValue).Content);
            Assert.True(bag.Attributes.IsDecoded());
        }

        [Fact]
        public void TimeStampInfoGivenInPiecesKeepsItsImprintAndSerial()
        {
            byte[] full = Hex("042f302d" + "020101" + "06032a0304" + "3011300b06096086480165030402010402aabb" + "020105" + "170d3234303130313030303030305a");
            EncodedKeyHolder holder = new EncodedKeyHolder();

            int offset = holder.DecodeFrom(StringUtil.SliceBytes(full, 0, 20), 0);
            holder.DecodeFrom(full, offset);

            Assert.True(holder.complete);
            Assert.Equal(Hex("aabb"), holder.KeyPayload.AlgorithmParams.Parameters.content);
            Assert.Equal(Hex("05"), holder.KeyPayload.Modulus.content);
        }

        [Fact]
        public void BcfksStoreWhoseMacKeyLengthIsLeftOutPassesItsIntegrityCheck()
        {
            byte[] salt = Hex("000102030405060708090a0b0c0d0e0f");
            BcAlgorithmIdentifier hmac = new BcAlgorithmIdentifier(new DerObjectIdentifier("1.2.840.113549.2.11"), DerNull.Instance);
            DerSequence storeData = new DerSequence(
                new BcAlgorithmIdentifier(new DerObjectIdentifier("1.2.840.113549.1.5.13"), new DerSequence(
                    new DerSequence(new DerObjectIdentifier("1.2.840.113549.1.5.12"), new DerSequence(new DerOctetString(salt), new DerInteger(1000), new DerInteger(32), hmac)),
                    new DerSequence(new DerObjectIdentifier("2.16.840.1.101.3.4.1.47"), new DerSequence(new DerOctetString(new byte[12]), new DerInteger(16))))),
                new DerOctetString(new byte[32]));
            Pkcs5S2ParametersGenerator kdf = new Pkcs5S2ParametersGenerator(new Org.BouncyCastle.Crypto.Digests.Sha512Digest());
            kdf.Init(Org.BouncyCastle.Utilities.Arrays.Concatenate(PbeParametersGenerator.Pkcs12PasswordToBytes("secret".ToCharArray()), PbeParametersGenerator.Pkcs12PasswordToBytes("INTEGRITY_CHECK".ToCharArray())), salt, 1000);
            byte[] mac = new HMACSHA512(((Org.BouncyCastle.Crypto.Parameters.KeyParameter)kdf.GenerateDerivedMacParameters(512)).GetKey()).ComputeHash(storeData.GetEncoded());
            DerSequence store = new DerSequence(storeData, new DerSequence(hmac,
                new BcAlgorithmIdentifier(new DerObjectIdentifier("1.2.840.113549.1.5.12"), new DerSequence(new DerOctetString(salt), new DerInteger(1000), hmac)),
                new DerOctetString(mac)));

            CryptoException error = Assert.Throws<CryptoException>(() => new BcfksReader().LoadBcfks(store.GetEncoded(), "secret"));

            Assert.Equal("Decrypted failed.", error.Message);
        }
    }
}
