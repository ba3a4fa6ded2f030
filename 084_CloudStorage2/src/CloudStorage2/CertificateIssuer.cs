/*
 * Collects static helpers that connect certificate objects with their encoded forms: ASN.1 time
 * and string conversion, X.500 name round-trips, extraction of RSA, DSA, EC and EdDSA key values
 * into parameter objects, XML key export, password-based private key encryption and decryption,
 * and PKCS#12 (PFX) assembly. CreatePfxFromKey picks a key algorithm, creates a key and a
 * certificate, and hands both to EncodePfx. EncodePfx builds a private key structure, encrypts it
 * and the certificate bags, and adds an optional MAC. Chain validation takes one platform path and
 * reports through a status array whose 32 bit is cleared when the chain's last certificate matches
 * a trusted root. Store lists, root lists and per-file lists are cached in SharedStore under fixed
 * keys or file paths, so later calls reuse the first result.
 */
namespace CloudStorage2 {
    using System;
    using System.IO;

    internal sealed partial class CertificateIssuer {
        /// <summary>
        /// Returns true for a fixed set of eleven tag numbers and false for every other value,
        /// negative numbers included.
        /// </summary>
        public static Boolean IsPrivateTag(Int32 tag) {
            switch (tag) {
            case 99:
            case 21:
            case 4:
            case 18:
            case 11:
            case 6:
            case 2:
            case 14:
            case 8:
            case 13:
            case 16:
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// Parses an ASN.1 time string according to its tag. Tag 24 (GeneralizedTime) is matched
        /// against the four-digit-year patterns, with or without minutes, seconds, fractions or a
        /// trailing Z. Any other tag is handled as a two-digit-year UTCTime.
        /// </summary>
        public static DateTime ParseAsn1Time(Int32 tag, String text) {
            Int32 year;
            if (tag == 24) {
                String[] formats = new String[]{"yyyyMMddHH", "yyyyMMddHHmm", "yyyyMMddHHmmss", "yyyyMMddHHmmss.fff", "yyyyMMddHHZ", "yyyyMMddHHmmZ", "yyyyMMddHHmmssZ", "yyyyMMddHHmmss.ffZ", "yyyyMMddHHmmss.fffZ"};
                return FlexibleDateTime.ParseExactWithFallback(text, formats, true);
            }
            else {
                year = StringUtil.ToInt32(StringUtil.Substring(text, 0, 2));
                // Two-digit years below 50 get a "20" prefix, so a string starting "49" is parsed
                // as year 2049. Years of 50 and above are passed unchanged for ParseUtcTime to
                // resolve. This pivot matches the 2050 switch in FormatAsn1Time, so values written
                // there read back to the same year.
                if (year < 50) text = "20" + text;
                return FlexibleDateTime.ParseUtcTime(text);
            }
        }
        
        /// <summary>
        /// Turns a textual distinguished name into DER with X500Name.ParseToDer, then decodes those
        /// bytes into a new RdnSequence.
        /// </summary>
        public static RdnSequence CreateOctetString(String name) {
            RdnSequence sequence = new RdnSequence();
            sequence.Decode(X500Name.ParseToDer(name));
            return sequence;
        }
        
        /// <summary>
        /// Renders the sequence's DER encoding back to text through FormatFromDer, with reversal
        /// and the third flag both off.
        /// </summary>
        public static String EncodeBase64(RdnSequence name) {
            return EncodeBase64WithLines(name, false);
        }
        
        /// <summary>
        /// Encodes the sequence, then formats it with reversal off; option is passed through as
        /// FormatFromDer's third argument.
        /// </summary>
        public static String EncodeBase64WithLines(RdnSequence name, Boolean option) {
            return X500Name.FormatFromDer(name.GetEncodedBytes(), false, option);
        }
        
        /// <summary>
        /// Formats raw DER name bytes with the caller's reversal flag and the third FormatFromDer
        /// flag off. Unlike its neighbours it takes bytes rather than an RdnSequence.
        /// </summary>
        public static String EncodeBytesToText(Byte[] data, Boolean reverse) {
            return X500Name.FormatFromDer(data, reverse, false);
        }
        
        /// <summary>
        /// Same as EncodeBytesToText, except that the bytes come from the sequence's own encoding.
        /// </summary>
        public static String EncodeBase64Wrapped(RdnSequence name, Boolean reverse) {
            return X500Name.FormatFromDer(name.GetEncodedBytes(), reverse, false);
        }
        
        /// <summary>
        /// Chooses a decoder from the ASN.1 string tag. Tag 30 (BMPString) is read as UTF-16
        /// big-endian and 12 (UTF8String) as UTF-8. Every other tag is read as ASCII.
        /// </summary>
        private static String DecodeStringValue(Asn1Element element) {
            if (element.tagNumber == 30) {
                return StringUtil.DecodeString(element.content, "UTF-16BE");
            }
            else if (element.tagNumber == 12) {
                return StringUtil.DecodeUtf8(element.content);
            }
            else {
                return StringUtil.DecodeAscii(element.content);
            }
        }
        
        /// <summary>
        /// Formats a time for ASN.1 and reports the chosen tag through tag[0], so tag needs at
        /// least one element. Years before 2050 use tag 23 (UTCTime, two-digit year) and later
        /// years use tag 24 (GeneralizedTime). Year 2049 therefore gives a string starting "49"
        /// with tag 23, while year 2050 gives one starting "2050" with tag 24.
        /// </summary>
        public static String FormatAsn1Time(DateTime time, Int32[] tag) {
            // Formats the value's own fields with the invariant culture and converts nothing to
            // UTC, yet still appends Z. The caller must pass a UTC value for that suffix to be
            // accurate.
            String utcTime = time.ToString("yyMMddHHmmss", System.Globalization.DateTimeFormatInfo.InvariantInfo) + "Z";
            String generalizedTime = time.ToString("yyyyMMddHHmmss", System.Globalization.DateTimeFormatInfo.InvariantInfo) + "Z";
            if (time.Year < 2050) {
                tag[0] = 23;
                return utcTime;
            }
            else {
                tag[0] = 24;
                return generalizedTime;
            }
        }
        
        /// <summary>
        /// Reads both the private and the public part; see the two-argument overload.
        /// </summary>
        public static Object ExtractRsaKey(Certificate2 certificate) {
            return ExtractRsaKey(certificate, false);
        }
        
        /// <summary>
        /// Collects the certificate's RSA key objects and builds an RSAParameters value boxed as
        /// Object, or null when neither part remains. With publicOnly set, the private key is never
        /// read.
        /// </summary>
        public static Object ExtractRsaKey(Certificate2 certificate, Boolean publicOnly) {
            // The casts assume the certificate holds an RSA key; any other key object fails with
            // an invalid cast.
            IRsaPrivateKey privateKey = publicOnly ? null : (IRsaPrivateKey)certificate.GetPrivateKeyObject();
            RsaPublicKey publicKey = (RsaPublicKey)certificate.GetPublicKeyObject();
            // The public key is dropped whenever the private key file name is empty, and the
            // private key whenever HasPrivateKey is false. When both are dropped the result is
            // null.
            if (!(certificate.GetPrivateKeyFile().Length > 0)) publicKey = null;
            if (!certificate.HasPrivateKey()) privateKey = null;
            return BuildRsaParameters(privateKey, publicKey);
        }
        
        /// <summary>
        /// Merges key parts into RSAParameters. The public key supplies Modulus and Exponent, then
        /// a private key overwrites Modulus and adds D. Only a CRT key also supplies Exponent, P,
        /// Q, DP, DQ and InverseQ. A non-CRT private key with no public key therefore leaves
        /// Exponent null.
        /// </summary>
        public static Object BuildRsaParameters(IRsaPrivateKey privateKey, RsaPublicKey publicKey) {
            if (privateKey == null && publicKey == null) {
                return null;
            }
            System.Security.Cryptography.RSAParameters parameters;
            parameters = new System.Security.Cryptography.RSAParameters();
            if (publicKey != null) {
                parameters.Modulus = ToByteArrayOrNull(publicKey.GetModulus());
                parameters.Exponent = ToByteArrayOrNull(publicKey.GetPublicExponent());
            }
            if (privateKey != null) {
                parameters.Modulus = ToByteArrayOrNull(privateKey.GetModulus());
                parameters.D = ToByteArrayOrNull(privateKey.GetPrivateExponent());
                if (privateKey is IRsaCrtKey) {
                    IRsaCrtKey crtKey = (IRsaCrtKey)privateKey;
                    parameters.Exponent = ToByteArrayOrNull(crtKey.GetPublicExponent());
                    parameters.P = ToByteArrayOrNull(crtKey.GetPrimeP());
                    parameters.Q = ToByteArrayOrNull(crtKey.GetPrimeQ());
                    parameters.DP = ToByteArrayOrNull(crtKey.GetPrimeExponentP());
                    parameters.DQ = ToByteArrayOrNull(crtKey.GetPrimeExponentQ());
                    parameters.InverseQ = ToByteArrayOrNull(crtKey.GetCrtCoefficient());
                }
            }
            return parameters;
        }
        
        /// <summary>
        /// Same pattern as the RSA extraction, but for DSA and with no publicOnly option, so the
        /// private key object is always read. The same file-name and HasPrivateKey checks then drop
        /// parts.
        /// </summary>
        public static Object ExtractDsaKey(Certificate2 certificate) {
            DsaPrivateKeyBase privateKey = (DsaPrivateKeyBase)certificate.GetPrivateKeyObject();
            DsaPublicKey publicKey = (DsaPublicKey)certificate.GetPublicKeyObject();
            if (!(certificate.GetPrivateKeyFile().Length > 0)) publicKey = null;
            if (!certificate.HasPrivateKey()) privateKey = null;
            return BuildDsaParameters(privateKey, publicKey);
        }
        
        /// <summary>
        /// Y comes from the public key and X from the private key. P, G and Q come from the domain
        /// of whichever key was read last, so the private key's domain wins when both are present.
        /// The result is null when neither key is given.
        /// </summary>
        public static Object BuildDsaParameters(DsaPrivateKeyBase privateKey, DsaPublicKey publicKey) {
            if (privateKey == null && publicKey == null) {
                return null;
            }
            System.Security.Cryptography.DSAParameters parameters;
            parameters = new System.Security.Cryptography.DSAParameters();
            DsaDomainParams domain = null;
            if (publicKey != null) {
                parameters.Y = ToByteArrayOrNull(publicKey.GetY());
                domain = publicKey.GetDomain();
            }
            if (privateKey != null) {
                parameters.X = ToByteArrayOrNull(privateKey.GetX());
                domain = privateKey.GetDomain();
            }
            if (domain != null) {
                parameters.P = ToByteArrayOrNull(domain.GetP());
                parameters.G = ToByteArrayOrNull(domain.GetG());
                parameters.Q = ToByteArrayOrNull(domain.GetQ());
            }
            return parameters;
        }
        
        public static Object ExtractEcKey(Certificate2 certificate) {
            return ExtractEcKey(certificate, false);
        }
        
        /// <summary>
        /// Same extraction pattern as RSA, but for EC keys, and the result comes from
        /// BuildEcParameters.
        /// </summary>
        public static Object ExtractEcKey(Certificate2 certificate, Boolean publicOnly) {
            EcPrivateKeyBase privateKey = publicOnly ? null : (EcPrivateKeyBase)certificate.GetPrivateKeyObject();
            EcPublicKey publicKey = (EcPublicKey)certificate.GetPublicKeyObject();
            if (!(certificate.GetPrivateKeyFile().Length > 0)) publicKey = null;
            if (!certificate.HasPrivateKey()) privateKey = null;
            return BuildEcParameters(privateKey, publicKey);
        }
        
        /// <summary>
        /// Builds an EcParams holding the private scalar and the public point coordinates, each
        /// padded to the curve's field size. The curve id comes from the private key's domain
        /// first, and from the public key's domain only if it is still unresolved.
        /// </summary>
        public static Object BuildEcParameters(EcPrivateKeyBase privateKey, EcPublicKey publicKey) {
            if (privateKey == null && publicKey == null) {
                return null;
            }
            EcParams parameters = new EcParams();
            EcDomainParameters domain = null;
            // -1 means no curve id has been resolved yet. If it is still -1 once a domain was
            // read, the curve is treated as unsupported.
            Int32 curveId = -1;
            if (privateKey != null) {
                domain = privateKey.GetParameters();
                curveId = EcKeyData.GetCurveIdFromParameters(domain);
                // Padding with GetFieldSize(curveId) gives the scalar the curve's fixed byte
                // length whatever its numeric size.
                parameters.PrivateValue = EcParams.PadToLength(ToByteArrayOrNull(privateKey.GetPrivateValue()), EcParams.GetFieldSize(curveId));
            }
            if (publicKey != null) {
                domain = publicKey.GetParameters();
                if (curveId == -1)
                    curveId = EcKeyData.GetCurveIdFromParameters(domain);
                parameters.PublicX = EcParams.PadToLength(ToByteArrayOrNull(publicKey.GetPoint().GetX()), EcParams.GetFieldSize(curveId));
                parameters.PublicY = EcParams.PadToLength(ToByteArrayOrNull(publicKey.GetPoint().GetY()), EcParams.GetFieldSize(curveId));
            }
            if (domain != null) {
                // A domain with no recognised curve raises code 280 instead of returning
                // parameters that have no Algorithm.
                if (curveId == -1) {
                    throw new CodecException(280, "Error decoding key: Unsupported EC algorithm.");
                }
                parameters.Algorithm = curveId;
            }
            return parameters;
        }
        
        /// <summary>
        /// Same extraction pattern for EdDSA. The private key object is cast to EdPublicKey and the
        /// public one to CipherText, which are the types BuildEdParameters takes.
        /// </summary>
        public static Object ExtractEdKey(Certificate2 certificate) {
            EdPublicKey privateKey = (EdPublicKey)certificate.GetPrivateKeyObject();
            CipherText publicKey = (CipherText)certificate.GetPublicKeyObject();
            if (!(certificate.GetPrivateKeyFile().Length > 0)) publicKey = null;
            if (!certificate.HasPrivateKey()) privateKey = null;
            return BuildEdParameters(privateKey, publicKey);
        }
        
        /// <summary>
        /// Fills the EdDSA fields of EcParams: EdPrivateValue comes from the private-side object's
        /// GetPublicKeyBytes and EdPublicValue from the public-side object's GetData. The algorithm
        /// id is taken from the private side first. Any id still unresolved after both keys raises
        /// code 280.
        /// </summary>
        public static Object BuildEdParameters(EdPublicKey privateKey, CipherText publicKey) {
            if (privateKey == null && publicKey == null) return null;
            EcParams parameters = new EcParams();
            EdDsaAlgorithm algorithm = null;
            Int32 algorithmId = -1;
            if (privateKey != null) {
                algorithm = privateKey.GetAlgorithm();
                algorithmId = algorithm.GetAlgorithmId();
                parameters.EdPrivateValue = privateKey.GetPublicKeyBytes();
            }
            if (publicKey != null) {
                algorithm = publicKey.GetCipherSuite();
                if (algorithmId == -1) algorithmId = algorithm.GetAlgorithmId();
                parameters.EdPublicValue = publicKey.GetData();
            }
            if (algorithmId == -1) {
                throw new CodecException(280, "Error decoding key: Unsupported EdDSA algorithm.");
            }
            parameters.Algorithm = algorithmId;
            return parameters;
        }
        
        /// <summary>
        /// Exports the certificate's key as RSAKeyValue or DSAKeyValue XML. Key algorithm code 1 is
        /// handled as RSA and 2 as DSA. Any other code, a null certificate or a key that extracts
        /// to null gives an empty string. includePrivate only decides which elements are written;
        /// the private key is extracted either way.
        /// </summary>
        public static String ExportKeyAsXml(Certificate2 certificate, Boolean includePrivate) {
            if (certificate == null) return "";
            if (certificate.GetKeyAlgorithmCode() == 1) {
                Object rsaKey = ExtractRsaKey(certificate);
                if (rsaKey == null) return "";
                System.Security.Cryptography.RSAParameters rsaParameters = (System.Security.Cryptography.RSAParameters)rsaKey;
                return RsaToXml(rsaParameters, includePrivate);
            }
            else if (certificate.GetKeyAlgorithmCode() == 2) {
                Object dsaKey = ExtractDsaKey(certificate);
                if (dsaKey == null) return "";
                System.Security.Cryptography.DSAParameters dsaParameters = (System.Security.Cryptography.DSAParameters)dsaKey;
                return DsaToXml(dsaParameters, includePrivate);
            }
            else {
                return "";
            }
        }
        
        /// <summary>
        /// Normalizes the parameters, then writes Modulus and Exponent, plus P, Q, DP, DQ, InverseQ
        /// and D in that order when includePrivate is set. Null or empty members are left out, so a
        /// key with no private part just produces fewer elements.
        /// </summary>
        public static String RsaToXml(System.Security.Cryptography.RSAParameters parameters, Boolean includePrivate) {
            TextBuilder2 builder = new TextBuilder2();
            // RSAParameters is a struct passed by value, so normalizing through ref changes only
            // this method's copy, never the caller's value.
            CryptoHelpers.NormalizeRsaParameters(ref parameters);
            builder.Append("<RSAKeyValue>");
            WriteXmlKeyElement(builder, "Modulus", parameters.Modulus);
            WriteXmlKeyElement(builder, "Exponent", parameters.Exponent);
            if (includePrivate) {
                WriteXmlKeyElement(builder, "P", parameters.P);
                WriteXmlKeyElement(builder, "Q", parameters.Q);
                WriteXmlKeyElement(builder, "DP", parameters.DP);
                WriteXmlKeyElement(builder, "DQ", parameters.DQ);
                WriteXmlKeyElement(builder, "InverseQ", parameters.InverseQ);
                WriteXmlKeyElement(builder, "D", parameters.D);
            }
            builder.Append("</RSAKeyValue>");
            return builder.ToText();
        }
        
        /// <summary>
        /// Same pattern for DSA: P, Q, G, Y and J are always considered, and X is added only with
        /// includePrivate. BuildDsaParameters never sets J, so J appears only if normalization
        /// fills it.
        /// </summary>
        public static String DsaToXml(System.Security.Cryptography.DSAParameters parameters, Boolean includePrivate) {
            CryptoHelpers.NormalizeDsaParameters(ref parameters);
            TextBuilder2 builder = new TextBuilder2();
            builder.Append("<DSAKeyValue>");
            WriteXmlKeyElement(builder, "P", parameters.P);
            WriteXmlKeyElement(builder, "Q", parameters.Q);
            WriteXmlKeyElement(builder, "G", parameters.G);
            WriteXmlKeyElement(builder, "Y", parameters.Y);
            WriteXmlKeyElement(builder, "J", parameters.J);
            if (includePrivate) {
                WriteXmlKeyElement(builder, "X", parameters.X);
            }
            builder.Append("</DSAKeyValue>");
            return builder.ToText();
        }
        
        /// <summary>
        /// Writes an element holding the value in Base64, or writes nothing for a null or empty
        /// value. The name is inserted without escaping, so it must be a plain element name.
        /// </summary>
        private static void WriteXmlKeyElement(TextBuilder2 builder, String name, Byte[] value) {
            if (value != null && value.Length != 0) {
                builder.Append("<" + name + ">");
                builder.Append(StringUtil.ToLatin1String(StringUtil.EncodeBase64(value, false)));
                builder.Append("</" + name + ">");
            }
        }
        
        /// <summary>
        /// Keeps a missing number as null, which WriteXmlKeyElement later skips.
        /// </summary>
        private static Byte[] ToByteArrayOrNull(BigNumber4 number) {
            if (number == null) {
                return null;
            }
            return number.ToByteArray();
        }
        
        /// <summary>
        /// Opens the named system store read-only and copies each certificate into a Certificate2
        /// built from its raw bytes. Any exception silently ends the copy, so the list can come
        /// back empty or partial. The store is closed in every case once it was created.
        /// </summary>
        private static System.Collections.Generic.List<Certificate2> LoadCertificatesFromStore(String storeName, System.Security.Cryptography.X509Certificates.StoreLocation location) {
            System.Security.Cryptography.X509Certificates.X509Store store = null;
            System.Collections.Generic.List<Certificate2> certificates = new System.Collections.Generic.List<Certificate2>();
            try {
                store = new System.Security.Cryptography.X509Certificates.X509Store(storeName, location);
                store.Open(System.Security.Cryptography.X509Certificates.OpenFlags.ReadOnly);
                foreach (var certificate in store.Certificates) {
                    certificates.Add(new Certificate2(certificate.RawData));
                }
            }
            catch (Exception) {
            }
            finally {
                if (store != null) {
                    store.Close();
                }
            }
            return certificates;
        }
        
        /// <summary>
        /// Returns the CA store certificates, cached in SharedStore under a fixed key. The first
        /// call fixes the contents: current-user entries, plus local-machine entries when
        /// includeLocalMachine is set. Later calls return that cached list whatever flag they pass.
        /// On macOS an empty list is cached.
        /// </summary>
        public static System.Collections.Generic.List<Certificate2> GetIntermediateCertificates(Boolean includeLocalMachine) {
            System.Collections.Generic.List<Certificate2> certificates = SharedStore.Get("WINDOWS_INTERMEDIATE_CAS");
            if (certificates != null) return certificates;
            certificates = new System.Collections.Generic.List<Certificate2>();
            // Only macOS skips the stores; every other platform tries them and keeps whatever
            // LoadCertificatesFromStore manages to read.
            if (!CryptoProviderBase.IsMacOS()) {
                certificates.AddRange(LoadCertificatesFromStore("CA", System.Security.Cryptography.X509Certificates.StoreLocation.CurrentUser));
                if (includeLocalMachine) {
                    certificates.AddRange(LoadCertificatesFromStore("CA", System.Security.Cryptography.X509Certificates.StoreLocation.LocalMachine));
                }
            }
            SharedStore.Put("WINDOWS_INTERMEDIATE_CAS", certificates);
            return certificates;
        }
        
        /// <summary>
        /// Same caching scheme as GetIntermediateCertificates, but for the Root store and under its
        /// own key, so the two lists never mix.
        /// </summary>
        public static System.Collections.Generic.List<Certificate2> GetTrustedRootCertificates(Boolean includeLocalMachine) {
            System.Collections.Generic.List<Certificate2> certificates = SharedStore.Get("WINDOWS_TRUSTED_ROOT_CAS");
            if (certificates != null) return certificates;
            certificates = new System.Collections.Generic.List<Certificate2>();
            if (!CryptoProviderBase.IsMacOS()) {
                certificates.AddRange(LoadCertificatesFromStore("Root", System.Security.Cryptography.X509Certificates.StoreLocation.CurrentUser));
                if (includeLocalMachine) {
                    certificates.AddRange(LoadCertificatesFromStore("Root", System.Security.Cryptography.X509Certificates.StoreLocation.LocalMachine));
                }
            }
            SharedStore.Put("WINDOWS_TRUSTED_ROOT_CAS", certificates);
            return certificates;
        }
        
        /// <summary>
        /// Loads certificates from a semicolon-separated list of files and caches each file's list
        /// in SharedStore under its path. The whole call holds a lock on SharedStore, so concurrent
        /// callers run one at a time and the cache is never updated by two of them at once.
        /// </summary>
        public static System.Collections.Generic.List<Certificate2> GetCertificatesFromPaths(String paths) {
            lock (SharedStore) {
                System.Collections.Generic.List<Certificate2> result = new System.Collections.Generic.List<Certificate2>();
                String[] files = StringUtil.Split(paths, ";", true, false);
                SharedStore.KeepOnly(files);
                for (Int32 index = 0; index < files.Length; index++) {
                    String file = files[index];
                    LocalFileInfo fileInfo = new LocalFileInfo(file);
                    // A path that does not exist is skipped and adds nothing to the result.
                    if (!fileInfo.Exists()) {
                        continue;
                    }
                    // A cached list is reused without rereading the file, so this method does not
                    // pick up changes to a file it has already loaded.
                    System.Collections.Generic.List<Certificate2> cached = SharedStore.Get(file);
                    if (cached != null) {
                        result.AddRange(cached);
                    }
                    else {
                        cached = new System.Collections.Generic.List<Certificate2>();
                        // A file is cached and added only after a complete import. An import error
                        // discards that file's partial list and leaves it uncached, so it is tried
                        // again on the next call.
                        try {
                            CertificateCollection collection = new CertificateCollection();
                            // The path is passed to ImportFromBase64, and each entry's structure
                            // is re-encoded into a separate Certificate2.
                            collection.ImportFromBase64(file);
                            ObjectList2 entries = collection.GetCertificates();
                            for (Int32 entryIndex = 0; entryIndex < entries.GetCount(); entryIndex++) {
                                ExtendedCertificateOrCertificate structure = ((CertificateEntry2)entries.Get(entryIndex)).Structure;
                                cached.Add(new Certificate2(structure.GetEncodedBytes2()));
                            }
                            SharedStore.Put(file, cached);
                            result.AddRange(cached);
                        }
                        catch (Exception) {
                        }
                    }
                }
                return result;
            }
        }
        
        /// <summary>
        /// Passes the encoded chain, in the caller's order, to the native trust evaluator and
        /// returns its raw result code. ValidateCertificateChain maps codes 1 and 4 to success.
        /// </summary>
        internal static Int32 EvaluateClientTrust(Byte[][] chain) {
            return nsoftware.Sys.Internal.Public.CFLib.ClientTrustEvaluate(chain);
        }
        
        /// <summary>
        /// Reports whether the native trust evaluator can be used; this gates the second branch of
        /// ValidateCertificateChain.
        /// </summary>
        internal static Boolean IsClientTrustAvailable() {
            return nsoftware.Sys.Internal.Public.CFLib.IsCFAvailable();
        }
        
        /// <summary>
        /// Opens a validity context from a native certificate handle and copies the reported status
        /// and reason into the ref arguments. A zero handle leaves both untouched. The context is
        /// closed even when GetValidity throws.
        /// </summary>
        public static void ReadCertificateValidity(IntPtr handle, ref Int32 status, ref Int32 reason) {
            IntPtr context = IntPtr.Zero;
            if (handle != IntPtr.Zero) {
                try {
                    context = SspiNative.OpenContext(handle);
                    SspiNative.CertValidityInfo info = SspiNative.GetValidity(context);
                    status = info.Status;
                    reason = info.Reason;
                }
                finally {
                    if (context != IntPtr.Zero) {
                        SspiNative.CloseContext(context);
                    }
                }
            }
        }
        
        /// <summary>
        /// Validates a chain and returns true only when status[0] ends at 0. It starts at 32, and
        /// at most one platform branch changes it. Windows native validation replaces it with the
        /// SSPI status. Windows without native validation, and Unix with CA paths, clear the bit
        /// when the last certificate is a trusted root. The native trust evaluator turns codes 1
        /// and 4 into 0. When no branch applies, status stays 32 and the result is false.
        /// </summary>
        public static Boolean ValidateCertificateChain(Certificate2[] chain, Boolean useNativeValidation, Boolean includeLocalMachine, String caPaths, Int32[] status, Int32[] reason) {
            // A null status or reason array is replaced by a local one; the caller then only gets
            // the boolean result.
            if (status == null) status = new Int32[1];
            status[0] = 32;
            if (CryptoProviderBase.IsWindows()) {
                if (useNativeValidation) {
                    if (reason == null) reason = new Int32[1];
                    // Resets the status to 0 so that the SSPI status, not the default 32, decides
                    // the outcome.
                    status[0] = 0;
                    ReadCertificateValidity(chain[0].GetNativeHandle(), ref status[0], ref reason[0]);
                }
                else {
                    System.Collections.Generic.List<Certificate2> roots = GetTrustedRootCertificates(includeLocalMachine);
                    // The chain's last element is treated as the root and looked up among the
                    // trusted certificates.
                    MarkIfTrustedRoot(chain[chain.Length - 1].GetRawData(), roots, status);
                }
            }
            else if (IsClientTrustAvailable()) {
                Byte[][] encodedChain = new Byte[chain.Length][];
                for (Int32 index = 0; index < chain.Length; index++) {
                    encodedChain[index] = chain[index].GetRawData();
                }
                Int32 trustResult = EvaluateClientTrust(encodedChain);
                // Codes 1 and 4 count as trusted and become 0, so a result of 4 returns true.
                // Every other code is stored unchanged, and the caller sees the evaluator's own
                // failure code.
                status[0] = trustResult == 1 || trustResult == 4 ? 0 : trustResult;
            }
            else if (Environment.OSVersion.Platform == PlatformID.Unix) {
                // Without CA paths the Unix branch leaves status at 32, so validation fails.
                if (!StringUtil.IsNullOrEmpty(caPaths)) {
                    System.Collections.Generic.List<Certificate2> roots = GetCertificatesFromPaths(caPaths);
                    MarkIfTrustedRoot(chain[chain.Length - 1].GetRawData(), roots, status);
                }
            }
            return status[0] == 0;
        }
        
        /// <summary>
        /// Clears the 32 bit of status[0] when rootData is trusted and leaves all other bits alone;
        /// for example 32 becomes 0. The first pass looks for a byte-for-byte match with a trusted
        /// certificate. The second pass accepts a trusted certificate whose subject name equals the
        /// root's subject display text and which VerifyEncodedCertificate accepts. If nothing
        /// matches, status is left as it was.
        /// </summary>
        public static void MarkIfTrustedRoot(Byte[] rootData, System.Collections.Generic.List<Certificate2> trusted, Int32[] status) {
            for (Int32 index = 0; index < trusted.Count; index++) {
                Byte[] trustedData = trusted[index].GetRawData();
                if (StringUtil.BytesEqual(rootData, trustedData)) {
                    status[0] &= ~32;
                    return;
                }
            }
            // Reached only when no trusted certificate is byte-identical to the root.
            Certificate2 root = new Certificate2(rootData);
            for (Int32 index = 0; index < trusted.Count; index++) {
                if (root.GetSubjectDisplay().Equals(trusted[index].GetSubjectName())) {
                    Boolean verified = false;
                    // A verification that throws counts as false and moves on to the next trusted
                    // certificate with the same subject.
                    try {
                        verified = VerifyEncodedCertificate(rootData, trusted[index].GetRawData());
                    }
                    catch (Exception) {
                    }
                    if (verified) {
                        status[0] &= ~32;
                        return;
                    }
                }
            }
        }
        
        /// <summary>
        /// Reads a whole file into a buffer sized from the file's length when the method starts.
        /// Open failures raise code 303, while read failures and short reads raise code 305. Errors
        /// while closing are ignored.
        /// </summary>
        public static Byte[] ReadFileBytes(String path) {
            FileChunkReader reader = null;
            try {
                reader = new FileChunkReader(path);
            }
            catch (IOException) {
                String message = "Could not open file (" + path + ").";
                throw new CodecException(303, message);
            }
            LocalFileInfo fileInfo = new LocalFileInfo(path);
            Byte[] data = new Byte[(Int32)fileInfo.GetLength()];
            Int32 read = 0;
            Int32 offset = 0;
            try {
                // Keeps reading until a read returns 0. For a 100-byte file, reads of 60 and 40
                // bytes bring offset to 100, and the following zero-byte read ends the loop.
                while ((read = reader.Read(data, offset, data.Length - offset)) > 0 && offset < data.Length) {
                    offset += read;
                }
            }
            catch (IOException) {
                throw new CodecException(305, "Could not read file contents (" + path + ").");
            }
            finally {
                try {
                    reader.Close();
                }
                catch (IOException) {
                }
            }
            // A file that shrank while being read leaves offset below the buffer size and is
            // reported as an unexpected end of file.
            if (offset < data.Length) {
                String message = "Could not read file contents: Reached unexpected EOF (" + path + ").";
                throw new CodecException(305, message);
            }
            return data;
        }
        
        /// <summary>
        /// Hashes data with the named algorithm through CryptoEngine.ComputeHash and returns the
        /// hash encoded by StringUtil.Encode with mode 8, read as ASCII text. Null or empty input
        /// and a null hash both give an empty string. If hashing throws, the shared empty byte
        /// array is encoded instead.
        /// </summary>
        public static String DecryptToText(String algorithm, Byte[] data) {
            if (data == null || data.Length == 0) {
                return "";
            }
            Byte[] hash = CryptoProviderBase.emptyBytes;
            try {
                hash = CryptoEngine.ComputeHash(algorithm, data);
                if (hash == null) return "";
            }
            catch (Exception) {
            }
            return StringUtil.DecodeAscii(StringUtil.Encode(8, hash, 0, hash.Length));
        }
        
        /// <summary>
        /// Reads the bytes as Latin-1 text. If ParsePemBlocks succeeds, the first entry of bodies
        /// is returned; otherwise the input array itself is returned, so non-PEM input passes
        /// through unchanged.
        /// </summary>
        protected internal static Byte[] UnwrapPemBlock(Byte[] data) {
            ObjectList2 labels = new ObjectList2();
            ObjectList2 headers = new ObjectList2();
            ObjectList2 bodies = new ObjectList2();
            if (ParsePemBlocks(StringUtil.ToLatin1String(data), labels, headers, bodies)) {
                Byte[] body = (Byte[])bodies[0];
                return body;
            }
            return data;
        }
        
        /// <summary>
        /// Prepends one zero byte when StringUtil.IsUnsignedForm rejects the array; otherwise the
        /// same array instance is returned.
        /// </summary>
        public static Byte[] EnsureUnsignedBytes(Byte[] data) {
            if (!StringUtil.IsUnsignedForm(data)) {
                data = StringUtil.PrependZeros(1, data);
            }
            return data;
        }
        
        /// <summary>
        /// Decrypts with no KDF hash, an iteration count of 0 and no explicit IV, so the non-PBKDF2
        /// derivation in DecryptPrivateKeyCore is used.
        /// </summary>
        public static Byte[] DecryptPrivateKey(Byte[] data, String password, String cipherName, Byte[] salt, Boolean useZeroIv) {
            return DecryptPrivateKeyCore(data, password, cipherName, salt, useZeroIv, null, 0, null);
        }
        
        /// <summary>
        /// Decrypts a password-protected private key. A null cipherName, or "none" in any letter
        /// case, returns data unchanged. Otherwise the name selects the algorithm, key length and
        /// padding, and whether the derived key is split. The key comes from PBKDF2 or KeyDeriver,
        /// an IV is chosen, and the data is decrypted. Unknown names and failures raise code 271,
        /// except a FIPS refusal, which keeps code 9999.
        /// </summary>
        public static Byte[] DecryptPrivateKeyCore(Byte[] data, String password, String cipherName, Byte[] salt, Boolean useZeroIv, String kdfHash, Int32 iterations, Byte[] iv) {
            if (cipherName != null && !StringUtil.EqualsIgnoreCase(cipherName, "none")) {
                CryptoEngine cipher = new CryptoEngine();
                Byte[] key = null;
                Byte[] zeroIv = null;
                String algorithm = "";
                Int32 keyLength = 0;
                Boolean splitKey = false;
                System.Security.Cryptography.PaddingMode padding = System.Security.Cryptography.PaddingMode.None;
                // The triple-DES names are matched case-sensitively and the others ignore case.
                // Only DES-EDE3-CBC uses PKCS7 padding; 3des-cbc and DES-EDE3-CFB keep
                // PaddingMode.None.
                if (cipherName.Equals("DES-EDE3-CBC") || cipherName.Equals("3des-cbc") || cipherName.Equals("DES-EDE3-CFB")) {
                    algorithm = "3des";
                    keyLength = 24;
                    if (cipherName.Equals("DES-EDE3-CBC")) padding = System.Security.Cryptography.PaddingMode.PKCS7;
                }
                else if (StringUtil.EqualsIgnoreCase(cipherName, "AES-128-CBC")) {
                    algorithm = "aes";
                    keyLength = 16;
                    padding = System.Security.Cryptography.PaddingMode.PKCS7;
                }
                else if (StringUtil.EqualsIgnoreCase(cipherName, "AES-256-CBC")) {
                    algorithm = "aes";
                    keyLength = 32;
                    padding = System.Security.Cryptography.PaddingMode.PKCS7;
                }
                else if (StringUtil.EqualsIgnoreCase(cipherName, "DES-CBC") || StringUtil.EqualsIgnoreCase(cipherName, "RC2-CBC")) {
                    algorithm = StringUtil.EqualsIgnoreCase(cipherName, "DES-CBC") ? "des" : "rc2";
                    keyLength = 16;
                    padding = System.Security.Cryptography.PaddingMode.PKCS7;
                    splitKey = true;
                }
                else {
                    String message = "Cannot open certificate store: Unknown algorithm identifer \"" + cipherName + "\".";
                    throw new CodecException(271, message);
                }
                key = new Byte[keyLength];
                if (useZeroIv) {
                    // The zero IV is 8 bytes. It becomes the IV only when neither a non-empty iv
                    // argument nor a split key overrides it.
                    zeroIv = new Byte[8];
                }
                try {
                    Byte[] keySalt = salt;
                    // PBKDF2 is used only when kdfHash contains "hmac", matched case-sensitively.
                    // It takes the full salt and the given iteration count and produces exactly
                    // keyLength bytes.
                    if (!StringUtil.IsNullOrEmpty(kdfHash) && kdfHash.Contains("hmac")) {
                        key = CryptoEngine.DerivePbkdf2(kdfHash, StringUtil.GetBytes(password), keySalt, iterations, key.Length);
                    }
                    else {
                        // The non-PBKDF2 derivation is refused in FIPS mode with code 9999, which
                        // the catch below rethrows unchanged.
                        if (CryptoProviderBase.useFipsCompliant) throw new CodecException(9999,"PBKDF1 is not supported in FIPS mode");
                        // This derivation uses at most the first 8 salt bytes, so a 16-byte salt
                        // is cut to 8 here while the full salt can still serve as the IV below.
                        if (salt != null && salt.Length > 8) {
                            keySalt = StringUtil.SubArray(salt, 0, 8);
                        }
                        KeyDeriver deriver = new KeyDeriver();
                        if (kdfHash != null) deriver.SetHashAlgorithm(kdfHash);
                        deriver.SetPassword(password);
                        deriver.SetSalt(keySalt);
                        deriver.Derive(iterations, key, null, useZeroIv);
                    }
                    // IV precedence runs from the split-key tail, to a non-empty iv argument, to
                    // the zero IV or the salt. When the salt is the IV, its length must fit the
                    // cipher's block size: 8 bytes for 3DES and 16 for AES.
                    Byte[] initVector = useZeroIv ? zeroIv : salt;
                    if (iv != null && iv.Length != 0) initVector = iv;
                    if (splitKey) {
                        // Takes the IV from key bytes 8 to 15 before key is shortened. Swapping
                        // these two lines would try to read past the end of the 8-byte key.
                        initVector = StringUtil.SubArray(key, 8, 8);
                        key = StringUtil.SubArray(key, 0, 8);
                    }
                    // The shared cipherLock lets only one thread at a time initialize and run a
                    // decryption here.
                    lock (cipherLock) {
                        // Names ending in "CFB" (ordinal match) use CFB mode; all other names use
                        // CBC.
                        cipher.InitializeSymmetric(algorithm, key, initVector, true, cipherName.EndsWith("CFB", StringComparison.Ordinal) ? System.Security.Cryptography.CipherMode.CFB : System.Security.Cryptography.CipherMode.CBC, padding);
                        data = cipher.DecryptBlocks(data, 0, data.Length, true);
                    }
                }
                catch (Exception ex) {
                    // A code 9999 error passes through unchanged. Any other exception, including
                    // other CodecExceptions, is wrapped as code 271 with the original kept as the
                    // inner exception.
                    if (ex is CodecException && ((CodecException)ex).GetCode() == 9999) throw (CodecException)ex;
                    String message = "Cannot open certificate store: Could not decrypt data (" + CodecException.FormatMessage(ex) + ").";
                    throw new CodecException(ex, 271, message);
                }
            }
            return data;
        }
        
        /// <summary>
        /// The empty cipher name selects triple DES, and with no explicit IV and no zero-IV option
        /// the salt also serves as the IV.
        /// </summary>
        public static Byte[] EncryptPrivateKeyTripleDes(Byte[] data, String password, Byte[] salt) {
            return EncryptPrivateKeyCore(data, password, "", salt, false, null, 0, null);
        }
        
        /// <summary>
        /// Encryption counterpart of DecryptPrivateKeyCore, limited to 3DES and AES. It always pads
        /// with PKCS7 and always derives through KeyDeriver, even when kdfHash is set, and it never
        /// splits the key. A null or empty cipherName means 3DES. Unknown names and any failure
        /// raise code 271, without keeping the inner exception.
        /// </summary>
        public static Byte[] EncryptPrivateKeyCore(Byte[] data, String password, String cipherName, Byte[] salt, Boolean useZeroIv, String kdfHash, Int32 iterations, Byte[] iv) {
            CryptoEngine cipher = new CryptoEngine();
            Byte[] key = null;
            Byte[] zeroIv = null;
            String algorithm = "";
            Int32 keyLength = 0;
            if (StringUtil.IsNullOrEmpty(cipherName) || cipherName.Equals("DES-EDE3-CBC") || cipherName.Equals("3des-cbc") || cipherName.Equals("DES-EDE3-CFB")) {
                algorithm = "3des";
                keyLength = 24;
            }
            else if (StringUtil.EqualsIgnoreCase(cipherName, "AES-128-CBC")) {
                algorithm = "aes";
                keyLength = 16;
            }
            else if (StringUtil.EqualsIgnoreCase(cipherName, "AES-256-CBC")) {
                algorithm = "aes";
                keyLength = 32;
            }
            else {
                String message = "Cannot open certificate store: Unknown algorithm identifer \"" + cipherName + "\".";
                throw new CodecException(271, message);
            }
            key = new Byte[keyLength];
            if (useZeroIv) {
                zeroIv = new Byte[8];
            }
            try {
                KeyDeriver deriver = new KeyDeriver();
                if (kdfHash != null) deriver.SetHashAlgorithm(kdfHash);
                deriver.SetPassword(password);
                // As in decryption, only the first 8 salt bytes feed the key derivation.
                if (salt != null && salt.Length > 8) {
                    deriver.SetSalt(StringUtil.SubArray(salt, 0, 8));
                }
                else {
                    deriver.SetSalt(salt);
                }
                deriver.Derive(iterations, key, null, useZeroIv);
                // Uses the same IV rule as decryption, minus the split: a non-empty iv, else the
                // zero IV or the salt. Decrypting with the same arguments therefore finds the same
                // IV.
                Byte[] initVector = useZeroIv ? zeroIv : salt;
                if (iv != null && iv.Length != 0) initVector = iv;
                cipher.InitializeSymmetric(algorithm, key, initVector, false, cipherName.EndsWith("CFB", StringComparison.Ordinal) ? System.Security.Cryptography.CipherMode.CFB : System.Security.Cryptography.CipherMode.CBC, System.Security.Cryptography.PaddingMode.PKCS7);
                data = cipher.EncryptBlocks(data, 0, data.Length, true);
            }
            catch (Exception ex) {
                String message = "Could not encrypt data (" + CodecException.FormatMessage(ex) + ").";
                throw new CodecException(271, message);
            }
            return data;
        }
        
        /// <summary>
        /// Encrypts data with 3DES under a fresh 8-byte random salt and returns PEM text with
        /// Proc-Type and DEK-Info headers. DEK-Info carries the salt, encoded by EncodeBytes with
        /// mode 8. Since the salt is also the IV, these headers give a reader all it needs to
        /// rederive the key and decrypt.
        /// </summary>
        public static Byte[] WrapPemEncrypted(Byte[] data, String label, String password) {
            Byte[] salt = CryptoEngine.GenerateRandomBytes(8);
            Byte[] encrypted = EncryptPrivateKeyTripleDes(data, password, salt);
            // The empty line after DEK-Info separates the headers from the encoded body.
            String headers = "Proc-Type: 4,ENCRYPTED\r\nDEK-Info: DES-EDE3-CBC," + StringUtil.ToLatin1String(StringUtil.EncodeBytes(8, salt, true)) + "\r\n\r\n";
            return StringUtil.FormatPem(encrypted, label, 5, 64, headers);
        }
        
        /// <summary>
        /// Builds an RSA private key structure: a version-0 RSAPrivateKey holding every CRT value,
        /// whose encoding is placed next to the rsaEncryption algorithm identifier. The member
        /// named SerialNumber holds the identifier, and the member named SignatureAlgorithm holds
        /// the key octets.
        /// </summary>
        private static TbsCertificate3 BuildRsaKeyInfo(System.Security.Cryptography.RSAParameters parameters) {
            RsaPrivateKey2 privateKey = new RsaPrivateKey2();
            privateKey.Version.value = 0;
            privateKey.Modulus.content = PrependZeroByteIfNeeded(parameters.Modulus);
            privateKey.PublicExponent.content = PrependZeroByteIfNeeded(parameters.Exponent);
            privateKey.PrivateExponent.content = PrependZeroByteIfNeeded(parameters.D);
            privateKey.Prime1.content = PrependZeroByteIfNeeded(parameters.P);
            privateKey.Prime2.content = PrependZeroByteIfNeeded(parameters.Q);
            privateKey.Exponent1.content = PrependZeroByteIfNeeded(parameters.DP);
            privateKey.Exponent2.content = PrependZeroByteIfNeeded(parameters.DQ);
            privateKey.Coefficient.content = PrependZeroByteIfNeeded(parameters.InverseQ);
            // OtherPrimes is marked non-constructed, since a key described by P and Q alone has no
            // further primes.
            privateKey.OtherPrimes.constructed = false;
            TbsCertificate3 keyInfo = new TbsCertificate3();
            keyInfo.Version.value = 0;
            keyInfo.SerialNumber.algorithmIdentifier.oid = "1.2.840.113549.1.1.1";
            keyInfo.SignatureAlgorithm.content = privateKey.GetEncodedBytes();
            keyInfo.Extensions.constructed = true;
            return keyInfo;
        }
        
        /// <summary>
        /// Builds the same layout for DSA: the identifier is id-dsa with the domain as its
        /// parameters, and the private value X encoded as an INTEGER forms the key octets. The
        /// domain members are assigned out of order in the code, but their positions are FirstValue
        /// P, SecondValue Q and ThirdValue G.
        /// </summary>
        private static TbsCertificate3 BuildDsaKeyInfo(System.Security.Cryptography.DSAParameters parameters) {
            IntegerTriple domain = new IntegerTriple();
            domain.ThirdValue.content = PrependZeroByteIfNeeded(parameters.G);
            domain.FirstValue.content = PrependZeroByteIfNeeded(parameters.P);
            domain.SecondValue.content = PrependZeroByteIfNeeded(parameters.Q);
            RsaInteger privateValue = new RsaInteger();
            privateValue.content = PrependZeroByteIfNeeded(parameters.X);
            TbsCertificate3 keyInfo = new TbsCertificate3();
            keyInfo.Version.value = 0;
            keyInfo.SerialNumber.algorithmIdentifier.oid = "1.2.840.10040.4.1";
            keyInfo.SerialNumber.parametersNode = domain;
            keyInfo.SignatureAlgorithm.content = privateValue.GetEncodedBytes();
            keyInfo.Extensions.constructed = true;
            return keyInfo;
        }
        
        private static TbsCertificate3 BuildEcKeyInfo(EcParams parameters) {
            TbsCertificate3 keyInfo = new TbsCertificate3();
            keyInfo.Version.value = 0;
            // Stores an EdDSA private value as an OCTET STRING inside the key octets, with the
            // curve OID as the algorithm and its parameters left out.
            if (parameters.IsEdDsa()) {
                AsnCodec privateKeyWriter = new AsnCodec();
                privateKeyWriter.WriteOctetString(parameters.EdPrivateValue);
                keyInfo.SignatureAlgorithm.content = privateKeyWriter.GetEncodedBytes();
                keyInfo.SerialNumber.algorithmIdentifier.oid = parameters.GetCurveOid();
                keyInfo.SerialNumber.parametersNode.constructed = false;
                keyInfo.Extensions.constructed = false;
                // When a public value is present, the version becomes 1 and the public key is
                // appended after the structure as a context-specific element with tag 129.
                if (parameters.HasEdPublicValue()) {
                    keyInfo.Version.value = 1;
                    AsnCodec publicKeyWriter = new AsnCodec();
                    publicKeyWriter.WriteBytes(parameters.EdPublicValue, 129);
                    keyInfo.TrailingBytes = publicKeyWriter.GetEncodedBytes();
                }
            }
            else {
                // For ECDSA, writes an ECPrivateKey sequence: version 1, the private scalar padded
                // to the field size as an OCTET STRING (tag 4), and the public point as a BIT
                // STRING (tag 3) inside context tag 161. The algorithm is id-ecPublicKey, with the
                // curve OID as its parameter.
                AsnCodec writer = new AsnCodec();
                writer.BeginSequence();
                writer.WriteInteger(1);
                Byte[] privateValue = EcParams.PadToLength(parameters.PrivateValue, EcParams.GetFieldSize(parameters.GetAlgorithm()));
                writer.WriteBytes(privateValue, 4);
                Byte[] publicPoint = parameters.GetPublicPoint(false);
                writer.BeginContext(161);
                writer.WriteUnsignedInteger(publicPoint, 3);
                // Closes the context element opened by BeginContext before the sequence ends; the
                // two must nest in this order.
                writer.CloseDefiniteElement();
                writer.EndSequence();
                keyInfo.SignatureAlgorithm.content = writer.GetEncodedBytes();
                Asn1ObjectIdentifier curveOid = new Asn1ObjectIdentifier();
                curveOid.oid = parameters.GetCurveOid();
                keyInfo.SerialNumber.algorithmIdentifier.oid = "1.2.840.10045.2.1";
                keyInfo.SerialNumber.parametersNode = curveOid;
                keyInfo.Extensions.constructed = true;
            }
            return keyInfo;
        }
        
        /// <summary>
        /// Creates a key and a certificate for it, then packs both into a PFX. An empty
        /// keyAlgorithm defaults to RSA, unless the issuer's key algorithm name (or, failing that,
        /// the context's secret bag type) is DSA, EC or EdDSA; these map to DSA, ECDSA_P256 and
        /// Ed25519. A given "X957_DSA" in any case becomes DSA; other names reach CreateKeyByName
        /// unchanged.
        /// </summary>
        public static Byte[] CreatePfxFromKey(String subject, Int32 serialNumber, String password, Int32 startDays, Int32 validityDays, Certificate2 issuer, Pkcs12Context context, ObjectList2 extensions, Int32 keySize, String signatureAlgorithm, String keyAlgorithm, String keyEncryptionOid, String certEncryptionOid) {
            if (StringUtil.IsNullOrEmpty(keyAlgorithm)) {
                keyAlgorithm = "RSA";
                if (issuer != null && issuer.GetKeyAlgorithmName().Equals("X957_DSA")) {
                    keyAlgorithm = "DSA";
                }
                else if (issuer != null && issuer.GetKeyAlgorithmName().Equals("IdEcPublicKey")) {
                    keyAlgorithm = "ECDSA_P256";
                }
                else if (issuer != null && issuer.GetKeyAlgorithmName().Equals("EdDSA")) {
                    keyAlgorithm = "Ed25519";
                }
                else if (context != null && context.GetSecretBagType().Equals("X957_DSA")) {
                    keyAlgorithm = "DSA";
                }
                else if (context != null && context.GetSecretBagType().Equals("IdEcPublicKey")) {
                    keyAlgorithm = "ECDSA_P256";
                }
                else if (context != null && context.GetSecretBagType().Equals("EdDSA")) {
                    keyAlgorithm = "Ed25519";
                }
            }
            else {
                if (StringUtil.EqualsIgnoreCase(keyAlgorithm, "X957_DSA")) {
                    keyAlgorithm = "DSA";
                }
            }
            // The same key instance goes to IssueCertificate and EncodePfx, so the exported
            // private key matches the certificate's public key.
            KeyStore key = CreateKeyByName(keyAlgorithm, keySize);
            SignedContentInfo certificate = IssueCertificate(key, subject, serialNumber, startDays, validityDays, issuer, extensions, signatureAlgorithm);
            return EncodePfx(certificate, password, key, issuer, keyEncryptionOid, certEncryptionOid);
        }
        
        /// <summary>
        /// Assembles a PKCS#12 file. It builds the private key structure for the key type and
        /// encrypts it into a shrouded key bag, then encrypts a bag holding the certificate and the
        /// issuer's chain, and adds a MAC outside FIPS mode. Each algorithm OID picks a PKCS#12
        /// password-based scheme (1.2.840.113549.1.12.1.1 to .6) or PBES2 with AES-256-CBC,
        /// AES-128-CBC or 3DES-CBC. Any other OID raises 271, and both parts use 2000 iterations.
        /// </summary>
        public static Byte[] EncodePfx(SignedContentInfo certificate, String password, KeyStore key, Certificate2 issuer, String keyAlgorithmOid, String certAlgorithmOid) {
            TbsCertificate3 keyInfo = null;
            if (key.IsRsa()) {
                keyInfo = BuildRsaKeyInfo(key.ExportRsaPrivateParameters());
            }
            else if (key.IsDsa()) {
                keyInfo = BuildDsaKeyInfo(key.ExportDsaPrivateParameters());
            }
            else if (key.IsEcdsa() || key.IsEdDsa()) {
                keyInfo = BuildEcKeyInfo(key.IsEcdsa() ? key.ExportEcdsaPrivateParameters() : key.ExportEdDsaPrivateParameters());
            }
            Boolean usePkcs12Pbe;
            if (keyAlgorithmOid.Equals("1.2.840.113549.1.12.1.1") || keyAlgorithmOid.Equals("1.2.840.113549.1.12.1.2") || keyAlgorithmOid.Equals("1.2.840.113549.1.12.1.3") || keyAlgorithmOid.Equals("1.2.840.113549.1.12.1.4") || keyAlgorithmOid.Equals("1.2.840.113549.1.12.1.5") || keyAlgorithmOid.Equals("1.2.840.113549.1.12.1.6")) {
                usePkcs12Pbe = true;
            }
            else if (keyAlgorithmOid.Equals("2.16.840.1.101.3.4.1.42") || keyAlgorithmOid.Equals("2.16.840.1.101.3.4.1.2") || keyAlgorithmOid.Equals("1.2.840.113549.3.7")) {
                usePkcs12Pbe = false;
            }
            else {
                throw new CodecException(271, "The PFX key encrypt algorithm " + keyAlgorithmOid + " is not supported.");
            }
            // The salt is 16 random bytes in FIPS mode and 8 otherwise.
            Byte[] salt = CryptoEngine.GenerateRandomBytes(CryptoProviderBase.useFipsCompliant ? 16 : 8);
            ParamsOid encryptedKey = new ParamsOid();
            if (usePkcs12Pbe) {
                DigestInfoSequence pbeParams = new DigestInfoSequence();
                pbeParams.signatureBytes.content = salt;
                pbeParams.intValue.value = 2000;
                encryptedKey.Identifier.algorithmIdentifier.oid = keyAlgorithmOid;
                encryptedKey.Identifier.parametersNode = pbeParams;
                // EncryptPkcs12 receives the same salt and iteration count that are written into
                // the parameters, so a reader can rederive the key from them.
                encryptedKey.Payload.content = EncryptPkcs12(keyInfo.GetEncodedBytes(), keyAlgorithmOid, pbeParams.signatureBytes.content, pbeParams.intValue.value, password);
            }
            else {
                // Key and IV lengths per cipher: AES-256 uses 32 and 16, AES-128 uses 16 and 16,
                // and 3DES uses 24 and 8.
                Int32 keyLength = 0;
                Int32 ivLength = 0;
                if (keyAlgorithmOid.Equals("2.16.840.1.101.3.4.1.42")) {
                    keyLength = 32;
                    ivLength = 16;
                }
                else if (keyAlgorithmOid.Equals("2.16.840.1.101.3.4.1.2")) {
                    keyLength = 16;
                    ivLength = 16;
                }
                else if (keyAlgorithmOid.Equals("1.2.840.113549.3.7")) {
                    keyLength = 24;
                    ivLength = 8;
                }
                Byte[] cipherKey = new Byte[keyLength];
                Byte[] iv = new Byte[ivLength];
                Byte[] derived;
                try {
                    // A single PBKDF2-HMAC-SHA256 run yields the key and the IV together. For
                    // AES-256 it produces 48 bytes, of which the first 32 become the key and the
                    // last 16 the IV. Any failure is rethrown as code 9999 with the original
                    // message.
                    derived = CryptoEngine.DerivePbkdf2("hmacsha256", StringUtil.GetBytes(password), salt, 2000, keyLength + ivLength);
                }
                catch (Exception ex) {
                    throw new CodecException(9999,ex.Message);
                }
                System.Array.Copy(derived, 0, cipherKey, 0, keyLength);
                System.Array.Copy(derived, keyLength, iv, 0, ivLength);
                // The PBES2 parameters, built from the salt, count and IV, are written out and
                // then read back into parametersNode, so the identifier carries them under the
                // PBES2 OID.
                KeyDerivationBlock pbes2 = CreatePbes2Algorithm(keyAlgorithmOid, salt, 2000, iv);
                AsnBuilder builder = new AsnBuilder();
                pbes2.WriteHeader(builder);
                encryptedKey.Identifier.algorithmIdentifier.oid = "1.2.840.113549.1.5.13";
                encryptedKey.Identifier.parametersNode.DecodeHeader(builder.GetEncoded());
                encryptedKey.Payload.content = EncryptWithCipherOid(keyInfo.GetEncodedBytes(), keyAlgorithmOid, cipherKey, iv);
            }
            // The same localKeyId attribute goes on the key bag and on the leaf certificate's bag,
            // which lets readers pair the key with its certificate. Chain certificates get no id.
            AttributeSetItem localKeyId = new AttributeSetItem();
            localKeyId.versionPrimitive.oid = "1.2.840.113549.1.9.21";
            Asn1OctetString localKeyIdValue = new Asn1OctetString();
            localKeyIdValue.content = StringUtil.IntToBytes(16777216);
            localKeyId.attrValues.AddChild(localKeyIdValue);
            AttributeSetItem friendlyName = new AttributeSetItem();
            friendlyName.versionPrimitive.oid = "1.2.840.113549.1.9.20";
            String friendlyNameText = "";
            // The friendly name is built from 18 random digits, each from NextRandomBelow(9), and
            // stored as a BMPString (tag 30, UTF-16BE).
            for (Int32 digit = 0; digit < 18; digit++) {
                friendlyNameText += CryptoEngine.NextRandomBelow(9).ToString();
            }
            Asn1Element friendlyNameValue = new Asn1Element();
            friendlyNameValue.SetTagNumber(30);
            friendlyNameValue.content = StringUtil.EncodeString(friendlyNameText, "UTF-16BE");
            friendlyName.attrValues.AddChild(friendlyNameValue);
            SafeBagSequence keyBag = new SafeBagSequence();
            keyBag.contentTypeField.oid = "1.2.840.113549.1.12.10.1.2";
            keyBag.bagValueField.Inner = encryptedKey;
            keyBag.attributesField.AddChild(localKeyId);
            keyBag.attributesField.AddChild(friendlyName);
            SafeContentsSequence2 keyBags = new SafeContentsSequence2();
            keyBags.AddChild(keyBag);
            DataContentInfo keyData = new DataContentInfo();
            keyData.content = keyBags.GetEncodedBytes();
            EncapsulatedContentInfo keyContent = new EncapsulatedContentInfo();
            // The key bags are stored as plain data content; only the key inside the shrouded bag
            // is encrypted.
            keyContent.Info.oid = "1.2.840.113549.1.7.1";
            keyContent.Trailer.Inner = keyData;
            CertBagSequence certBag = new CertBagSequence();
            certBag.content = certificate.GetEncodedBytes();
            SafeContentsSequence2 certBags = new SafeContentsSequence2();
            AddCertificateBag(certBags, localKeyId, certBag);
            // Each certificate in the issuer's chain is added after the new certificate, without a
            // localKeyId.
            if (issuer != null) {
                Certificate2[] chain = issuer.GetChainCertificates();
                for (Int32 chainIndex = 0; chainIndex < chain.Length; chainIndex++) {
                    CertBagSequence chainBag = new CertBagSequence();
                    chainBag.content = chain[chainIndex].GetRawData();
                    AddCertificateBag(certBags, null, chainBag);
                }
            }
            Boolean usePkcs12PbeForCerts;
            if (certAlgorithmOid.Equals("1.2.840.113549.1.12.1.1") || certAlgorithmOid.Equals("1.2.840.113549.1.12.1.2") || certAlgorithmOid.Equals("1.2.840.113549.1.12.1.3") || certAlgorithmOid.Equals("1.2.840.113549.1.12.1.4") || certAlgorithmOid.Equals("1.2.840.113549.1.12.1.5") || certAlgorithmOid.Equals("1.2.840.113549.1.12.1.6")) {
                usePkcs12PbeForCerts = true;
            }
            else if (certAlgorithmOid.Equals("2.16.840.1.101.3.4.1.42") || certAlgorithmOid.Equals("2.16.840.1.101.3.4.1.2") || certAlgorithmOid.Equals("1.2.840.113549.3.7")) {
                usePkcs12PbeForCerts = false;
            }
            else {
                throw new CodecException(271, "The PFX cert encrypt algorithm " + certAlgorithmOid + " is not supported.");
            }
            CryptoEngine.FillRandom(salt, 0, salt.Length);
            DigestedDataContent encryptedData = new DigestedDataContent();
            // The encrypted content carries version 0, the data content type and the chosen
            // algorithm identifier, and the certificate bags are encrypted into it.
            encryptedData.Header.value = 0;
            encryptedData.Body.firstNode.oid = "1.2.840.113549.1.7.1";
            encryptedData.Body.secondNode.algorithmIdentifier.oid = certAlgorithmOid;
            if (usePkcs12PbeForCerts) {
                DigestInfoSequence certPbeParams = new DigestInfoSequence();
                certPbeParams.signatureBytes.content = salt;
                certPbeParams.intValue.value = 2000;
                encryptedData.Body.secondNode.parametersNode = certPbeParams;
                encryptedData.Body.tagWrapper.content = EncryptPkcs12(certBags.GetEncodedBytes(), certAlgorithmOid, certPbeParams.signatureBytes.content, certPbeParams.intValue.value, password);
            }
            else {
                Int32 certKeyLength = 0;
                Int32 certIvLength = 0;
                if (certAlgorithmOid.Equals("2.16.840.1.101.3.4.1.42")) {
                    certKeyLength = 32;
                    certIvLength = 16;
                }
                else if (certAlgorithmOid.Equals("2.16.840.1.101.3.4.1.2")) {
                    certKeyLength = 16;
                    certIvLength = 16;
                }
                else if (certAlgorithmOid.Equals("1.2.840.113549.3.7")) {
                    certKeyLength = 24;
                    certIvLength = 8;
                }
                Byte[] certKey = new Byte[certKeyLength];
                Byte[] certIv = new Byte[certIvLength];
                Byte[] certDerived;
                try {
                    certDerived = CryptoEngine.DerivePbkdf2("hmacsha256", StringUtil.GetBytes(password), salt, 2000, certKeyLength + certIvLength);
                }
                catch (Exception ex) {
                    throw new CodecException(9999,ex.Message);
                }
                System.Array.Copy(certDerived, 0, certKey, 0, certKeyLength);
                System.Array.Copy(certDerived, certKeyLength, certIv, 0, certIvLength);
                KeyDerivationBlock certPbes2 = CreatePbes2Algorithm(certAlgorithmOid, salt, 2000, certIv);
                AsnBuilder certBuilder = new AsnBuilder();
                certPbes2.WriteHeader(certBuilder);
                encryptedData.Body.secondNode.algorithmIdentifier.oid = "1.2.840.113549.1.5.13";
                encryptedData.Body.secondNode.parametersNode.DecodeHeader(certBuilder.GetEncoded());
                encryptedData.Body.tagWrapper.content = EncryptWithCipherOid(certBags.GetEncodedBytes(), certAlgorithmOid, certKey, certIv);
            }
            EncapsulatedContentInfo certContent = new EncapsulatedContentInfo();
            certContent.Info.oid = "1.2.840.113549.1.7.6";
            certContent.Trailer.Inner = encryptedData;
            // The authenticated safe holds the key content first and the certificate content
            // second.
            ContentInfoSequence3 authSafe = new ContentInfoSequence3();
            authSafe.AddChild(keyContent);
            authSafe.AddChild(certContent);
            AuthSafeSequence macData = new AuthSafeSequence();
            // In FIPS mode the MAC structure is marked non-constructed and carries no MAC.
            // Otherwise a SHA-1 based MAC is computed with a fresh 20-byte salt over the encoded
            // authenticated safe.
            if (CryptoProviderBase.useFipsCompliant) {
                macData.SetConstructed(false);
            }
            else {
                macData.versionField.Algorithm.algorithmIdentifier.oid = "1.3.14.3.2.26";
                macData.versionField.Algorithm.parametersNode.SetConstructed(false);
                salt = CryptoEngine.GenerateRandomBytes(20);
                macData.contentField.content = salt;
                // The MAC covers authSafe's encoding at this point, and the same encoding goes
                // into the PFX content below, so authSafe must not change between the two steps.
                macData.versionField.Parameters.content = ComputePkcs12Mac(authSafe.GetEncodedBytes(), salt, password);
                macData.optionalField.SetConstructed(false);
            }
            EncryptedInfoSequence pfx = new EncryptedInfoSequence();
            // Sets the PFX version to 3 and wraps the authenticated safe's encoding as data
            // content.
            pfx.dataInfo.value = 3;
            pfx.contentInfo.Info.oid = "1.2.840.113549.1.7.1";
            pfx.contentInfo.Trailer.Inner = new Asn1OctetString(authSafe.GetEncodedBytes());
            pfx.authSafe = macData;
            return pfx.GetEncodedBytes();
        }
        
        /// <summary>
        /// Issues a self-signed certificate for key with serial number 1, a start offset of 0 days
        /// and 365 days of validity, signed with SHA1. A key that lacks required values, or any
        /// failure while issuing, ends in code 291.
        /// </summary>
        public static SignedContentInfo CreateSelfSignedCertificate(KeyStore key, String subject) {
            try {
                if (key.HasRequiredValues()) return IssueCertificate(key, subject, 1, 0, 365, null, null, "SHA1");
            }
            catch (Exception) {
            }
            throw new CodecException(291, "Cannot create certficate.");
        }
    }
}
