/*
 * Looks up, imports, creates, exports and removes certificates in one X509Store, and issues
 * certificates from certificate requests with a key held in that store. OpenStore must run first:
 * it opens the store read-only and records the password later used to build and load newly created
 * PFX data. FindCertificate then selects a certificate and leaves its subject, the caller's key
 * bytes and a filled Pkcs12Context in fields that ExportPfx and SignCertificateRequest read, so
 * those two depend on an earlier lookup. Most name-based lookups scan every certificate in the
 * store and keep the last match. Each method that changes the store reopens it read-write and
 * closes it when done.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace CloudStorage2
{
    /// <summary>
    /// Each instance holds one store handle and the result of one lookup, so a second
    /// FindCertificate replaces what the first left for ExportPfx and SignCertificateRequest.
    /// </summary>
    internal sealed class CertificateStore : CryptoProviderBase, IClientSession, IDisposable
    {
        /// <summary>
        /// Result of the latest FindCertificate, or an empty context when nothing matched;
        /// SignCertificateRequest reads the reversed subject and the friendly name or subject back
        /// from it, and it stays null until a lookup has run.
        /// </summary>
        private Pkcs12Context certificateInfo = null;
        /// <summary>
        /// Set by OpenStore and cleared by CloseStore; the other members that touch the store use
        /// it without a null check.
        /// </summary>
        private X509Store store = null;
        /// <summary>
        /// Name passed to the latest FindCertificate; ExportPfx treats "*" as the first certificate
        /// in the store, and SignCertificateRequest uses it to find the public key.
        /// </summary>
        private string subject = "";
        /// <summary>
        /// Kept from OpenStore and used both to build and to reload PFX data in the two AddCreated
        /// methods; an empty value reloads that data with a null password.
        /// </summary>
        private string exportPassword = "";
        /// <summary>
        /// Copy of the key bytes given to the latest FindCertificate, used by
        /// SignCertificateRequest as the public-key match.
        /// </summary>
        private byte[] keyData = CryptoProviderBase.emptyBytes;
        /// <summary>
        /// Read each time ImportCertificate or an AddCreated method loads key material;
        /// certificates already in the store are not affected.
        /// </summary>
        private bool persistKey = true;

        /*
        * Constructors
        */
        protected internal CertificateStore() : base(new object())
        {
        }

        /*
        * Public Methods
        */
        public override void DisposeCore(bool disposing)
        {
            // When disposing is false the store is left alone and only the base runs.
            if (disposing) CloseStore();
            base.DisposeCore(disposing);
        }

        /// <summary>Whether a key added to the store is kept after the certificate object is released.</summary>
        internal void SetPersistKey(bool value)
        {
            // Takes effect only for certificates loaded after this call.
            this.persistKey = value;
        }

        /// <summary>
        /// Location 0 selects the current user's stores and any other value the local machine's;
        /// the store name arrives as bytes and is turned into a string by StringUtil.BytesToString.
        /// </summary>
        public void OpenStore(int location, byte[] storeName, string password)
        {
            // Stored before the store is created, so the value is kept even if opening throws.
            this.exportPassword = password;
            this.store = new X509Store(StringUtil.BytesToString(storeName),
                location == 0 ? StoreLocation.CurrentUser : StoreLocation.LocalMachine);
            // Opened read-only; the methods that write reopen it with OpenFlags.ReadWrite and
            // close it afterwards.
            this.store.Open(OpenFlags.ReadOnly);
        }

        public void CloseStore()
        {
            // Calling this again does nothing, because the field is set to null after the first
            // close.
            if (store != null)
            {
                store.Close();
                store = null;
            }
        }

        public Pkcs12Context FindCertificateByThumbprint(string thumbprint)
        {
            // A non-empty thumbprint makes the thumbprint test the only one applied to each
            // certificate.
            return FindCertificate("", "", "", null, thumbprint);
        }

        public Pkcs12Context FindCertificateBySubject(string name, byte[] key)
        {
            // The key bytes are also kept for the public-key lookups in SignCertificateRequest;
            // with an empty name only the key comparison can match.
            return FindCertificate("", "", name, key, null);
        }

        public Pkcs12Context FindCertificateByIssuerAndSerial(string issuer, string serialNumber)
        {
            // Both strings are compared exactly with X509Certificate2.Issuer and SerialNumber, so
            // they must use the same text those properties return, including the hex form of the
            // serial.
            return FindCertificate(issuer, serialNumber, "", null, null);
        }

        /// <summary>
        /// Looks the certificate up by thumbprint, issuer and serial number, subject or public key.
        /// </summary>
        public Pkcs12Context FindCertificate(string issuer, string serialNumber,
                                  string name, byte[] key, string thumbprint)
        {
            // Holds the current best match; later exact matches in the scan overwrite it.
            X509Certificate2 certificate = null;
            // Recorded before any matching, so ExportPfx and SignCertificateRequest see this name
            // even when nothing matches.
            this.subject = name;
            this.keyData = StringUtil.CopyBytes(key);
            string algorithm = null;
            if (thumbprint != null && thumbprint.Length > 0)
            {
                // Lowercased so the comparisons below ignore the case of hex digits, e.g.
                // "AB12..." matches "ab12...".
                thumbprint = thumbprint.ToLower();
                // The algorithm is chosen from the hex length: 32 characters (16 bytes) means MD5,
                // 40 (20 bytes) SHA1 and 64 (32 bytes) SHA256; any other non-empty length throws
                // CodecException 272 before the store is scanned.
                if (thumbprint.Length == 32)
                    algorithm = "MD5";
                else if (thumbprint.Length == 40)
                    algorithm = "SHA1";
                else if (thumbprint.Length == 64)
                    algorithm = "SHA256";
                else
                    throw new CodecException(272, "Unsupported thumbprint hash algorithm.");
            }

            // Every certificate is visited with no early exit, so for exact matches the last one
            // in store order wins.
            X509Certificate2Enumerator enumeration = store.Certificates.GetEnumerator();
            while (enumeration.MoveNext())
            {
                X509Certificate2 currentCertificate = enumeration.Current;
                // The tests run in priority order: the thumbprint if given, otherwise issuer plus
                // serial if both are given, otherwise an exact subject match, then a partial
                // distinguished-name match that only counts while nothing has matched yet, and
                // finally the unwrapped key bytes compared with the certificate's DER export.
                if (thumbprint != null && thumbprint.Length > 0)
                {
                    // For SHA1 the Thumbprint property is tried first; when it differs, and always
                    // for MD5 and SHA256, the text CertificateIssuer.DecryptToText produces from
                    // the raw certificate with the chosen algorithm name is compared instead.
                    if (algorithm.Equals("SHA1") && currentCertificate.Thumbprint.ToLower().Equals(thumbprint))
                        certificate = currentCertificate;
                    else if (CertificateIssuer.DecryptToText(algorithm, currentCertificate.RawData).Equals(thumbprint))
                        certificate = currentCertificate;
                }
                else if (issuer.Length > 0 && serialNumber.Length > 0)
                {
                    if (issuer.Equals(currentCertificate.Issuer) &&
                            serialNumber.Equals(currentCertificate.SerialNumber))
                        certificate = currentCertificate;
                }
                else if (name.Length > 0 && name.Equals(currentCertificate.Subject))
                    certificate = currentCertificate;
                else if (certificate == null && name.Length > 0 && CertificateIssuer.ContainsDistinguishedName(name, currentCertificate.Subject))
                    certificate = currentCertificate;
                else if (StringUtil.BytesEqual(CertificateIssuer.UnwrapPemBlock(key), currentCertificate.Export(X509ContentType.Cert)))
                    certificate = currentCertificate;
            }

            // A new context replaces the previous one on every call, so a failed lookup also
            // clears what an earlier successful lookup left behind.
            this.certificateInfo = new Pkcs12Context();

            // No match returns the empty context rather than null, with none of the fields below
            // set.
            if (certificate == null)
                return this.certificateInfo;

            // The setters are filled as the calls show, e.g. SetAlgorithmName gets the formatted
            // NotBefore and SetFriendlyName the NotAfter; SignCertificateRequest later reads
            // GetMacAlgorithm and GetCertificateType back.
            this.certificateInfo.SetEncodedBytes(StringUtil.CopyBytes(certificate.RawData));
            this.certificateInfo.SetAlgorithmName(FormatNotBefore(certificate));
            this.certificateInfo.SetFriendlyName(FormatNotAfter(certificate));
            this.certificateInfo.SetInnerNode(GetExtensions(certificate));
            // Issuer in reversed component order, e.g. "CN=CA, O=Org" becomes "O=Org, CN=CA".
            this.certificateInfo.SetLocalKeyId(ReverseDistinguishedName(certificate.Issuer));
            // Text form of the issuer's DER bytes, produced by EncodeBytesToText with true as its
            // second argument.
            this.certificateInfo.SetDisplayName(CertificateIssuer.EncodeBytesToText(certificate.IssuerName.RawData, true));
            // Friendly name when one exists, else the subject; SignCertificateRequest uses this
            // value to find the signing certificate again by name.
            this.certificateInfo.SetCertificateType(GetFriendlyNameOrSubject(certificate));
            this.certificateInfo.SetSecretBagType(GetKeyAlgorithmName(certificate));
            // Key size from GetPathLength, or 0 when the certificate cannot be parsed.
            this.certificateInfo.SetVersion(GetPathLength(certificate));
            this.certificateInfo.SetKeyLabel(certificate.SerialNumber);
            this.certificateInfo.SetPbeParams(GetSignatureAlgorithmName(certificate));
            // Reversed subject, which SignCertificateRequest places in the structure it signs.
            this.certificateInfo.SetMacAlgorithm(ReverseDistinguishedName(certificate.Subject));
            this.certificateInfo.SetAlias(CertificateIssuer.EncodeBytesToText(certificate.SubjectName.RawData, true));
            // The same DecryptToText call used for thumbprint matching, run with each of the three
            // algorithm names, so these are the values non-SHA1 thumbprints are compared against.
            this.certificateInfo.SetIterationText(CertificateIssuer.DecryptToText("MD5", certificate.RawData));
            this.certificateInfo.SetSalt(CertificateIssuer.DecryptToText("SHA1", certificate.RawData));
            this.certificateInfo.SetAttributeValue(CertificateIssuer.DecryptToText("SHA256", certificate.RawData));
            // "V1", "V2", "V3" or an empty string, from GetVersionName.
            this.certificateInfo.SetPassword(GetVersionName(certificate));
            this.certificateInfo.SetEncryptionScheme(certificate.FriendlyName);
            return this.certificateInfo;
        }

        /// <summary>
        /// Reverses the order of the components of a distinguished name.
        /// </summary>
        private string ReverseDistinguishedName(string name)
        {
            // Splits only on the two-character separator ", "; components joined by a comma with
            // no space stay as one piece, and empty entries are dropped.
            string[] parts = name.Split(new string[] { ", " }, StringSplitOptions.RemoveEmptyEntries);
            name = "";
            foreach (string part in parts)
            {
                // Each part is put in front of what was built so far: "CN=a, O=b, C=c" gives
                // "CN=a", then "O=b, CN=a", then "C=c, O=b, CN=a"; Trim(',') strips stray commas
                // at either end of a part, and an empty input returns "".
                name = (name.Length > 0 ? part.Trim(',') + ", " : part.Trim(',')) + name;
            }
            return name;
        }

        /// <summary>
        /// Removes every certificate whose friendly name or subject equals name exactly, not just
        /// the first.
        /// </summary>
        public void RemoveCertificate(string name)
        {
            // Read-write access is needed for Remove; at the end the store is closed, not reopened
            // read-only.
            store.Open(OpenFlags.ReadWrite);
            X509Certificate2Enumerator enumeration = store.Certificates.GetEnumerator();
            while (enumeration.MoveNext())
            {
                X509Certificate2 certificate = enumeration.Current;
                if (name.Equals(certificate.FriendlyName) ||
                    name.Equals(certificate.Subject))
                {
                    store.Remove(certificate);
                }
            }
            store.Close();
        }

        /// <summary>
        /// Returns the start of the validity period of the given certificate.
        /// </summary>
        protected internal string FormatNotBefore(X509Certificate2 cert)
        {
            // Both validity dates go through FlexibleDateTime.FormatWithOffset with the pattern
            // day, three-letter month, four-digit year and 24-hour time.
            return FlexibleDateTime.FormatWithOffset(cert.NotBefore, "dd-MMM-yyyy HH:mm:ss");
        }

        /// <summary>
        /// Returns the end of the validity period of the given certificate.
        /// </summary>
        protected internal string FormatNotAfter(X509Certificate2 cert)
        {
            return FlexibleDateTime.FormatWithOffset(cert.NotAfter, "dd-MMM-yyyy HH:mm:ss");
        }

        /// <summary>
        /// Converts the extensions of the given certificate to a list.
        /// </summary>
        protected internal ObjectList2 GetExtensions(X509Certificate2 cert)
        {
            ObjectList2 extensions = new ObjectList2();
            X509ExtensionEnumerator enumeration = cert.Extensions.GetEnumerator();
            while (enumeration.MoveNext())
            {
                X509Extension extension = enumeration.Current;
                // Each extension keeps its OID string, raw DER value and critical flag, in the
                // order the certificate lists them; a certificate without extensions gives an
                // empty list.
                extensions.Add(new Envelope(extension.Oid.Value, extension.RawData, extension.Critical));
            }
            return extensions;
        }

        /// <summary>
        /// Returns the friendly name of the given certificate, or its subject when it has none.
        /// </summary>
        protected internal string GetFriendlyNameOrSubject(X509Certificate2 cert)
        {
            // Only the length is tested: the subject is used whenever the friendly name is empty.
            return (cert.FriendlyName.Length > 0) ? cert.FriendlyName : cert.Subject;
        }

        private static AsymmetricAlgorithm GetPrivateKey(X509Certificate2 certificate)
        {
            // PrivateKey is null for a certificate without a private key; the callers' RSA and DSA
            // type tests then both fail and they return their empty result.
            return certificate.PrivateKey;
        }

        private static X509Certificate2 SetPrivateKey(X509Certificate2 certificate, AsymmetricAlgorithm privateKey)
        {
            // The key object is bound to this certificate instance, which
            // AddCertificateWithKeyContainer then adds to the store.
            certificate.PrivateKey = privateKey;
            return certificate;
        }

        private static AsymmetricAlgorithm GetPublicKey(X509Certificate2 certificate)
        {
            // GetKeyContainerName and AddCertificateWithKeyContainer cast this object to CSP
            // types, while GetPublicKeyObject tests it for RSA or DSA.
            return certificate.PublicKey.Key;
        }

        /*
        * Returns the private key of the named certificate in PEM format.
        */
        public string ExportPrivateKey(string name)
        {
            X509Certificate2 certificate = null;
            X509Certificate2Enumerator enumeration = store.Certificates.GetEnumerator();
            while (enumeration.MoveNext())
            {
                X509Certificate2 currentCertificate = enumeration.Current;
                // Friendly name or subject, compared exactly and case-sensitively; the last
                // matching certificate in the store is used.
                if (name.Equals(currentCertificate.FriendlyName) ||
                    name.Equals(currentCertificate.Subject))
                {
                    certificate = currentCertificate;
                }
            }

            // When nothing matches, or the key is neither RSA nor DSA, the method returns an empty
            // string.
            if (certificate != null)
            {
                AsymmetricAlgorithm privateKey = GetPrivateKey(certificate);
                if (privateKey is RSA)
                {
                    // ExportParameters(true) throws CryptographicException for a key that cannot
                    // be exported.
                    RSAParameters parameters = ((RSA)privateKey).ExportParameters(true);
                    // The integers are filled in RSAPrivateKey order: version 0, modulus, public
                    // exponent, private exponent, the two primes, the two prime exponents and the
                    // coefficient.
                    RsaPrivateKey2 rsaKey = new RsaPrivateKey2();
                    rsaKey.Version.value = 0;
                    // RSAParameters holds unsigned big-endian bytes; each value goes through a
                    // BigNumber4 built with 1 as its first argument and back through ToByteArray
                    // before being stored as integer content.
                    rsaKey.Modulus.content = new BigNumber4(1, parameters.Modulus).ToByteArray();
                    rsaKey.PublicExponent.content = new BigNumber4(1, parameters.Exponent).ToByteArray();
                    rsaKey.PrivateExponent.content = new BigNumber4(1, parameters.D).ToByteArray();
                    rsaKey.Prime1.content = new BigNumber4(1, parameters.P).ToByteArray();
                    rsaKey.Prime2.content = new BigNumber4(1, parameters.Q).ToByteArray();
                    rsaKey.Exponent1.content = new BigNumber4(1, parameters.DP).ToByteArray();
                    rsaKey.Exponent2.content = new BigNumber4(1, parameters.DQ).ToByteArray();
                    rsaKey.Coefficient.content = new BigNumber4(1, parameters.InverseQ).ToByteArray();
                    // OtherPrimes is marked not constructed for this two-prime key.
                    rsaKey.OtherPrimes.constructed = false;

                    // The outer structure is the wrapper written under the PEM label "PRIVATE
                    // KEY": a version, an algorithm identifier and the encoded key as content,
                    // reached here through the fields of TbsCertificate3 as they are named.
                    TbsCertificate3 keyInfo = new TbsCertificate3();
                    keyInfo.Version.value = 0;
                    // The same OID that GetKeyAlgorithmName maps to "RSA_RSA" and ExportPublicKey
                    // tests for.
                    keyInfo.SerialNumber.algorithmIdentifier.oid = "1.2.840.113549.1.1.1";
                    keyInfo.SignatureAlgorithm.content = rsaKey.GetEncodedBytes();
                    keyInfo.Extensions.constructed = false;
                    return StringUtil.EncodedToString(StringUtil.PemEncode(keyInfo.GetEncodedBytes(), "PRIVATE KEY"));
                }
                if (privateKey is DSA)
                {
                    DSAParameters parameters = ((DSA)privateKey).ExportParameters(true);
                    // DSA domain parameters go into the algorithm identifier's parameters as a
                    // triple P, Q, G, while the private value X alone is the key content.
                    IntegerTriple domain = new IntegerTriple();
                    domain.FirstValue.content = new BigNumber4(1, parameters.P).ToByteArray();
                    domain.SecondValue.content = new BigNumber4(1, parameters.Q).ToByteArray();
                    domain.ThirdValue.content = new BigNumber4(1, parameters.G).ToByteArray();
                    RsaInteger privateValue = new RsaInteger();
                    privateValue.content = new BigNumber4(1, parameters.X).ToByteArray();

                    TbsCertificate3 keyInfo = new TbsCertificate3();
                    keyInfo.Version.value = 0;
                    // The OID that GetKeyAlgorithmName maps to "X957_DSA".
                    keyInfo.SerialNumber.algorithmIdentifier.oid = "1.2.840.10040.4.1";
                    keyInfo.SerialNumber.parametersNode.SetConstructed(true);
                    // This assignment replaces the node marked constructed on the line above, so
                    // the triple's own settings are what get encoded.
                    keyInfo.SerialNumber.parametersNode = domain;
                    keyInfo.SignatureAlgorithm.content = privateValue.GetEncodedBytes();
                    keyInfo.Extensions.constructed = false;
                    return StringUtil.EncodedToString(StringUtil.PemEncode(keyInfo.GetEncodedBytes(), "PRIVATE KEY"));
                }
            }
            return "";
        }

        public bool HasPrivateKey(string name)
        {
            X509Certificate2 certificate = null;
            // Opens the store read-only itself before scanning and leaves it open afterwards.
            store.Open(OpenFlags.ReadOnly);
            X509Certificate2Enumerator enumeration = store.Certificates.GetEnumerator();
            while (enumeration.MoveNext())
            {
                X509Certificate2 currentCertificate = enumeration.Current;
                if (name.Equals(currentCertificate.FriendlyName) ||
                    name.Equals(currentCertificate.Subject))
                {
                    certificate = currentCertificate;
                }
            }

            // False both when no certificate matches and when the last match has no private key.
            if (certificate != null)
                return certificate.HasPrivateKey;
            return false;
        }

        /*
        * Returns the key container name for the given certificate name.
        */
        public string GetKeyContainerName(string name)
        {
            X509Certificate2 certificate = null;
            X509Certificate2Enumerator enumeration = store.Certificates.GetEnumerator();
            while (enumeration.MoveNext())
            {
                X509Certificate2 currentCertificate = enumeration.Current;
                if (name.Equals(currentCertificate.FriendlyName) ||
                    name.Equals(currentCertificate.Subject))
                {
                    certificate = currentCertificate;
                }
            }

            // With a private key that key's container is reported, otherwise the public key's; the
            // explicit cast throws InvalidCastException when the key object does not implement
            // ICspAsymmetricAlgorithm.
            if (certificate != null)
                return ((ICspAsymmetricAlgorithm)(certificate.HasPrivateKey ? GetPrivateKey(certificate) : GetPublicKey(certificate))).CspKeyContainerInfo.KeyContainerName;
            // No match gives an empty string.
            return "";
        }

        /*
        * Returns the public key of the matching certificate in PEM format.
        */
        public string ExportPublicKey(string subjectDN, byte[] key)
        {
            X509Certificate2 certificate = null;
            X509Certificate2Enumerator enumeration = store.Certificates.GetEnumerator();
            while (enumeration.MoveNext())
            {
                X509Certificate2 currentCertificate = enumeration.Current;
                // Per certificate: exact subject, then a partial distinguished-name match only
                // while nothing has matched yet, then key compared with the raw encoded public key
                // value; exact and key matches later in the scan override earlier ones.
                if (subjectDN.Equals(currentCertificate.Subject))
                    certificate = currentCertificate;
                else if (certificate == null && CertificateIssuer.ContainsDistinguishedName(subjectDN, currentCertificate.Subject))
                    certificate = currentCertificate;
                else if (StringUtil.BytesEqual(key, currentCertificate.PublicKey.EncodedKeyValue.RawData))
                    certificate = currentCertificate;
            }

            if (certificate != null)
            {
                // Only RSA and DSA keys are exported; any other algorithm OID leads to an empty
                // string.
                if (certificate.PublicKey.Oid.Value.Equals("1.2.840.113549.1.1.1"))
                {
                    // GetPublicKey returns the encoded key value; a zero byte is put in front as
                    // the unused-bits octet of the BIT STRING, e.g. a 270-byte key becomes 271
                    // bytes with data[0] = 0.
                    byte[] keyValue = certificate.GetPublicKey();
                    byte[] data = new byte[keyValue.Length + 1];
                    Array.Copy(keyValue, 0, data, 1, keyValue.Length);

                    // For RSA only the algorithm OID is set before the SubjectPublicKeyInfo is
                    // encoded and PEM-wrapped as "PUBLIC KEY".
                    SubjectPublicKeyInfo4 keyInfo = new SubjectPublicKeyInfo4();
                    keyInfo.Algorithm.algorithmIdentifier.oid = "1.2.840.113549.1.1.1";
                    keyInfo.KeyBits.content = data;
                    return StringUtil.EncodedToString(StringUtil.PemEncode(keyInfo.GetEncodedBytes(), "PUBLIC KEY"));
                }
                if (certificate.PublicKey.Oid.Value.Equals("1.2.840.10040.4.1"))
                {
                    Asn1Element parameters = new Asn1Element();
                    // Tag 48 is the universal constructed SEQUENCE tag, so EncodedParameters is
                    // decoded as the DSA P, Q, G sequence.
                    parameters.SetTagNumber(48);
                    parameters.Decode(certificate.PublicKey.EncodedParameters.RawData);
                    byte[] keyValue = certificate.GetPublicKey();
                    byte[] data = new byte[keyValue.Length + 1];
                    Array.Copy(keyValue, 0, data, 1, keyValue.Length);

                    SubjectPublicKeyInfo4 keyInfo = new SubjectPublicKeyInfo4();
                    keyInfo.Algorithm.algorithmIdentifier.oid = "1.2.840.10040.4.1";
                    keyInfo.Algorithm.parametersNode.constructed = true;
                    keyInfo.Algorithm.parametersNode.tagNumber = 48;
                    // The decoded parameters node replaces the one configured on the two lines
                    // above, so its own tag and contents are encoded.
                    keyInfo.Algorithm.parametersNode = parameters;
                    keyInfo.KeyBits.content = data;
                    return StringUtil.EncodedToString(StringUtil.PemEncode(keyInfo.GetEncodedBytes(), "PUBLIC KEY"));
                }
            }

            return "";
        }

        /// <summary>
        /// Gets the key algorithm name for the given certificate.
        /// </summary>
        protected internal string GetKeyAlgorithmName(X509Certificate2 cert)
        {
            // GetKeyAlgorithm returns the key's OID as a string; only the RSA and DSA OIDs get a
            // name, every other OID gives an empty string.
            string algorithm = cert.GetKeyAlgorithm();
            if (algorithm.Equals("1.2.840.113549.1.1.1"))
                return "RSA_RSA";
            else if (algorithm.Equals("1.2.840.10040.4.1"))
                return "X957_DSA";
            else
                return "";
        }

        protected internal int GetPathLength(X509Certificate2 cert)
        {
            int pathLength;
            // The size of the certificate's public key (the details keep it where the certificate's
            // key size is read from). Any failure while parsing the certificate, for example for
            // an unsupported encoding, gives 0 instead of an exception.
            try {
                CertificateEntry2 entry = new CertificateEntry2(cert.RawData);
                pathLength = entry.Certificate.GetKeySize();
            } catch (Exception) {
                pathLength = 0;
            }
            return pathLength;
        }

        /// <summary>
        /// Gets the signature algorithm name for the given certificate.
        /// </summary>
        protected internal string GetSignatureAlgorithmName(X509Certificate2 cert)
        {
            return CertificateIssuer.SignatureNameFromOid(cert.SignatureAlgorithm.Value);
        }

        /// <summary>
        /// Gets the version name for the given certificate.
        /// </summary>
        protected internal string GetVersionName(X509Certificate2 cert)
        {
            // Versions 1, 2 and 3 get a name; any other value yields an empty string.
            switch (cert.Version) {
              case 1:
                return "V1";
              case 2:
                return "V2";
              case 3:
                return "V3";
              default:
                return "";
            }
        }

        /// <summary>
        /// Every certificate in the store is PEM-encoded, parsed into a Certificate2 and passed to
        /// collector with its subject name, display form, signature algorithm and private-key flag,
        /// in store order.
        /// </summary>
        public void EnumerateCertificates(CertificateCollector collector)
        {
            for (int i = 0; i < store.Certificates.Count; i++)
            {
                byte[] encoded = StringUtil.PemEncode(store.Certificates[i].RawData, "CERTIFICATE");
                Certificate2 certificate = new Certificate2(encoded);
                collector.Add(encoded, certificate.GetSubjectName(), certificate.GetSubjectDisplay(), certificate.GetSignatureAlgorithm(), certificate.HasPrivateKey());
            }
        }

        /// <summary>
        /// Finds the certificate like ExportPrivateKey but returns a key object built by
        /// KeyAlgorithm from the exported parameters instead of PEM text; null when nothing matches
        /// or the key is neither RSA nor DSA.
        /// </summary>
        public PrivateKeyObject ExportPrivateKeyObject(string name)
        {
            X509Certificate2 certificate = null;
            X509Certificate2Enumerator enumeration = store.Certificates.GetEnumerator();
            while (enumeration.MoveNext())
            {
                X509Certificate2 currentCertificate = enumeration.Current;
                if (name.Equals(currentCertificate.FriendlyName) ||
                    name.Equals(currentCertificate.Subject))
                {
                    certificate = currentCertificate;
                }
            }

            if (certificate != null)
            {
                AsymmetricAlgorithm privateKey = GetPrivateKey(certificate);
                if (privateKey is RSA)
                {
                    RSAParameters parameters = ((RSA)privateKey).ExportParameters(true);
                    // RsaCrtKeySpec takes modulus, public exponent, private exponent, P, Q, DP, DQ
                    // and InverseQ in that order, each converted from unsigned big-endian bytes
                    // through BigNumber4.
                    global::DsaPublicKeySpec keySpec = new RsaCrtKeySpec(
                        new BigNumber4(1, parameters.Modulus), new BigNumber4(1, parameters.Exponent),
                        new BigNumber4(1, parameters.D), new BigNumber4(1, parameters.P),
                        new BigNumber4(1, parameters.Q), new BigNumber4(1, parameters.DP),
                        new BigNumber4(1, parameters.DQ), new BigNumber4(1, parameters.InverseQ));
                    KeyAlgorithm algorithm = KeyAlgorithm.Create("RSA");
                    return algorithm.CreatePrivateKey(keySpec);
                }
                if (privateKey is DSA)
                {
                    DSAParameters parameters = ((DSA)privateKey).ExportParameters(true);
                    // DsaPrivateKeySpec takes X first, then P, Q and G.
                    global::DsaPublicKeySpec keySpec = new DsaPrivateKeySpec(
                        new BigNumber4(1, parameters.X), new BigNumber4(1, parameters.P),
                        new BigNumber4(1, parameters.Q), new BigNumber4(1, parameters.G));
                    KeyAlgorithm algorithm = KeyAlgorithm.Create("DSA");
                    return algorithm.CreatePrivateKey(keySpec);
                }
            }
            return null;
        }

        /// <summary>
        /// Gets the public key object of the matching certificate.
        /// </summary>
        public IEncodable GetPublicKeyObject(string subjectDN, byte[] key)
        {
            X509Certificate2 certificate = null;
            X509Certificate2Enumerator enumeration = store.Certificates.GetEnumerator();
            while (enumeration.MoveNext())
            {
                X509Certificate2 currentCertificate = enumeration.Current;
                // Same three-way matching as ExportPublicKey.
                if (subjectDN.Equals(currentCertificate.Subject))
                    certificate = currentCertificate;
                else if (certificate == null && CertificateIssuer.ContainsDistinguishedName(subjectDN, currentCertificate.Subject))
                    certificate = currentCertificate;
                else if (StringUtil.BytesEqual(key, currentCertificate.PublicKey.EncodedKeyValue.RawData))
                    certificate = currentCertificate;
            }

            if (certificate != null)
            {
                AsymmetricAlgorithm publicKey = GetPublicKey(certificate);
                if (publicKey is RSA)
                {
                    // ExportParameters(false) reads only the public part, so the key need not be
                    // exportable.
                    RSAParameters parameters = ((RSA)publicKey).ExportParameters(false);
                    BigNumber4 modulus = new BigNumber4(1, parameters.Modulus);
                    BigNumber4 exponent = new BigNumber4(1, parameters.Exponent);
                    global::DsaPublicKeySpec keySpec = new RsaPublicKeySpec(modulus, exponent);
                    KeyAlgorithm algorithm = KeyAlgorithm.Create("RSA");
                    return algorithm.CreatePublicKey(keySpec);
                }
                if (publicKey is DSA)
                {
                    DSAParameters parameters = ((DSA)publicKey).ExportParameters(false);
                    BigNumber4 y = new BigNumber4(1, parameters.Y);
                    BigNumber4 p = new BigNumber4(1, parameters.P);
                    BigNumber4 q = new BigNumber4(1, parameters.Q);
                    BigNumber4 g = new BigNumber4(1, parameters.G);
                    // DsaPublicKeySpec takes Y first, then P, Q and G.
                    global::DsaPublicKeySpec keySpec = new DsaPublicKeySpec(y, p, q, g);
                    KeyAlgorithm algorithm = KeyAlgorithm.Create("DSA");
                    return algorithm.CreatePublicKey(keySpec);
                }
            }
            // Null when nothing matches or the public key is neither RSA nor DSA.
            return null;
        }

        /// <summary>
        /// Not Supported
        /// </summary>
        public nint GetNativeHandle()
        {
            // Throws CodecException 702 on every call; no native provider handle is exposed.
            throw new CodecException(702, "Functionality not available");
        }

        /// <summary>
        /// Not Supported
        /// </summary>
        public void SetNativeHandle(nint provider)
        {
            // Throws CodecException 702 on every call, ignoring provider.
            throw new CodecException(702, "Functionality not available");
        }

        /// <summary>
        /// Not Supported
        /// </summary>
        public int GetKeyNumber()
        {
            // -1 is returned in place of a key number.
            return -1;
        }

        /// <summary>
        /// Returns the named certificate first, followed by each issuer BuildChain can find and
        /// verify, leaf to root; an unknown name gives an empty array.
        /// </summary>
        public Certificate2[] GetCertificateChain(string name)
        {
            ObjectList2 chain = new ObjectList2();
            X509Certificate2 certificate = null;

            X509Certificate2Enumerator enumeration = store.Certificates.GetEnumerator();
            while (enumeration.MoveNext())
            {
                X509Certificate2 currentCertificate = enumeration.Current;
                if (name.Equals(currentCertificate.FriendlyName) ||
                    name.Equals(currentCertificate.Subject))
                {
                    certificate = currentCertificate;
                }
            }

            if (certificate != null) {
                // Each chain element is built from PEM-encoded bytes, the same form
                // EnumerateCertificates passes on.
                byte[] encoded = StringUtil.PemEncode(certificate.RawData, "CERTIFICATE");
                chain.Add(new Certificate2(encoded));
                BuildChain(certificate, chain);
            }
            return (Certificate2[])chain.ToArray(typeof(Certificate2));
        }

        /// <summary>
        /// Adds the issuers of the given certificate to the chain.
        /// </summary>
        private void BuildChain(X509Certificate2 certificate, ObjectList2 chain)
        {
            string subjectDN = certificate.Subject;
            string issuerDN = certificate.Issuer;

            // A self-issued certificate, whose subject equals its issuer, ends the recursion as
            // the root.
            if (subjectDN.Equals(issuerDN))
                return;

            // The collector is used only to ask for store names on Windows.
            CertificateCollector collector = new CertificateCollector((object)null, new object());

            string[] locations = null;
            // On Windows every current-user store name is listed through the collector and split
            // on CRLF; elsewhere a fixed list of store names is searched.
            if (CryptoProviderBase.IsWindows())
                locations = StringUtil.Split(TaskHelper.RunSync<string>(collector.GetUserStoreNames()), "\r\n", true, false);
            else
                locations = new string[]{ "My", "AddressBook", "AuthRoot",
                                         "CertificateAuthority", "TrustedPeople",
                                         "TrustedPublisher", "Root", "Intermediate" };

            // Current-user stores are searched before local-machine stores, and the first verified
            // issuer found is taken.
            for (int i = 0; i < locations.Length; i++)
            {
                X509Store userStore = new X509Store(locations[i], StoreLocation.CurrentUser);
                userStore.Open(OpenFlags.ReadOnly);
                X509Certificate2Enumerator enumeration = userStore.Certificates.GetEnumerator();
                while (enumeration.MoveNext())
                {
                    X509Certificate2 certificate1 = enumeration.Current;
                    // Candidates are picked by exact equality of their subject with this
                    // certificate's issuer string; the signature check below decides whether one
                    // is used.
                    if (issuerDN.Equals(certificate1.Subject))
                    {
                        byte[] encoded = StringUtil.PemEncode(certificate1.RawData, "CERTIFICATE");
                        // Closed here because on success the method returns without reaching the
                        // close at the end of the loop.
                        userStore.Close();
                        // VerifyEncodedCertificate gets the child's raw bytes and the candidate's
                        // PEM text; only when it succeeds is the candidate added and its own
                        // issuer searched recursively.
                        if (CertificateIssuer.VerifyEncodedCertificate(certificate.RawData, encoded))
                        {
                            chain.Add(new Certificate2(encoded));
                            BuildChain(certificate1, chain);
                            return;
                        }
                    }
                }
                userStore.Close();
            }

            string[] locations1 = null;
            // The machine side lists every machine store name on Windows and only "Root"
            // elsewhere.
            if (CryptoProviderBase.IsWindows())
                locations1 = StringUtil.Split(TaskHelper.RunSync<string>(collector.GetMachineStoreNames()), "\r\n", true, false);
            else
                locations1 = new string[]{ "Root" };

            // Same search against the local-machine stores; if nothing verifies here either, the
            // chain stops at the last certificate found.
            for (int i = 0; i < locations1.Length; i++)
            {
                X509Store machineStore = new X509Store(locations1[i], StoreLocation.LocalMachine);
                machineStore.Open(OpenFlags.ReadOnly);
                X509Certificate2Enumerator enumeration = machineStore.Certificates.GetEnumerator();
                while (enumeration.MoveNext())
                {
                    X509Certificate2 certificate1 = enumeration.Current;
                    if (issuerDN.Equals(certificate1.Subject))
                    {
                        byte[] encoded = StringUtil.PemEncode(certificate1.RawData, "CERTIFICATE");
                        machineStore.Close();
                        if (CertificateIssuer.VerifyEncodedCertificate(certificate.RawData, encoded))
                        {
                            chain.Add(new Certificate2(encoded));
                            BuildChain(certificate1, chain);
                            return;
                        }
                    }
                }
                machineStore.Close();
            }
        }

        /// <summary>
        /// Builds a PFX for a new certificate with CertificateIssuer.CreatePfxFromKey, protected
        /// with the password from OpenStore, loads it with the storage flags below and adds it to
        /// the store.
        /// </summary>
        public void AddCreatedCertificate(string subjectName, int serialNumber,
                        int startDays, int validDays, Certificate2 issuer,
                        Pkcs12Context issuerInfo, ObjectList2 extensions, string keyName,
                        int keySize, string algorithm, string keyUsage,
                        string extendedKeyUsage, string alternateNames)
        {
            byte[] certEncoded = CertificateIssuer.CreatePfxFromKey(subjectName, serialNumber, exportPassword, startDays, validDays,
                                   issuer, issuerInfo, extensions, keySize, algorithm, keyUsage, extendedKeyUsage, alternateNames);
            // PersistKeySet (unless SetPersistKey(false)) keeps the private key after the certificate object is released.
            // Exportable allows ExportPrivateKey to read it later. The key set follows the store
            // location, so a user store never gets a machine key.
            X509KeyStorageFlags flags = (persistKey ? X509KeyStorageFlags.PersistKeySet : X509KeyStorageFlags.DefaultKeySet) | X509KeyStorageFlags.Exportable |
                (store.Location == StoreLocation.CurrentUser ? X509KeyStorageFlags.UserKeySet : X509KeyStorageFlags.MachineKeySet);
            X509Certificate2 certificate = null;
            // The PFX is reopened with the password it was built with; an empty one is passed as a
            // null string.
            if (exportPassword.Length > 0)
                certificate = new X509Certificate2(certEncoded, exportPassword, flags);
            else
                certificate = new X509Certificate2(certEncoded, (string)null, flags);
            // The store is closed afterwards, not returned to read-only.
            store.Open(OpenFlags.ReadWrite);
            store.Add(certificate);
            store.Close();
        }

        /// <summary>
        /// Exports a single certificate as PFX, chosen with the subject kept by the latest
        /// FindCertificate.
        /// </summary>
        public byte[] ExportPfx(string password)
        {
            byte[] encoded = CryptoProviderBase.emptyBytes;
            store.Open(OpenFlags.ReadWrite);

            X509Certificate2Enumerator enumeration = store.Certificates.GetEnumerator();
            while (enumeration.MoveNext())
            {
                X509Certificate2 certificate = enumeration.Current;
                // "*" selects the first certificate in the store; otherwise the first whose
                // subject matches through ContainsDistinguishedName is taken and the break ends
                // the scan.
                if (subject.Equals("*") || CertificateIssuer.ContainsDistinguishedName(subject, certificate.Subject))
                {
                    // An empty password exports with null; without any match the empty byte array
                    // is returned.
                    encoded = certificate.Export(X509ContentType.Pfx,
                                                   (password.Length == 0) ? null : password);
                    break;
                }
            }

            store.Close();
            return encoded;
        }

        ///<summary>
        /// Loads the given certificate into the store.
        ///</summary>
        public void ImportCertificate(byte[] value, string password, string keyName)
        {
            // The bytes are read as text to detect a Base64 document; if so, its decoded bytes are
            // loaded, otherwise the input is used as given.
            string text = StringUtil.BytesToText(value);
            if (CertificateIssuer.IsBase64Document(text))
                value = StringUtil.DecodeBase64(text);

            store.Open(OpenFlags.ReadWrite);
            // Storage flags follow the same rule as the AddCreated methods: persistence from
            // persistKey, always exportable, and a user or machine key set chosen by the store
            // location.
            X509Certificate2 certificate = new X509Certificate2(value, password.Length == 0 ? null : password,
                (persistKey ? X509KeyStorageFlags.PersistKeySet : X509KeyStorageFlags.DefaultKeySet) | X509KeyStorageFlags.Exportable |
                (store.Location == StoreLocation.CurrentUser ? X509KeyStorageFlags.UserKeySet : X509KeyStorageFlags.MachineKeySet));
            store.Add(certificate);
            store.Close();
        }

        /// <summary>
        /// Works like AddCreatedCertificate except that an empty key usage string is passed to
        /// CreatePfxFromKey.
        /// </summary>
        public void AddCreatedCertificateNoKeyUsage(string subjectName, int serialNumber,
                        int startDays, int validDays, Certificate2 issuer,
                        Pkcs12Context issuerInfo, ObjectList2 extensions, string keyName,
                        int keySize, string algorithm, string extendedKeyUsage,
                        string alternateNames)
        {
            byte[] certEncoded = CertificateIssuer.CreatePfxFromKey(subjectName, serialNumber, exportPassword, startDays, validDays,
                                   issuer, issuerInfo, extensions, keySize, algorithm, "", extendedKeyUsage, alternateNames);
            X509KeyStorageFlags flags = (persistKey ? X509KeyStorageFlags.PersistKeySet : X509KeyStorageFlags.DefaultKeySet) | X509KeyStorageFlags.Exportable |
                (store.Location == StoreLocation.CurrentUser ? X509KeyStorageFlags.UserKeySet : X509KeyStorageFlags.MachineKeySet);
            X509Certificate2 certificate = null;
            if (exportPassword.Length > 0)
                certificate = new X509Certificate2(certEncoded, exportPassword, flags);
            else
                certificate = new X509Certificate2(certEncoded, (string)null, flags);
            store.Open(OpenFlags.ReadWrite);
            store.Add(certificate);
            store.Close();
        }

        /// <summary>
        /// Issues a certificate for the given request, signed with the key of the selected certificate.
        /// </summary>
        public string SignCertificateRequest(byte[] request, int serialNumber, int startDays,
                                int validDays, string hashAlgorithm)
        {
            // The request must be PEM text with the "NEW CERTIFICATE REQUEST" label.
            byte[] encoded = StringUtil.PemDecode(request, "NEW CERTIFICATE REQUEST");
            CertificateRequest2 certificateRequest = new CertificateRequest2();
            certificateRequest.Decode(encoded);
            Asn1Integer version = new Asn1Integer();
            // Version integer 2 is how an X.509 version 3 certificate is encoded.
            version.value = 2;
            SignedContentInfo signedCertificate = new SignedContentInfo();
            signedCertificate.SignedData.ExplicitVersion.Inner = version;
            // The serial number goes through IntToBytes and a BigNumber4 built with 1 as its first
            // argument before being stored as integer content.
            signedCertificate.SignedData.DigestAlgorithms.content = new BigNumber4(1, StringUtil.IntToBytes(serialNumber)).ToByteArray();
            // The signature OID comes from the hash name and is copied to the outer algorithm
            // identifier further down, so both stay equal.
            signedCertificate.SignedData.EncapContent.algorithmIdentifier.oid = CertificateIssuer.SignatureOidFromHashName(hashAlgorithm);
            // The selected certificate's reversed subject, kept by FindCertificate, is placed
            // here; FindCertificate must have run, since certificateInfo starts null and this call
            // would throw NullReferenceException.
            signedCertificate.SignedData.CertificateSet.innerSequence = CertificateIssuer.CreateOctetString(this.certificateInfo.GetMacAlgorithm());
            // A one-element array that FormatAsn1Time fills with the tag it chose for the
            // formatted time, which is then copied to the node.
            int[] timeTag = new int[1];
            DateTime now = DateTime.UtcNow;
            // The start is now plus startDays and the end is that start plus validDays, in UTC;
            // e.g. startDays 0 and validDays 365 gives a period from now to 365 days from now.
            signedCertificate.SignedData.Certificates.First.Text = CertificateIssuer.FormatAsn1Time(now.AddDays(startDays), timeTag);
            signedCertificate.SignedData.Certificates.First.tagNumber = timeTag[0];
            // UtcNow is read a second time for the end date, so start and end come from two
            // readings of the clock.
            now = DateTime.UtcNow;
            now = now.AddDays(startDays);
            signedCertificate.SignedData.Certificates.Second.Text = CertificateIssuer.FormatAsn1Time(now.AddDays(validDays), timeTag);
            signedCertificate.SignedData.Certificates.Second.tagNumber = timeTag[0];
            // The subject and the public key bits are taken straight from the request.
            signedCertificate.SignedData.CrlSet = certificateRequest.Info.Subject;
            signedCertificate.SignedData.SignerSet.Algorithm.algorithmIdentifier.oid = "1.2.840.113549.1.1.1";
            signedCertificate.SignedData.SignerSet.KeyBits = certificateRequest.Info.PublicKey.KeyBits;
            signedCertificate.Encap.algorithmIdentifier.oid = signedCertificate.SignedData.EncapContent.algorithmIdentifier.oid;

            SetOfAttributeValues attributes = certificateRequest.Info.Attributes;
            // Request attributes, when present, are parsed into extensions and copied in as the
            // tagged content; a request without attributes gets no extensions.
            if (attributes != null && attributes.ChildCount() > 0) {
                signedCertificate.SignedData.SignersTagged.constructed = true;
                Extensions requestedExtensions = CertificateIssuer.ParseCsrExtensions(attributes);
                signedCertificate.SignedData.SignersTagged.content = requestedExtensions.GetEncodedBytes();
            }

            // The private key is looked up by the friendly name or subject saved by
            // FindCertificate, the public key by the stored subject and key bytes; either can be
            // null.
            IRsaPrivateKey privateKey = (IRsaPrivateKey)(object)ExportPrivateKeyObject(this.certificateInfo.GetCertificateType());
            IRsaPublicKey publicKey = (IRsaPublicKey)(object)GetPublicKeyObject(subject, this.keyData);
            // Null is returned only when both keys are missing; otherwise the parameters are
            // filled from whichever is available.
            if (privateKey == null && publicKey == null)
                return null;

            RSAParameters parameters = default(RSAParameters);
            // ExportPublicKey repeats the public-key search to check that a supported public key
            // exists before its modulus and exponent are read.
            if (ExportPublicKey(subject, this.keyData).Length > 0)
            {
                parameters.Modulus = ToBytes(publicKey.GetModulus());
                parameters.Exponent = ToBytes(publicKey.GetPublicExponent());
            }
            // With a private key its values override the public ones: modulus and private
            // exponent, and for a CRT key also the public exponent, primes, prime exponents and
            // coefficient.
            if (HasPrivateKey(this.certificateInfo.GetCertificateType()))
            {
                parameters.Modulus = ToBytes(privateKey.GetModulus());
                parameters.D = ToBytes(privateKey.GetPrivateExponent());
                if (privateKey is IRsaCrtKey)
                {
                    IRsaCrtKey crtKey = (IRsaCrtKey)privateKey;
                    parameters.Exponent = ToBytes(crtKey.GetPublicExponent());
                    parameters.P = ToBytes(crtKey.GetPrimeP());
                    parameters.Q = ToBytes(crtKey.GetPrimeQ());
                    parameters.DP = ToBytes(crtKey.GetPrimeExponentP());
                    parameters.DQ = ToBytes(crtKey.GetPrimeExponentQ());
                    parameters.InverseQ = ToBytes(crtKey.GetCrtCoefficient());
                }
            }

            RsaProvider rsa = new RsaProvider();
            rsa.ImportParameters(parameters);
            // SignDataPkcs1 signs the encoded SignedData with the hash algorithm
            // CryptoProviderFactory returns for hashAlgorithm.
            byte[] signature = rsa.SignDataPkcs1(signedCertificate.SignedData.GetEncodedBytes(),
                                                 CryptoProviderFactory.GetInstance().GetHashAlgorithm(hashAlgorithm));
            // A zero octet is put in front of a non-empty signature, to serve
            // as the unused-bits octet of the BIT STRING. A signature that is empty or
            // null is stored as it is.
            if (signature != null && signature.Length != 0)
            {
                byte[] temp = new byte[signature.Length + 1];
                Clock.CopyArray(signature, 0, temp, 1, signature.Length);
                signedCertificate.Signers.content = temp;
            }
            else
            {
                signedCertificate.Signers.content = signature;
            }

            // The whole signed structure is returned as PEM text with the "CERTIFICATE" label.
            return StringUtil.EncodedToString(StringUtil.PemEncode(signedCertificate.GetEncodedBytes(), "CERTIFICATE"));
        }

        /// <summary>
        /// Adds the given certificate to the store, bound to the private key of an existing key container.
        /// </summary>
        public void AddCertificateWithKeyContainer(byte[] value, string containerName, string providerName,
                         int keyNumber)
        {
            // ParseProviderType can rewrite providerName by removing a ":type" suffix, so the name
            // used below is the one without it.
            uint providerType = ParseProviderType(ref providerName);
            CspKeyContainerInfo containerInfo =
                new CspKeyContainerInfo(new CspParameters((int)providerType, providerName, containerName));
            // An inaccessible container stops the method with CodecException 221 before any key
            // object is created.
            if (!containerInfo.Accessible) {
                string message = "Could not find key: a key with that name does not exist.";
                throw new CodecException(221, message);
            }
            // A fresh CspParameters is built for the key itself and carries the caller's key
            // number.
            CspParameters cspParams = new CspParameters((int)providerType, providerName, containerName);
            cspParams.KeyNumber = keyNumber;
            RSACryptoServiceProvider rsaCrypt = new RSACryptoServiceProvider(cspParams);
            // The certificate is expected as PEM with the "CERTIFICATE" label.
            byte[] encoded = StringUtil.PemDecode(value, "CERTIFICATE");
            X509Certificate2 certificate = new X509Certificate2(encoded);

            // With a container name, the certificate's public key and the container's public key
            // are compared as CSP blobs, and a difference throws CodecException 282 before
            // anything is added; with a blank name the check is skipped.
            if (!StringUtil.IsBlank(containerName)) {
                if (!StringUtil.BytesEqual((GetPublicKey(certificate) as RSACryptoServiceProvider).ExportCspBlob(false), rsaCrypt.ExportCspBlob(false)))
                {
                    throw new CodecException(282, "The public key doesn't match!");
                }
            }

            // The container key becomes the certificate's private key, and the certificate is then
            // added under a read-write open that is closed afterwards.
            certificate = SetPrivateKey(certificate, rsaCrypt);
            store.Open(OpenFlags.ReadWrite);
            store.Add(certificate);
            store.Close();
        }

        /*
        * Converts a number to a byte[], returning null if the parameter
        * is null.
        */
        private static byte[] ToBytes(BigNumber4 number)
        {
            // A null number gives null, which leaves the matching RSAParameters field unset.
            if (number == null)
                return null;
            return number.ToByteArray();
        }

        public Hashtable CreateAttributeTable()
        {
            // Each call returns a new, empty Hashtable.
            return new Hashtable();
        }

        /*
        * Converts the provider name to a provider type. A type given after
        * a colon is taken as it is and removed from the name.
        */
        public static uint ParseProviderType(ref string name)
        {
            // Null or empty names give type 1.
            if (string.IsNullOrEmpty(name)) return 1u;

            int start = name.IndexOf(':');
            // Only a colon after the first character counts; for "Provider:24", 24 is returned and
            // name becomes "Provider".
            if (start > 0)
            {
                try
                {
                    // Parse failures such as "Provider:x" are caught, name stays unchanged and the
                    // comparisons below run on the full string.
                    uint providerType = uint.Parse(name.Substring(start + 1));
                    name = name.Substring(0, start);
                    return providerType;
                }
                catch (Exception)
                {
                }
            }

            // Known provider names are compared case-insensitively with the invariant culture; two
            // of them give the same type, and any name not listed falls through to 1.
            if (string.Compare(name,
                    "Microsoft Base DSS and Diffie-Hellman Cryptographic Provider",
                    true, CultureInfo.InvariantCulture) == 0)
            {
                return 13u;
            }
            if (string.Compare(name,
                    "Microsoft Base DSS Cryptographic Provider",
                    true, CultureInfo.InvariantCulture) == 0)
            {
                return 3u;
            }
            if (string.Compare(name,
                    "Microsoft DH SChannel Cryptographic Provider",
                    true, CultureInfo.InvariantCulture) == 0)
            {
                return 18u;
            }
            if (string.Compare(name,
                    "Microsoft Enhanced DSS and Diffie-Hellman Cryptographic Provider",
                    true, CultureInfo.InvariantCulture) == 0)
            {
                return 13u;
            }
            if (string.Compare(name,
                    "Microsoft Enhanced RSA and AES Cryptographic Provider",
                    true, CultureInfo.InvariantCulture) == 0)
            {
                return 24u;
            }
            if (string.Compare(name,
                    "Microsoft RSA SChannel Cryptographic Provider",
                    true, CultureInfo.InvariantCulture) == 0)
            {
                return 12u;
            }

            return 1u;
        }
    }
}
