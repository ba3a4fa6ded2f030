/*
 * Wraps a .NET X509Store so certificates can be looked up, added, imported, removed and exported,
 * and their keys turned into PEM text, key objects or a signed certificate. OpenStore must run
 * first, because every other member works through the store it opens. After each change the store
 * is reopened read-only. FindCertificateInfo records the last result and its subject and
 * public-key filters in fields. ExportPfx reads the subject filter, and CreateCertificateRequest
 * reads all three.
 */
using System.Security.Cryptography.X509Certificates;
using CloudStorage2;
using System;
using System.Collections;
using System.Security.Cryptography;

namespace CloudStorage2
{
    internal sealed class ManagedCertificateStore : CryptoBase, IClientConnection
	{

        /// <summary>
        /// Result of the most recent FindCertificateInfo call. It stays null until that method
        /// runs, and CreateCertificateRequest reads its subject and display name.
        /// </summary>
        private ProviderSettings certificateInfo = null;
        /// <summary>
        /// Store opened by OpenStore and set back to null by CloseStore. Most public methods
        /// dereference it without a check, so they need an open store.
        /// </summary>
        private X509Store store = null;

        /// <summary>
        /// Subject text given to the last FindCertificateInfo call. ExportPfx uses it to pick a
        /// certificate ("*" matches any), and CreateCertificateRequest uses it to find the public
        /// key.
        /// </summary>
        private string subjectFilter = "";
        /// <summary>
        /// Password passed to OpenStore. An empty value means the PKCS#12 data built in
        /// AddCertificate and ImportCertificate is opened with a null password.
        /// </summary>
        private string storePassword = "";
        private byte[] publicKeyFilter = CryptoBase.EmptyBytes;
        private bool persistKey = true;

		protected internal ManagedCertificateStore() : base(new object())
        {
        }

		/// <summary>
		/// Closes the store only when disposing is requested, then lets the base class finish its
		/// own cleanup.
		/// </summary>
		public override void DisposeCore(bool d)
        {
            if (d)
            {
                CloseStore();
            }
            base.DisposeCore(d);
        }

        /// <summary>
        /// d equal to 0 selects the current-user location, and any other value selects the local
        /// machine. The store name arrives as bytes and is decoded to text first. The password is
        /// only kept here for later PKCS#12 work.
        /// </summary>
        public void OpenStore(int d, byte[] j, string k)
        {
            storePassword = k;
            store = new X509Store(ByteArrayHelper.DecodeString(j), d == 0 ? StoreLocation.CurrentUser : StoreLocation.LocalMachine);
            store.Open(OpenFlags.ReadOnly);
        }

        /// <summary>Whether a key added to the store is kept after the certificate object is released.</summary>
        internal void SetPersistKey(bool value)
        {
            persistKey = value;
        }

        /// <summary>
        /// Can be called more than once, because the store is nulled after closing and a second
        /// call does nothing.
        /// </summary>
        public void CloseStore()
        {
            if (store != null)
            {
                store.Close();
                store = null;
            }
        }

        public ProviderSettings FindByThumbprint(string d)
        {
            return FindCertificateInfo("", "", "", null, d);
        }

        public ProviderSettings FindCertificate(string d, byte[] j)
        {
            return FindCertificateInfo("", "", d, j, null);
        }

        public ProviderSettings FindCertificate(string d, string j)
        {
            return FindCertificateInfo(d, j, "", null, null);
        }

        /// <summary>
        /// Sets the subject and public-key filters as a side effect, then picks a certificate. The
        /// thumbprint is tried first, then issuer plus serial when both are non-empty. Otherwise
        /// each certificate may match on exact subject, on partial distinguished name (only while
        /// nothing is chosen yet), or on its exported bytes against m. A later match overwrites an
        /// earlier one. When nothing matches, an empty ProviderSettings is stored and returned.
        /// </summary>
        public ProviderSettings FindCertificateInfo(string d, string j, string k, byte[] m, string p)
        {
            X509Certificate2 W = null;

            subjectFilter = k;
            publicKeyFilter = ByteArrayHelper.Clone(m);
            string S = null;
            // The hash is inferred from the hex length of the thumbprint. For example, a
            // 40-character thumbprint selects SHA1, which is compared against the platform's own
            // Thumbprint. Other lengths are compared with a digest computed from the raw
            // certificate.
            if (p != null && p.Length > 0)
            {
                p = p.ToLower();
                if (p.Length == 32)
                    S = "MD5";
                else if (p.Length == 40)
                    S = "SHA1";
                else if (p.Length == 64)
                    S = "SHA256";
                else
                    throw new CryptoException(272, "Unsupported thumbprint hash algorithm.");
            }
            foreach (X509Certificate2 u in store.Certificates)
            {
                if (p != null && p.Length > 0)
                {
                    if (S.Equals("SHA1") && u.Thumbprint.ToLower().Equals(p))
                        W = u;
                    else if (KeyCertificateCodec.DecryptToText(S, u.RawData).Equals(p))
                        W = u;
                }
                else if (d.Length > 0 && j.Length > 0)
                {
                    if (d.Equals(u.Issuer) && j.Equals(u.SerialNumber))
                        W = u;
                }
                else if (k.Length > 0 && k.Equals(u.Subject))
                    W = u;
                else if (W == null && k.Length > 0 && KeyCertificateCodec.ContainsDistinguishedName(k, u.Subject))
                    W = u;
                else if (ByteArrayHelper.AreEqual(KeyCertificateCodec.StripEnvelope(m), u.Export(X509ContentType.Cert)))
                    W = u;
            }
            // A fresh object is always stored, so CreateCertificateRequest never sees details from
            // an earlier lookup.
            certificateInfo = new ProviderSettings();
            if (W == null)
            {
                return (certificateInfo);
            }
            certificateInfo.SetEncoded(ByteArrayHelper.Clone(W.RawData));
            certificateInfo.SetEffectiveDate(GetValidFrom(W));
            certificateInfo.SetExpirationDate(GetValidTo(W));
            certificateInfo.SetExtensions(GetExtensions(W));
            // Issuer and subject are stored with their name components reversed; the encoded forms
            // keep the certificate's original bytes.
            certificateInfo.SetIssuer(ReverseNameOrder(W.Issuer));
            certificateInfo.SetIssuerEncoded(KeyCertificateCodec.EncodeBytes(W.IssuerName.RawData, true));
            certificateInfo.SetDisplayName(this.GetDisplayName(W));
            certificateInfo.SetPublicKeyAlgorithm(this.GetKeyAlgorithmName(W));
            certificateInfo.SetKeyUsageFlags(GetKeyUsageFlags(W));
            certificateInfo.SetSerialNumber(W.SerialNumber);
            certificateInfo.SetSignatureAlgorithm(GetSignatureAlgorithm(W));
            certificateInfo.SetSubject(ReverseNameOrder(W.Subject));
            certificateInfo.SetSubjectEncoded(KeyCertificateCodec.EncodeBytes(W.SubjectName.RawData, true));
            certificateInfo.SetThumbprintMD5(KeyCertificateCodec.DecryptToText("MD5", W.RawData));
            certificateInfo.SetThumbprintSHA1(KeyCertificateCodec.DecryptToText("SHA1", W.RawData));
            certificateInfo.SetThumbprintSHA256(KeyCertificateCodec.DecryptToText("SHA256", W.RawData));
            certificateInfo.SetVersion(GetVersionName(W));
            certificateInfo.SetFriendlyName(W.FriendlyName);
            return certificateInfo;
        }

        /// <summary>
        /// Splits on ", " and rebuilds the name in reverse order, trimming stray commas. For
        /// example, "CN=A, O=B, C=US" becomes "C=US, O=B, CN=A". A component that itself contains
        /// ", " would be split as well.
        /// </summary>
        private string ReverseNameOrder(string d)
        {
            string[] j = d.Split(new string[] { ", " }, StringSplitOptions.RemoveEmptyEntries);
            d = "";
            foreach (string k in j)
                d = d.Length > 0 ? k.Trim(new char[] { ',' }) + ", " + d : k.Trim(new char[] { ',' }) + d;
            return d;
        }

        public void RemoveCertificate(string d)
        {
            // The store is reopened read-write and then reopened read-only, so later lookups
            // that use store.Certificates still see its contents. Every
            // certificate whose friendly name or subject equals d is removed, not only the first
            // one.
            store.Open(OpenFlags.ReadWrite);
            foreach (X509Certificate2 j in store.Certificates)
            {
                if (d.Equals(j.FriendlyName) || d.Equals(j.Subject))
                    store.Remove(j);
            }
            store.Close();
            store.Open(OpenFlags.ReadOnly);
        }

        /// <summary>
        /// Both validity dates use the same day-month-year-time pattern, so callers receive text
        /// rather than DateTime values.
        /// </summary>
        protected internal string GetValidFrom(X509Certificate2 d)
        {
            return DateValue.FormatDate(d.NotBefore, "dd-MMM-yyyy HH:mm:ss");
        }

        protected internal string GetValidTo(X509Certificate2 d)
        {
            return DateValue.FormatDate(d.NotAfter, "dd-MMM-yyyy HH:mm:ss");
        }

        /// <summary>
        /// Copies each extension as its OID, raw bytes and critical flag, keeping the order in
        /// which the certificate lists them.
        /// </summary>
        protected internal ObjectList GetExtensions(X509Certificate2 d)
        {
            ObjectList c = new ObjectList();
            foreach (X509Extension j in d.Extensions)
                c.Add(new Envelope(j.Oid.Value, j.RawData, j.Critical));
            return c;
        }

        /// <summary>
        /// Falls back to the subject when no friendly name is set. The name-based lookups in this
        /// class match either of these two values.
        /// </summary>
        protected internal string GetDisplayName(X509Certificate2 d)
        {
            return d.FriendlyName.Length > 0 ? d.FriendlyName : d.Subject;
        }

        private static AsymmetricAlgorithm GetPrivateKey(X509Certificate2 d)
        {
            return (AsymmetricAlgorithm)d.PrivateKey;
        }

        private static X509Certificate2 AttachPrivateKey(X509Certificate2 d, AsymmetricAlgorithm j)
        {
            d.PrivateKey = j;
            return d;
        }

        private static AsymmetricAlgorithm GetPublicKey(X509Certificate2 d)
        {
            return (AsymmetricAlgorithm)d.PublicKey.Key;
        }

        /// <summary>
        /// Uses the last certificate whose friendly name or subject equals d. Its private key
        /// parameters are then exported, so the key must allow export. An RSA key is encoded as the
        /// full set of CRT components inside a wrapper with version 0 and the RSA algorithm OID. A
        /// DSA key stores only the private value, with P, Q and G as algorithm parameters. It
        /// returns "" when no certificate matches or the key is neither RSA nor DSA.
        /// </summary>
        public string ExportPrivateKeyPem(string d)
        {
            X509Certificate2 W = null;

            foreach (X509Certificate2 j in store.Certificates)
            {
                if (d.Equals(j.FriendlyName) || d.Equals(j.Subject))
                    W = j;
            }
            if (W != null)
            {
                AsymmetricAlgorithm s = (AsymmetricAlgorithm)GetPrivateKey(W);
                if (s is RSA)
                {
                    RSAParameters x = ((RSA)s).ExportParameters(true);
                    RsaPrivateKey p = new RsaPrivateKey();
                    p.Version.Value = 0;
                    p.Modulus.Content = new BigNumber3(1, x.Modulus).ToByteArray();
                    p.PublicExponent.Content = new BigNumber3(1, x.Exponent).ToByteArray();
                    p.PrivateExponent.Content = new BigNumber3(1, x.D).ToByteArray();
                    p.Prime1.Content = new BigNumber3(1, x.P).ToByteArray();
                    p.Prime2.Content = new BigNumber3(1, x.Q).ToByteArray();
                    p.Exponent1.Content = new BigNumber3(1, x.DP).ToByteArray();
                    p.Exponent2.Content = new BigNumber3(1, x.DQ).ToByteArray();
                    p.Coefficient.Content = new BigNumber3(1, x.InverseQ).ToByteArray();
                    p.OtherPrimes.Decoded = false;
                    CertificateRequest c = new CertificateRequest();
                    c.Version.Value = 0;
                    c.SignatureAlgorithm.algorithmOid.Oid = "1.2.840.113549.1.1.1";
                    c.Signature.Content = p.GetEncoded();
                    c.Extensions.Decoded = false;
                    return ByteArrayHelper.BytesToText(ByteArrayHelper.ToPem(c.GetEncoded(), "PRIVATE KEY"));
                }
                else if (s is DSA)
                {
                    DSAParameters aa = ((DSA)s).ExportParameters(true);
                    PrimeTriple v = new PrimeTriple();
                    v.FirstValue.Content = new BigNumber3(1, aa.P).ToByteArray();
                    v.SecondValue.Content = new BigNumber3(1, aa.Q).ToByteArray();
                    v.ThirdValue.Content = new BigNumber3(1, aa.G).ToByteArray();
                    IntegerValue p = new IntegerValue();
                    p.Content = new BigNumber3(1, aa.X).ToByteArray();
                    CertificateRequest c = new CertificateRequest();
                    c.Version.Value = 0;
                    c.SignatureAlgorithm.algorithmOid.Oid = "1.2.840.10040.4.1";
                    c.SignatureAlgorithm.parameters.SetDecoded(true);
                    c.SignatureAlgorithm.parameters = v;
                    c.Signature.Content = p.GetEncoded();
                    c.Extensions.Decoded = false;
                    return ByteArrayHelper.BytesToText(ByteArrayHelper.ToPem(c.GetEncoded(), "PRIVATE KEY"));
                }
            }
            return "";
        }

        /// <summary>
        /// Reopens the store read-only before searching. The last certificate matching by friendly
        /// name or subject decides the result, and false is returned when none matches.
        /// </summary>
        public bool HasPrivateKey(string d)
        {
            X509Certificate2 W = null;

            store.Open(OpenFlags.ReadOnly);
            foreach (X509Certificate2 j in store.Certificates)
            {
                if (d.Equals(j.FriendlyName) || d.Equals(j.Subject))
                    W = j;
            }
            if (W != null)
                return W.HasPrivateKey;
            else
                return false;
        }

        /// <summary>
        /// Reads the container name from the private key when the certificate has one, otherwise
        /// from the public key. Both must be CSP-backed for the cast to succeed. It returns "" when
        /// no certificate matches.
        /// </summary>
        public string GetKeyContainerName(string d)
        {
            X509Certificate2 W = null;

            foreach (X509Certificate2 j in store.Certificates)
            {
                if (d.Equals(j.FriendlyName) || d.Equals(j.Subject))
                    W = j;
            }
            if (W != null)
                return ((ICspAsymmetricAlgorithm)(W.HasPrivateKey ? GetPrivateKey(W) : GetPublicKey(W))).CspKeyContainerInfo.KeyContainerName;
            else
                return "";
        }

        /// <summary>
        /// Matching follows FindCertificateInfo's rules, but on subject or raw public key bytes
        /// only. The key bytes get a leading zero byte, the unused-bits octet of a BIT STRING, and
        /// are wrapped with the algorithm OID into PEM "PUBLIC KEY". It returns "" for no match or
        /// for algorithms other than RSA and DSA.
        /// </summary>
        public string ExportPublicKeyPem(string d, byte[] j)
        {
            X509Certificate2 I = null;

            foreach (X509Certificate2 k in store.Certificates)
            {
                if (d.Equals(k.Subject))
                    I = k;
                else if (I == null && KeyCertificateCodec.ContainsDistinguishedName(d, k.Subject))
                    I = k;
                else if (ByteArrayHelper.AreEqual(j, k.PublicKey.EncodedKeyValue.RawData))
                    I = k;
            }
            if (I != null)
            {
                if (I.PublicKey.Oid.Value.Equals("1.2.840.113549.1.1.1"))
                {
                    byte[] h = I.GetPublicKey();
                    byte[] g = new byte[h.Length + 1];
                    Array.Copy(h, 0, g, 1, h.Length);
                    PublicKeyInfo2 c = new PublicKeyInfo2();
                    c.publicKeyAlgorithm.algorithmOid.Oid = "1.2.840.113549.1.1.1";
                    c.publicKeyBits.Content = g;
                    return ByteArrayHelper.BytesToText(ByteArrayHelper.ToPem(c.GetEncoded(), "PUBLIC KEY"));
                }
                else if (I.PublicKey.Oid.Value.Equals("1.2.840.10040.4.1"))
                {
                    // For DSA, the certificate's encoded parameters are read as an ASN.1 SEQUENCE
                    // (tag 48) and carried into the output as the algorithm parameters.
                    Asn1Node af = new Asn1Node();
                    af.SetTag(48);
                    af.ReadAll(I.PublicKey.EncodedParameters.RawData);
                    byte[] h = I.GetPublicKey();
                    byte[] g = new byte[h.Length + 1];
                    Array.Copy(h, 0, g, 1, h.Length);
                    PublicKeyInfo2 c = new PublicKeyInfo2();
                    c.publicKeyAlgorithm.algorithmOid.Oid = "1.2.840.10040.4.1";
                    c.publicKeyAlgorithm.parameters.Decoded = true;
                    c.publicKeyAlgorithm.parameters.Tag = 48;
                    c.publicKeyAlgorithm.parameters = af;
                    c.publicKeyBits.Content = g;
                    return ByteArrayHelper.BytesToText(ByteArrayHelper.ToPem(c.GetEncoded(), "PUBLIC KEY"));
                }
            }
            return "";
        }

        /// <summary>
        /// Maps only the RSA and DSA OIDs to names; any other key algorithm gives an empty string.
        /// </summary>
        protected internal string GetKeyAlgorithmName(X509Certificate2 d)
        {
            string j = d.GetKeyAlgorithm();
            if (j.Equals("1.2.840.113549.1.1.1"))
                return "RSA_RSA";
            else if (j.Equals("1.2.840.10040.4.1"))
                return "X957_DSA";
            else
                return "";
        }

        protected internal int GetKeyUsageFlags(X509Certificate2 d)
        {
            try
            {
                // The size of the certificate's public key, which the details keep in the slot the
                // certificate's GetKeySize reads. If the raw certificate cannot be parsed, this
                // returns 0 instead of throwing.
                return new CertificateWrapper(d.RawData).key.GetKeySize();
            }
            catch (Exception)
            {
                return 0;
            }
        }

        protected internal string GetSignatureAlgorithm(X509Certificate2 d)
        {
            return KeyCertificateCodec.GetSignatureAlgorithmName(d.SignatureAlgorithm.Value);
        }

        /// <summary>
        /// Versions other than 1, 2 and 3 produce an empty string rather than an error.
        /// </summary>
        protected internal string GetVersionName(X509Certificate2 d)
        {
            switch (d.Version)
            {
                case 1: return "V1";
                case 2: return "V2";
                case 3: return "V3";
                default: return "";
            }
        }

        /// <summary>
        /// Each certificate is PEM-encoded, parsed again, and handed to d together with its
        /// subject, issuer, signature algorithm and key-storage flag, in store order.
        /// </summary>
        public void EnumerateCertificates(CertificateStoreSettings d)
        {
            for (int j = 0; j < store.Certificates.Count; j++)
            {
                byte[] k = ByteArrayHelper.ToPem(store.Certificates[j].RawData, "CERTIFICATE");
                Certificate4 m = new Certificate4(k);
                d.WriteEntry(k, m.GetSubjectName(), m.GetIssuerName(), m.GetSignatureAlgorithm(), m.IsKeyStored());
            }
        }

        /// <summary>
        /// Same lookup as ExportPrivateKeyPem, but the exported parameters are turned into key
        /// objects through the key factory. It returns null when nothing matches or the key type is
        /// not RSA or DSA.
        /// </summary>
        public PublicKeyInfo GetPrivateKeyParameters(string d)
        {
            X509Certificate2 W = null;

            foreach (X509Certificate2 j in store.Certificates)
            {
                if (d.Equals(j.FriendlyName) || d.Equals(j.Subject))
                    W = j;
            }
            if (W != null)
            {
                AsymmetricAlgorithm s = (AsymmetricAlgorithm)GetPrivateKey(W);
                if (s is RSA)
                {
                    RSAParameters x = ((RSA)s).ExportParameters(true);
                    KeyParameter p = new RsaPrivateCrtKeySpec(new BigNumber3(1, x.Modulus), new BigNumber3(1, x.Exponent), new BigNumber3(1, x.D), new BigNumber3(1, x.P), new BigNumber3(1, x.Q), new BigNumber3(1, x.DP), new BigNumber3(1, x.DQ), new BigNumber3(1, x.InverseQ));
                    AsymmetricKeyFactory c = AsymmetricKeyFactory.Create("RSA");
                    return (PublicKeyInfo)c.CreateSpecEncoding(p);
                }
                else if (s is DSA)
                {
                    DSAParameters aa = ((DSA)s).ExportParameters(true);
                    KeyParameter p = new DsaPublicKeyParamsSpec(new BigNumber3(1, aa.X), new BigNumber3(1, aa.P), new BigNumber3(1, aa.Q), new BigNumber3(1, aa.G));
                    AsymmetricKeyFactory c = AsymmetricKeyFactory.Create("DSA");
                    return (PublicKeyInfo)c.CreateSpecEncoding(p);
                }
            }
            return null;
        }

        /// <summary>
        /// Same matching as ExportPublicKeyPem. Only public parameters are exported
        /// (ExportParameters(false)): modulus and exponent for RSA; Y, P, Q and G for DSA. It
        /// returns null on no match or another key type.
        /// </summary>
        public PrivateKeyInfo2 GetPublicKeyParameters(string d, byte[] j)
        {
            X509Certificate2 I = null;

            foreach (X509Certificate2 k in store.Certificates)
            {
                if (d.Equals(k.Subject))
                    I = k;
                else if (I == null && KeyCertificateCodec.ContainsDistinguishedName(d, k.Subject))
                    I = k;
                else if (ByteArrayHelper.AreEqual(j, k.PublicKey.EncodedKeyValue.RawData))
                    I = k;
            }
            if (I != null)
            {
                AsymmetricAlgorithm aa = GetPublicKey(I);
                if (aa is RSA)
                {
                    RSAParameters p = ((RSA)aa).ExportParameters(false);
                    BigNumber3 s = new BigNumber3(1, p.Modulus);
                    BigNumber3 x = new BigNumber3(1, p.Exponent);
                    KeyParameter c = new RsaPublicKeySpec2(s, x);
                    AsymmetricKeyFactory v = AsymmetricKeyFactory.Create("RSA");
                    return (PrivateKeyInfo2)v.CreateKeyEncoding(c);
                }
                else if (aa is DSA)
                {
                    DSAParameters Hg = ((DSA)aa).ExportParameters(false);
                    BigNumber3 By = new BigNumber3(1, Hg.Y);
                    BigNumber3 h = new BigNumber3(1, Hg.P);
                    BigNumber3 g = new BigNumber3(1, Hg.Q);
                    BigNumber3 c = new BigNumber3(1, Hg.G);
                    KeyParameter v = new DsaPublicKeySpec2(By, h, g, c);
                    AsymmetricKeyFactory k = AsymmetricKeyFactory.Create("DSA");
                    return (PrivateKeyInfo2)k.CreateKeyEncoding(v);
                }
            }
            return null;
        }

        /// <summary>
        /// This class has no native handle to get or set, so both accessors always throw.
        /// </summary>
        public IntPtr GetHandle()
        {
            throw new CryptoException(702, "Functionality not available");
        }

        public void SetHandle(IntPtr d)
        {
            throw new CryptoException(702, "Functionality not available");
        }

        public int GetKeySpec()
        {
            return -1;
        }

        /// <summary>
        /// The result starts with the matched certificate and is followed by its issuers in order.
        /// It is empty when no certificate matches by friendly name or subject.
        /// </summary>
        public Certificate4[] GetCertificateChain(string d)
        {
            ObjectList j = new ObjectList();

            X509Certificate2 I = null;
            foreach (X509Certificate2 k in store.Certificates)
            {
                if (d.Equals(k.FriendlyName) || d.Equals(k.Subject))
                    I = k;
            }
            if (I != null)
            {
                byte[] w = ByteArrayHelper.ToPem(I.RawData, "CERTIFICATE");
                j.Add(new Certificate4(w));
                this.AppendIssuerChain(I, j);
            }

            return (Certificate4[])j.ToArray(typeof(Certificate4));
        }

        /// <summary>
        /// The recursion ends at a self-signed certificate, where subject equals issuer, or when no
        /// issuer is found. Current-user stores are searched before local-machine stores. A
        /// candidate is added only if its subject equals the issuer name and it verifies the
        /// signature on d. The first such candidate is followed and the search returns.
        /// </summary>
        private void AppendIssuerChain(X509Certificate2 d, ObjectList j)
        {
            string k = d.Subject;
            string m = d.Issuer;
            if (k.Equals(m))
                return;

            CertificateStoreSettings p = new CertificateStoreSettings(null, new object());
            string[] q = null;
            // On Windows the store names are enumerated from the system; elsewhere a fixed list is
            // searched.
            if (CryptoBase.IsWindowsPlatform())
                q = ByteArrayHelper.Split(p.EnumerateCurrentUserStores(), "\r\n", true, false);
            else
                q = new string[] { "My", "AddressBook", "AuthRoot", "CertificateAuthority", "TrustedPeople", "TrustedPublisher", "Root", "Intermediate" };
            for (int aa = 0; aa < q.Length; aa++)
            {
                X509Store ab = new X509Store(q[aa], StoreLocation.CurrentUser);
                ab.Open(OpenFlags.ReadOnly);
                foreach (X509Certificate2 ac in ab.Certificates)
                {
                    if (m.Equals(ac.Subject))
                    {
                        byte[] ad = ByteArrayHelper.ToPem(ac.RawData, "CERTIFICATE");
                        ab.Close();
                        if (KeyCertificateCodec.IsCertificateSignedBy(d.RawData, ad))
                        {
                            j.Add(new Certificate4(ad));
                            this.AppendIssuerChain(ac, j);
                            return;
                        }
                    }
                }
                ab.Close();
            }
            string[] af = null;
            if (CryptoBase.IsWindowsPlatform())
                af = ByteArrayHelper.Split(p.EnumerateLocalMachineStores(), "\r\n", true, false);
            else
                af = new string[] { "Root" };
            for (int aa = 0; aa < af.Length; aa++)
            {
                X509Store ah = new X509Store(af[aa], StoreLocation.LocalMachine);
                ah.Open(OpenFlags.ReadOnly);
                foreach (X509Certificate2 ac in ah.Certificates)
                {
                    if (m.Equals(ac.Subject))
                    {
                        byte[] ad = ByteArrayHelper.ToPem(ac.RawData, "CERTIFICATE");
                        ah.Close();
                        if (KeyCertificateCodec.IsCertificateSignedBy(d.RawData, ad))
                        {
                            j.Add(new Certificate4(ad));
                            this.AppendIssuerChain(ac, j);
                            return;
                        }
                    }
                }
                ah.Close();
            }
        }

        /// <summary>
        /// Builds PKCS#12 data with the store password, loads it with key flags that match the
        /// store location, then adds it to the store. The parameter w is not passed on.
        /// </summary>
        public void AddCertificate(string d, int j, int k, int m, Certificate4 p, ProviderSettings q, ObjectList s, string w, int x, string aa, string ab, string ac, string ad)
        {
            byte[] I = KeyCertificateCodec.CreatePkcs12Bytes(d, j, storePassword, k, m, p, q, s, x, aa, ab, ac, ad);
            X509Certificate2 P = null;
            // The PFX is opened with the store password when one was given. The key is placed in
            // the user or machine key set to match the store, and it is kept exportable and
            // (unless SetPersistKey(false)) persisted so the private key stays with the stored
            // certificate.
            if (storePassword.Length > 0)
                P = new X509Certificate2(I, storePassword, (store.Location == StoreLocation.CurrentUser ? X509KeyStorageFlags.UserKeySet : X509KeyStorageFlags.MachineKeySet) | X509KeyStorageFlags.Exportable | (persistKey ? X509KeyStorageFlags.PersistKeySet : X509KeyStorageFlags.DefaultKeySet));
            else
                P = new X509Certificate2(I, (string)null, (store.Location == StoreLocation.CurrentUser ? X509KeyStorageFlags.UserKeySet : X509KeyStorageFlags.MachineKeySet) | X509KeyStorageFlags.Exportable | (persistKey ? X509KeyStorageFlags.PersistKeySet : X509KeyStorageFlags.DefaultKeySet));

            store.Open(OpenFlags.ReadWrite);
            store.Add(P);
            store.Close();
            store.Open(OpenFlags.ReadOnly);
        }

        /// <summary>
        /// The store is opened read-write only while the export runs. The first certificate whose
        /// subject matches the saved filter is exported, or any certificate when the filter is "*".
        /// An empty password becomes null. It returns an empty array when nothing matches.
        /// </summary>
        public byte[] ExportPfx(string d)
        {
            byte[] j = CryptoBase.EmptyBytes;

            store.Open(OpenFlags.ReadWrite);
            foreach (X509Certificate2 k in store.Certificates)
            {
                if (subjectFilter.Equals("*") || KeyCertificateCodec.ContainsDistinguishedName(subjectFilter, k.Subject))
                {
                    j = k.Export(X509ContentType.Pfx, d.Length == 0 ? null : d);
                    break;
                }
            }
            store.Close();
            store.Open(OpenFlags.ReadOnly);
            return j;
        }

        /// <summary>
        /// Same steps as AddCertificate, except that an empty string is passed to the PKCS#12
        /// builder in the slot where AddCertificate passes ab.
        /// </summary>
        public void ImportCertificate(string d, int j, int k, int m, Certificate4 p, ProviderSettings q, ObjectList s, string w, int x, string aa, string ab, string ac)
        {
            byte[] P = KeyCertificateCodec.CreatePkcs12Bytes(d, j, storePassword, k, m, p, q, s, x, aa, "", ab, ac);
            X509Certificate2 I = null;
            if (storePassword.Length > 0)
                I = new X509Certificate2(P, storePassword, (store.Location == StoreLocation.CurrentUser ? X509KeyStorageFlags.UserKeySet : X509KeyStorageFlags.MachineKeySet) | X509KeyStorageFlags.Exportable | (persistKey ? X509KeyStorageFlags.PersistKeySet : X509KeyStorageFlags.DefaultKeySet));
            else
                I = new X509Certificate2(P, (string)null, (store.Location == StoreLocation.CurrentUser ? X509KeyStorageFlags.UserKeySet : X509KeyStorageFlags.MachineKeySet) | X509KeyStorageFlags.Exportable | (persistKey ? X509KeyStorageFlags.PersistKeySet : X509KeyStorageFlags.DefaultKeySet));

            store.Open(OpenFlags.ReadWrite);
            store.Add(I);
            store.Close();
            store.Open(OpenFlags.ReadOnly);
        }

        /// <summary>
        /// Issues a signed certificate from a PEM request. FindCertificateInfo must have run first,
        /// because the issuer name, the signing key lookup and the public-key filters all come from
        /// it. The serial comes from j. The validity runs from k days after now to k + m days after
        /// now; for example, k = 0 and m = 365 gives one year starting today. The signature
        /// algorithm and hash are both named by p.
        /// </summary>
        public string CreateCertificateRequest(byte[] d, int j, int k, int m, string p)
        {
            byte[] c = ByteArrayHelper.FromPem(d, "NEW CERTIFICATE REQUEST");
            PrivateKeyInfo B = new PrivateKeyInfo();
            B.ReadAll(c);
            Asn1Integer2 K = new Asn1Integer2();
            K.Value = 2;
            SignedDataWrapper o = new SignedDataWrapper();
            o.SignedContent.Header.wrappedValue = K;
            o.SignedContent.Version.Content = new BigNumber3(1, ByteArrayHelper.FromInt(j)).ToByteArray();
            o.SignedContent.DigestAlgorithms.algorithmOid.Oid = KeyCertificateCodec.GetSignatureOidFromName(p);
            o.SignedContent.Certificates.nestedSequence = KeyCertificateCodec.EncodeFromText(certificateInfo.GetSubject());
            int[] S = new int[1];
            o.SignedContent.Crls.firstSequence.TimeText = KeyCertificateCodec.FormatUtcTime(DateTime.UtcNow.AddDays(k), S);
            o.SignedContent.Crls.firstSequence.Tag = S[0];
            o.SignedContent.Crls.secondSequence.TimeText = KeyCertificateCodec.FormatUtcTime(DateTime.UtcNow.AddDays(k).AddDays(m), S);
            o.SignedContent.Crls.secondSequence.Tag = S[0];
            o.SignedContent.SignerInfos = B.Header.Algorithm;
            o.SignedContent.Trailer.publicKeyAlgorithm.algorithmOid.Oid = "1.2.840.113549.1.1.1";
            o.SignedContent.Trailer.publicKeyBits = B.Header.PrivateKeyData.publicKeyBits;
            o.Signers.algorithmOid.Oid = o.SignedContent.DigestAlgorithms.algorithmOid.Oid;
            RawAttributeSet R = B.Header.Attributes;
            // Request attributes are copied into the tagged field only when at least one is
            // present; otherwise that field stays unset.
            if (R != null && R.GetChildCount() > 0)
            {
                o.SignedContent.ThirdTagged.Decoded = true;
                ExtensionSet W = KeyCertificateCodec.ReadChallengeAttributes(R);
                o.SignedContent.ThirdTagged.Content = W.GetEncoded();
            }
            IEntryReader m1 = (IEntryReader)GetPrivateKeyParameters(certificateInfo.GetDisplayName());
            IStreamReader m2 = (IStreamReader)GetPublicKeyParameters(subjectFilter, publicKeyFilter);
            // At least one of the two key lookups must succeed, or no certificate is produced.
            if (m1 == null && m2 == null)
                return null;
            // The signing parameters are filled from the public-key match first. If the
            // display-name certificate has a private key, its values then overwrite the modulus
            // and fill in the remaining fields.
            RSAParameters W1 = new RSAParameters();
            if (ExportPublicKeyPem(subjectFilter, publicKeyFilter).Length > 0)
            {
                W1.Modulus = ToBytes(m2.GetModulus());
                W1.Exponent = ToBytes(m2.GetPublicExponent());
            }
            if (HasPrivateKey(certificateInfo.GetDisplayName()))
            {
                W1.Modulus = ToBytes(m1.GetModulus());
                W1.D = ToBytes(m1.GetPublicExponent());
                if (m1 is IFullReader)
                {
                    IFullReader n2 = (IFullReader)m1;
                    W1.Exponent = ToBytes(n2.GetPrivateExponent());
                    W1.P = ToBytes(n2.GetPrimeP());
                    W1.Q = ToBytes(n2.GetPrimeQ());
                    W1.DP = ToBytes(n2.GetPrimeExponentP());
                    W1.DQ = ToBytes(n2.GetPrimeExponentQ());
                    W1.InverseQ = ToBytes(n2.GetCrtCoefficient());
                }
            }
            ManagedRsa n1 = new ManagedRsa();
            n1.ImportParameters(W1);
            byte[] b = n1.SignHashPkcs1(o.SignedContent.GetEncoded(), CryptoProvider.GetDefaultProvider().CreateHashAlgorithmByName(p));
            // A zero byte is always put in front of the signature as the BIT STRING unused-bits
            // octet.
            if (b != null && b.Length > 0)
            {
                byte[] d1 = new byte[b.Length + 1];
                ArrayHelper.Copy(b, 0, d1, 1, b.Length);
                o.Attributes.Content = d1;
            }
            else
                o.Attributes.Content = b;

            return ByteArrayHelper.BytesToText(ByteArrayHelper.ToPem(o.GetEncoded(), "CERTIFICATE"));
        }

        /// <summary>
        /// k may carry a ":type" suffix, which ParseCspProvider strips. The named container must
        /// already exist in that provider, or the method throws. When a container name is given,
        /// the certificate's public key must equal the container's key. The key is then attached to
        /// the certificate and added to the store.
        /// </summary>
        public void ImportPrivateKey(byte[] d, string j, string k, int m)
        {
            uint B = ParseCspProvider(ref k);
            CspKeyContainerInfo N = new CspKeyContainerInfo(new CspParameters((int)B, k, j));
            
            if (!N.Accessible)
            {
                string R = "Could not find key: a key with that name does not exist.";
                throw new CryptoException(221, R);
            }
            CspParameters P = new CspParameters((int)B, k, j);
            P.KeyNumber = m;
            RSACryptoServiceProvider I = new RSACryptoServiceProvider(P);
            byte[] K = ByteArrayHelper.FromPem(d, "CERTIFICATE");
            X509Certificate2 h = new X509Certificate2(K);
            if (!ByteArrayHelper.IsNullOrEmpty(j))
            {
                if (!ByteArrayHelper.AreEqual(((RSACryptoServiceProvider)GetPublicKey(h)).ExportCspBlob(false), I.ExportCspBlob(false)))
                    throw new CryptoException(282, "The public key doesn't match!");
            }
            h = AttachPrivateKey(h, I);
            store.Open(OpenFlags.ReadWrite);
            store.Add(h);
            store.Close();
            store.Open(OpenFlags.ReadOnly);
        }

        /// <summary>
        /// Passes a null number through as null, so missing key components become unset
        /// RSAParameters fields.
        /// </summary>
        private static byte[] ToBytes(BigNumber3 d)
        {
            if (d == null)
                return null;
            return d.ToByteArray();
        }

        public Hashtable CreateAttributes()
        {
            return new Hashtable();
        }

        /// <summary>
        /// Resolves a provider type from a name. "Name:24" yields 24 and shortens d to "Name". A
        /// colon at position 0, or a suffix that is not a valid unsigned number, leaves d unchanged
        /// and falls back to matching known provider names without regard to case. Null, empty or
        /// unknown names give 1.
        /// </summary>
        public static uint ParseCspProvider(ref string d)
        {
            uint B;
            if (d == null || d.Length == 0)
            {
                B = 1;
            }
            else
            {
                bool parsed = false;
                B = 1;
                int j = d.IndexOf(':');
                if (j > 0)
                {
                    try
                    {
                        uint c = uint.Parse(d.Substring(j + 1));
                        d = d.Substring(0, j);
                        B = c;
                        parsed = true;
                    }
                    catch (Exception)
                    {
                        parsed = false;
                    }
                }
                if (!parsed)
                {
                    if (string.Compare(d, "Microsoft Base DSS and Diffie-Hellman Cryptographic Provider", true, System.Globalization.CultureInfo.InvariantCulture) == 0)
                        B = 13;
                    else if (string.Compare(d, "Microsoft Base DSS Cryptographic Provider", true, System.Globalization.CultureInfo.InvariantCulture) == 0)
                        B = 3;
                    else if (string.Compare(d, "Microsoft DH SChannel Cryptographic Provider", true, System.Globalization.CultureInfo.InvariantCulture) == 0)
                        B = 18;
                    else if (string.Compare(d, "Microsoft Enhanced DSS and Diffie-Hellman Cryptographic Provider", true, System.Globalization.CultureInfo.InvariantCulture) == 0)
                        B = 13;
                    else if (string.Compare(d, "Microsoft Enhanced RSA and AES Cryptographic Provider", true, System.Globalization.CultureInfo.InvariantCulture) == 0)
                        B = 24;
                    else if (string.Compare(d, "Microsoft RSA SChannel Cryptographic Provider", true, System.Globalization.CultureInfo.InvariantCulture) == 0)
                        B = 12;
                    else
                        B = 1;
                }
            }
            return B;
        }
    }
}
