/*
 * Turns a certificate or key blob, or a file it names, into a list of CertificateEntry3 records
 * plus an optional key handle, and then answers lookups against that list. OpenStore must run
 * first. Through LoadData it imports the data with a CertificateCollection, records the active key
 * and its metadata, and builds a placeholder certificate when only a key was present. SelectEntry,
 * reached through three Find wrappers, picks an entry by thumbprint, by issuer and serial, or by
 * subject, and fills a Pkcs12Context from that certificate's fields. It may also switch the active
 * key to the one that belongs to the chosen subject.
 */
using System;
using System.Globalization;

namespace CloudStorage2 {
#pragma warning disable CS0628


    /// <summary>
    /// <para>The base class of specific certificate store implementations.</para>
    /// </summary>
    /// 
#pragma warning disable CS1591
    internal class CertificateStoreBase : CryptoProviderBase, IClientSession, System.IDisposable {
        /// <summary>
        /// First set from the collection's active key in LoadData, then replaced in SelectEntry
        /// when a match re-selects the key by subject.
        /// </summary>
        protected internal KeyDataBase keyHandle = null;
        /// <summary>
        /// Passed together with the active key to CertificateIssuer.CreateKeyObject each time the
        /// key handle is built.
        /// </summary>
        protected internal string password = "";
        protected internal ObjectList2 entries = new ObjectList2();

        /// <summary>
        /// Subject key of the most recently matched certificate; it is also copied into the result
        /// as its MAC algorithm field.
        /// </summary>
        protected internal string currentSubject = "";
        /// <summary>
        /// Blob type given to OpenStore. Types 20 and 23 make ExportPrivateKey refuse to run and
        /// make HasPrivateKey read a PKCS#11 handle from attributes.
        /// </summary>
        protected internal int storeType = 0;

        /// <summary>
        /// Set from StringUtil.Duplicate of the data passed to OpenStore, before any file name in
        /// it is resolved.
        /// </summary>
        protected internal byte[] dataHash = CryptoProviderBase.emptyBytes;
        /// <summary>
        /// Receives the password argument of OpenStore and is handed to
        /// CertificateCollection.ImportBytes.
        /// </summary>
        protected internal string sourceName = "";
        /// <summary>
        /// When non-empty, SelectEntry ignores any certificate match and describes only this key.
        /// </summary>
        protected internal byte[] publicKeyData = CryptoProviderBase.emptyBytes;

        /// <summary>
        /// Encoded bytes of the last Pkcs12Context built by SelectEntry.
        /// </summary>
        protected internal byte[] lastResult = CryptoProviderBase.emptyBytes;

        /// <summary>
        /// Replaced by the active key's metadata. SelectEntry reads JWK-NotBefore and JWK-NotAfter
        /// from it, and HasPrivateKey reads PKCS11_PRIVATE_KEY_HANDLE.
        /// </summary>
        protected internal System.Collections.Hashtable attributes = new System.Collections.Hashtable();
        /// <summary>
        /// Stays null until LoadData gets non-empty data. SelectEntry only re-selects a key when
        /// this is set.
        /// </summary>
        private CertificateCollection collection = null;
        /// <summary>
        /// Set by a PFX store: when no key of the PFX was matched to the selected certificate, its
        /// first key is taken.
        /// </summary>
        protected internal bool useFirstKey = false;

        protected internal CertificateStoreBase() : base(new object()) {
        }

        /// <summary>
        /// Loads certificates.
        /// </summary>
        /// <param name="type">Blob type.</param>
        /// <param name="data">Blob content.</param>
        /// <param name="keyPassword">Password.</param>
        public virtual void OpenStore(int type, byte[] data, string keyPassword) {
            // These fields are set before LoadData because LoadData reads sourceName as the import
            // password.
            this.sourceName = keyPassword;
            this.storeType = type;
            this.dataHash = StringUtil.Duplicate(data);
            LoadData(type, data);
        }

        public virtual void CloseStore() {
        }

        private void LoadData(int type, byte[] data) {
            // For these blob types the bytes are a UTF-8 file name, and the file's contents
            // replace them.
            if (type == 6 || type == 8 || type == 13 || type == 14 || type == 16 || type == 18 || type == 21) {
                data = CertificateIssuer.ReadFileBytes(StringUtil.Utf8Text(data));
            }

            // Null or empty input loads nothing: entries stay empty, collection stays null, and no
            // exception is raised.
            if (data == null || data.Length == 0) {
                return;
            }

            string errorReason = "";
            try {
                this.collection = new CertificateCollection();
                this.collection.ImportBytes(data, CertificateIssuer.IsPrivateTag(type), this.sourceName);
                // useFirstKey must be set before OpenStore, because it is read only here while the
                // collection is being imported.
                if (this.useFirstKey) {
                    this.collection.AssignFirstKey();
                }

                // Without an active key, the collection's friendly name is saved as the reason,
                // and the throw lets the catch below map it to an error code.
                if (this.collection.GetActiveKey() == null) {
                    errorReason = this.collection.GetFriendlyName();
                    throw new CodecException("Invalid certificate data");
                }

                ObjectList2 certificates = this.collection.GetCertificates();
                for (int i = 0; i < certificates.Count; i++) {
                    CertificateEntry2 entry = (CertificateEntry2)certificates[i];
                    CertificateEntry3 certrecord = new CertificateEntry3();
                    certrecord.certificateRecord = entry.Structure;
                    certrecord.subjectName = CertificateStoreBase.GetSubjectKey(entry.Structure);
                    this.entries.Add(certrecord);
                }

                if (this.collection.GetActiveKey() != null) {
                    this.keyHandle = CertificateIssuer.CreateKeyObject(this.collection.GetActiveKey(), this.password);
                    this.attributes = this.collection.GetActiveKey().metadata;
                    // When the active key lacks its required values but the collection does have a
                    // key, the public key PEM body is kept. If that body is empty, the exported
                    // SubjectPublicKeyInfo PEM is used with its header and footer lines removed.
                    // These removals only match lines that end in CRLF.
                    if (!this.collection.GetActiveKey().HasRequiredValues() && this.collection.HasKey()) {
                        this.publicKeyData = this.collection.GetActiveKey().GetPublicKeyPemBody();

                        if (this.publicKeyData.Length == 0) {
                            string encoded = CertificateIssuer.ExportSubjectPublicKey(this.collection.GetActiveKey());
                            encoded = encoded.Replace("-----BEGIN PUBLIC KEY-----\r\n", "").Replace("-----END PUBLIC KEY-----\r\n", "");
                            this.publicKeyData = StringUtil.Utf8Bytes(encoded);
                        }
                    }
                }
            }
            catch (CodecException ex) {
                // errorReason is only set when there was no active key. A reason matching the
                // bad-password text becomes code 280, and one matching the FIPS text becomes 9999.
                // Other CodecExceptions with code 9999 pass through, and the rest become 271.
                // Exceptions that are not CodecException are not caught here.
                if (errorReason.Contains(CertificateIssuer.BadPasswordMessage))
                    throw new CodecException(280, CertificateIssuer.BadPasswordMessage);

                else if (errorReason.Contains(CertificateIssuer.EncryptedKeyFipsMessage))
                    throw new CodecException(9999, CertificateIssuer.EncryptedKeyFipsMessage);

                else {
                    if (ex.GetCode() == 9999) {
                        throw ex;
                    } else {
                        string message = "The certificate store could not be opened.";
                        throw new CodecException(271, message);
                    }
                }
            }

            // A key with no certificate still gets a selectable entry: a generated certificate is
            // wrapped as the only record and marked selected.
            if (this.entries.Count == 0 && this.keyHandle != null && this.keyHandle.GetPublicKey() != null) {
                CertificateEntry3 certrecord = new CertificateEntry3();
                certrecord.certificateRecord = CreatePlaceholderCertificate(this.keyHandle);

                certrecord.subjectName = GetSubjectKey(certrecord.certificateRecord);
                certrecord.isSelected = true;
                this.entries.Add(certrecord);
            }
        }

        private static ExtendedCertificateOrCertificate CreatePlaceholderCertificate(KeyDataBase key) {
            ExtendedCertificateOrCertificate result = new ExtendedCertificateOrCertificate();
            KeyStore store = new KeyStore();
            CertificateIssuer.ApplyKeyData(store, key);

            try {
                // The subject carries a fresh GUID, so every placeholder gets a distinct subject
                // key. A CryptographicException during issuing is rethrown wrapped in a
                // CodecException.
                result.Certificate = CertificateIssuer.IssueCertificate(store, "CN=pem_key_" + StringUtil.NewGuid(), 1, 0, 365, null, null, "SHA1");
            }
            catch (System.Security.Cryptography.CryptographicException ex) {
                throw new CodecException(ex);
            }

            return result;
        }

        public System.Collections.Hashtable CreateAttributeTable() {
            return this.attributes;
        }

        /// <summary>
        /// Finds the specified certificate by its thumbprint.
        /// </summary>
        /// <param name="thumbprint">The MD5, SHA1 or SHA256 thumbprint of the certificate.</param>
        public virtual Pkcs12Context FindCertificateByThumbprint(string thumbprint) {
            // Empty issuer and serial, so only the thumbprint branch of SelectEntry can apply.
            return SelectEntry("", "", "", null, thumbprint);
        }

        /// <summary>
        /// Finds the specified certificate by its issuer and serial number.
        /// </summary>
        /// <param name="issuer">The issuer.</param>
        /// <param name="serial">The serial number.</param>
        public virtual Pkcs12Context FindCertificateByIssuerAndSerial(string issuer, string serial) {
            return SelectEntry(issuer, serial, "", null, null);
        }

        /// <summary>
        /// Finds the specified certificate by its subject field or its encoded data.
        /// </summary>
        /// <param name="subject">The subject string.</param>
        /// <param name="certificateData">The encoded certificate.</param>
        public virtual Pkcs12Context FindCertificateBySubject(string subject, byte[] certificateData) {
            return SelectEntry("", "", subject, certificateData, null);
        }

        /// <summary>
        /// Selects the specified certificate.
        /// </summary>
        protected internal virtual Pkcs12Context SelectEntry(string issuer, string serial,
                string subject, byte[] certificateData, string thumbprint) {
            CertificateEntry3 match = null;

            // The thumbprint is lowered here and compared case-sensitively with the entry getters,
            // so a match needs those getters to return lowercase text.
            if (thumbprint != null) thumbprint = thumbprint.ToLower(CultureInfo.InvariantCulture);

            for (int i = 0; i < this.entries.Count; i++) {
                CertificateEntry3 entry = (CertificateEntry3)this.entries[i];

                // The length of the hex text picks the hash: 32 characters is 16 bytes (MD5), 40
                // is 20 bytes (SHA-1), and 64 is 32 bytes (SHA-256). Any other length throws 272
                // on the first entry. An empty thumbprint falls through to the later branches.
                if (thumbprint != null && thumbprint.Length > 0) {
                    string thumbprintLower = "";
                    if (thumbprint.Length == 32) { // md5
                        thumbprintLower = entry.GetMd5Thumbprint();
                    } else if (thumbprint.Length == 40) { // sha1
                        thumbprintLower = entry.GetSha1Thumbprint();
                    } else if (thumbprint.Length == 64) { // sha256
                        thumbprintLower = entry.GetSha256Thumbprint();
                    } else {
                        throw new CodecException(272, "Unsupported thumbprint hash algorithm.");
                    }

                    if (thumbprintLower.Equals(thumbprint)) {
                        match = entry;
                        break;
                    }
                }
                else if (issuer.Length > 0 && serial.Length > 0) {
                    string issuerResult = GetIssuerKey(entry.certificateRecord);
                    string serialResult = this.GetSerialHex(entry.certificateRecord);
                    if (issuerResult.Equals(issuer) && serialResult.ToUpper(CultureInfo.InvariantCulture).Equals(serial.ToUpper(CultureInfo.InvariantCulture))) {
                        match = entry;
                    }
                }
                else {
                    string fn = CertificateStoreBase.GetSubjectKey(entry.certificateRecord);

                    // Priority in the subject branch: "*" or a selected entry wins at once, then
                    // an exact or DN-normalized match ignoring case. After that comes the first
                    // entry whose subject contains the search text, and finally equal certificate
                    // bytes, which override any match so far. An empty subject is contained in
                    // every subject key, so the first entry becomes the fallback.
                    if (subject.Equals("*") || entry.isSelected) {
                        match = entry;
                        break;
                    }
                    else if (StringUtil.EqualsNoCase(fn, subject) ||
                        StringUtil.EqualsNoCase(CertificateIssuer.NormalizeDistinguishedName(fn), CertificateIssuer.NormalizeDistinguishedName(subject))) {
                        match = entry;
                        break;
                    }
                    else if (match == null && (fn.ToLower(CultureInfo.InvariantCulture).IndexOf(
                        subject.ToLower(CultureInfo.InvariantCulture), StringComparison.Ordinal) > -1 ||
                        CertificateIssuer.NormalizeDistinguishedName(fn).ToLower(CultureInfo.InvariantCulture).IndexOf(
                        CertificateIssuer.NormalizeDistinguishedName(subject.ToLower(CultureInfo.InvariantCulture)), StringComparison.Ordinal) > -1)) {
                        match = entry;
                    }

                    if (StringUtil.SameBytes(CertificateIssuer.UnwrapPemBlock(certificateData), this.GetEncodedData(entry.certificateRecord))) {
                        match = entry;
                    }
                }
            }

            Pkcs12Context result = new Pkcs12Context();

            // A stored public key takes precedence over any certificate match. The result then
            // describes only the key: its type code maps to an algorithm label, its three hashes
            // are taken over the unsigned form of the key bytes, and its size comes from the key
            // handle.
            if (this.publicKeyData != null && this.publicKeyData.Length != 0) {
                result.SetEncodedBytes(this.publicKeyData);
                if (this.keyHandle.GetKeyType() == 1) {
                    result.SetSecretBagType("RSA_RSA");
                } else if (this.keyHandle.GetKeyType() == 2) {
                    result.SetSecretBagType("X957_DSA");
                } else if (this.keyHandle.GetKeyType() == 3) {
                    result.SetSecretBagType("IdEcPublicKey");
                } else if (this.keyHandle.GetKeyType() == 4) {
                    result.SetSecretBagType("EdDSA");
                }
                
                byte[] mdata = CertificateIssuer.EnsureUnsignedBytes(this.publicKeyData);
                result.SetIterationText(CertificateIssuer.DecryptToText("MD5", mdata));
                result.SetSalt(CertificateIssuer.DecryptToText("SHA1", mdata));
                result.SetAttributeValue(CertificateIssuer.DecryptToText("SHA256", mdata));
                if (this.keyHandle != null) {
                    result.SetVersion(this.keyHandle.GetKeySize());
                }
                if (NetHelpers.SyncContains(this.attributes, "JWK-NotBefore")) result.SetAlgorithmName((string)NetHelpers.SyncGet(this.attributes, "JWK-NotBefore"));
                if (NetHelpers.SyncContains(this.attributes, "JWK-NotAfter")) result.SetFriendlyName((string)NetHelpers.SyncGet(this.attributes, "JWK-NotAfter"));
            }
            else if (match != null) {
                // Picking a certificate also switches the active key to the collection's key for
                // that subject, which changes what later key exports return.
                this.currentSubject = CertificateStoreBase.GetSubjectKey(match.certificateRecord);
                if (this.collection != null) {
                    this.collection.SelectBySubject(this.currentSubject);
                    this.keyHandle = CertificateIssuer.CreateKeyObject(this.collection.GetActiveKey(), this.password);
                    this.attributes = this.collection.GetActiveKey().metadata;
                }

                byte[] data = this.GetEncodedData(match.certificateRecord);

                result.SetEncodedBytes(data);
                result.SetAlgorithmName(this.GetNotBefore(match.certificateRecord));
                result.SetFriendlyName(this.GetNotAfter(match.certificateRecord));
                result.SetInnerNode(this.GetExtensions(match.certificateRecord));
                result.SetLocalKeyId(this.GetIssuerKey(match.certificateRecord));
                result.SetDisplayName(this.GetIssuerName(match.certificateRecord));
                result.SetCertificateType(match.subjectName);
                result.SetSecretBagType(this.GetSignatureAlgorithm(match.certificateRecord));
                result.SetVersion(this.GetVersion(match.certificateRecord));
                result.SetKeyLabel(this.GetSerialHex(match.certificateRecord));
                result.SetPbeParams(this.GetPublicKeyAlgorithm(match.certificateRecord));
                result.SetMacAlgorithm(this.currentSubject);
                result.SetAlias(CertificateStoreBase.GetSubjectName(match.certificateRecord));
                result.SetIterationText(CertificateIssuer.DecryptToText("MD5", data));
                result.SetSalt(CertificateIssuer.DecryptToText("SHA1", data));
                result.SetAttributeValue(CertificateIssuer.DecryptToText("SHA256", data));
                result.SetPassword(this.GetVersionLabel(match.certificateRecord));
                result.SetEncryptionScheme(match.issuerName);
                // The selected flag is passed on, so a caller can tell when the result is the
                // generated placeholder.
                result.SetIsDirty(match.isSelected);
            }
            else {
                throw new CodecException(272, "Cannot find specified certificate.");
            }

            // Only a successful lookup updates lastResult; on a miss, the throw above leaves the
            // previous value in place.
            this.lastResult = result.GetEncodedBytes();

            return result;
        }

        public virtual void RemoveCertificate(string thumbprint) {
            throw new CodecException(702, "Not implemented.");
        }

        protected internal byte[] GetEncodedData(ExtendedCertificateOrCertificate certificate) {
            return StringUtil.Duplicate(certificate.GetEncodedBytes2());
        }

        protected internal string GetNotBefore(ExtendedCertificateOrCertificate certificate) {
            // Not-before and not-after are read as ASN.1 time values with their tag numbers, and
            // both are formatted with the same pattern.
            DateTime time = CertificateIssuer.ParseAsn1Time(certificate.Certificate.SignedData.Certificates.First.tagNumber, certificate.Certificate.SignedData.Certificates.First.Text);
            return FlexibleDateTime.FormatWithOffset(time, "dd-MMM-yyyy HH:mm:ss");
        }

        protected internal string GetNotAfter(ExtendedCertificateOrCertificate certificate) {
            DateTime time = CertificateIssuer.ParseAsn1Time(certificate.Certificate.SignedData.Certificates.Second.tagNumber, certificate.Certificate.SignedData.Certificates.Second.Text);
            return FlexibleDateTime.FormatWithOffset(time, "dd-MMM-yyyy HH:mm:ss");
        }

        protected internal ObjectList2 GetExtensions(ExtendedCertificateOrCertificate certificate) {
            // Extensions are decoded only when the tagged field is constructed; otherwise an empty
            // list comes back, never null.
            if (certificate.Certificate.SignedData.SignersTagged.constructed) {
                Extensions extensions = new Extensions();
                extensions.Decode(certificate.Certificate.SignedData.SignersTagged.content);
                return CertificateIssuer.ToExtensionList(extensions);
            }
            else {
                return new ObjectList2();
            }
        }

        /// <summary>
        /// The issuer key and the subject key are the comparable strings used for chain links. The
        /// Name variants wrap the same bytes differently for display.
        /// </summary>
        protected internal string GetIssuerKey(ExtendedCertificateOrCertificate certificate) {
            return CertificateIssuer.EncodeBase64(certificate.Certificate.SignedData.CertificateSet.innerSequence);
        }

        protected internal string GetIssuerName(ExtendedCertificateOrCertificate certificate) {
            return CertificateIssuer.EncodeBase64Wrapped(certificate.Certificate.SignedData.CertificateSet.innerSequence, true);
        }

        protected internal static string GetSerialNumber(ExtendedCertificateOrCertificate certificate) {
            return CertificateIssuer.PublicKeyToPem(certificate.Certificate.SignedData.SignerSet);
        }

        protected internal string GetSignatureAlgorithm(ExtendedCertificateOrCertificate certificate) {
            return CertificateIssuer.GetKeyAlgorithmName(certificate.Certificate.SignedData.SignerSet);
        }

        protected internal int GetVersion(ExtendedCertificateOrCertificate certificate) {
            return CertificateIssuer.GetPublicKeySize(certificate.Certificate.SignedData.SignerSet);
        }

        protected internal string GetSerialHex(ExtendedCertificateOrCertificate certificate) {
            byte[] data = certificate.Certificate.SignedData.DigestAlgorithms.content;
            // Turning the bytes into a number drops leading zero bytes, so the loop pads back to
            // two hex digits per byte. For example, bytes 00 0A give "A", which is padded to
            // "000A".
            string result = new BigNumber4(1, data).ToRadixString(16).ToUpper(CultureInfo.InvariantCulture);

            for (int i = result.Length; i < data.Length * 2; i++) {
                result = "0" + result;
            }

            return result;
        }

        protected internal string GetPublicKeyAlgorithm(ExtendedCertificateOrCertificate certificate) {
            string oid = certificate.Certificate.Encap.algorithmIdentifier.oid;

            return CertificateIssuer.SignatureNameFromOid(oid);
        }

        protected internal static string GetSubjectKey(ExtendedCertificateOrCertificate certificate) {
            return CertificateIssuer.EncodeBase64(certificate.Certificate.SignedData.CrlSet.innerSequence);
        }

        protected internal static string GetSubjectName(ExtendedCertificateOrCertificate certificate) {
            return CertificateIssuer.EncodeBase64Wrapped(certificate.Certificate.SignedData.CrlSet.innerSequence, true);
        }

        protected internal string GetVersionLabel(ExtendedCertificateOrCertificate certificate) {
            // Maps the stored version number to its X.509 label (0 becomes V1, 2 becomes V3). Any
            // other value gives an empty string.
            switch (((VersionInteger2)certificate.Certificate.SignedData.ExplicitVersion.Inner).value) {
                case 0:
                    return "V1";
                case 1:
                    return "V2";
                case 2:
                    return "V3";
                default:
                    return "";
            }
        }

        public virtual PrivateKeyObject ExportPrivateKeyObject(string subject) {
            if (this.keyHandle != null) return this.keyHandle.GetPublicKey();
            else return null;
        }

        /// <summary>
        /// Gets the public key info from the specified certificate.
        /// </summary>
        public virtual IEncodable GetPublicKeyObject(string subject, byte[] certificateData) {
            // When a key handle exists it answers at once, and the certificate search below is
            // skipped.
            if (this.keyHandle != null) return this.keyHandle.GetPrivateKey();

            CertificateEntry3 match = null;

            for (int i = 0; i < this.entries.Count; i++) {
                CertificateEntry3 entry = (CertificateEntry3)this.entries[i];

                // With "*", every entry overwrites the match, so the last entry is used. Exact
                // subject-key equality is case-sensitive here, unlike SelectEntry. A substring hit
                // counts only while nothing has matched yet, and equal certificate bytes override
                // all of these.
                if (subject.Equals("*")) {
                    match = entry;
                }
                else if (GetSubjectKey(entry.certificateRecord).Equals(subject)) {
                    match = entry;
                }
                else if (match == null && GetSubjectKey(entry.certificateRecord).IndexOf(subject, StringComparison.Ordinal) > -1) {
                    match = entry;
                }

                if (StringUtil.SameBytes(CertificateIssuer.UnwrapPemBlock(certificateData), this.GetEncodedData(entry.certificateRecord))) {
                    match = entry;
                }
            }

            return this.ToCertificateObject(match != null ? match.certificateRecord : null);
        }

        protected internal IEncodable ToCertificateObject(ExtendedCertificateOrCertificate certificate) {
            if (certificate == null) {
                return null;
            }

            return CertificateIssuer.ParsePublicKey(certificate.Certificate.SignedData.SignerSet);
        }

        public virtual string ExportPublicKey(string subject, byte[] certificateData) {
            CertificateEntry3 match = null;

            for (int i = 0; i < this.entries.Count; i++) {
                CertificateEntry3 entry = (CertificateEntry3)this.entries[i];

                if (subject.Equals("*")) {
                    match = entry;
                }
                else if (GetSubjectKey(entry.certificateRecord).Equals(subject)) {
                    match = entry;
                }
                else if (match == null && GetSubjectKey(entry.certificateRecord).IndexOf(subject, StringComparison.Ordinal) > -1) {
                    match = entry;
                }

                if (StringUtil.SameBytes(CertificateIssuer.UnwrapPemBlock(certificateData), this.GetEncodedData(entry.certificateRecord))) {
                    match = entry;
                }
            }

            // Without a matched certificate the key handle is used. If neither exists, an empty
            // byte array is still wrapped as a PUBLIC KEY PEM block.
            byte[] encoded = CryptoProviderBase.emptyBytes;
            IEncodable key = null;

            if (match != null && match.certificateRecord != null) {
                key = ToCertificateObject(match.certificateRecord);
            }
            else if (this.keyHandle != null) {
                key = this.keyHandle.GetPrivateKey();
            }

            if (key != null) {
                encoded = key.GetEncoded();
            }

            return StringUtil.FromUtf8(StringUtil.ToPem(encoded, "PUBLIC KEY"));
        }

        /// <summary>
        /// Exports the private key in PEM format.
        /// </summary>
        public virtual string ExportPrivateKey(string subject) {
            // This check is outside the try, so the 288 error reaches the caller. Failures inside
            // the try are swallowed and turn into null.
            if (this.storeType == 20 || this.storeType == 23) {
                throw new CodecException(288, "PKCS#11 private key cannot be exported");
            }

            try {
                if (this.keyHandle != null) {
                    PrivateKeyObject key = this.keyHandle.GetPublicKey();
                    byte[] encoded = CryptoProviderBase.emptyBytes;

                    if (key != null) {
                        encoded = key.GetEncoded();
                    }

                    return StringUtil.FromUtf8(StringUtil.ToPem(encoded, "PRIVATE KEY"));
                }

                return null;
            }
            catch (System.Exception) {
                return null;
            }
        }

        public virtual bool HasPrivateKey(string subject) {
            try {
                // The stored handle must be present and boxed as a ulong. Otherwise the cast
                // throws, and the catch reports false.
                if (this.storeType == 20 || this.storeType == 23) {
                    return ((ulong)NetHelpers.SyncGet(this.attributes, "PKCS11_PRIVATE_KEY_HANDLE") != 0);
                }
                if (this.keyHandle == null) return false;
                else return this.keyHandle.GetPublicKey() != null;
            }
            catch (System.Exception) {
                return false;
            }
        }

        public virtual string GetKeyContainerName(string subject) {
            return "";
        }

        /// <summary>
        /// -1: Unknown, 0: None, 1: RSA, 2: DSA, 3: ECDSA, 4: EdDSA
        /// </summary>
        public virtual int GetKeyNumber() {
            // A store holding only certificates reports -1; a completely empty store reports 0.
            if (this.keyHandle == null) {
                if (this.entries.Count > 0) {
                    return -1;
                } else {
                    return 0;
                }
            } else return this.keyHandle.GetKeyType();
        }

        /// <summary>
        /// Gets the certificate chain in PEM format.
        /// </summary>
        public virtual Certificate2[] GetCertificateChain(string subject) {
            ObjectList2 chain = new ObjectList2();

            ExtendedCertificateOrCertificate first = null;

            // The last entry whose subject key equals the argument is used. With no such entry,
            // the first entry starts the chain, and an empty store yields an empty array.
            for (int i = 0; i < this.entries.Count; i++) {
                CertificateEntry3 entry = (CertificateEntry3)this.entries[i];
                if (entry.subjectName.Equals(subject)) {
                    first = entry.certificateRecord;
                }
            }

            if (first == null && this.entries.Count > 0)
                first = ((CertificateEntry3)this.entries[0]).certificateRecord;

            if (first != null) {
                chain.Add(new Certificate2(StringUtil.ToPem(this.GetEncodedData(first), "CERTIFICATE")));

                this.AppendIssuers(first, chain);
            }

            return (Certificate2[])chain.ToArray(typeof(Certificate2));
        }

        private void AppendIssuers(ExtendedCertificateOrCertificate certificate, ObjectList2 chain) {
            string subjectKey = GetSubjectKey(certificate);
            string issuerKey = GetIssuerKey(certificate);

            // A self-issued certificate ends the chain.
            if (subjectKey.Equals(issuerKey)) {
                return;
            }

            for (int i = 0; i < this.entries.Count; i++) {
                CertificateEntry3 entry = (CertificateEntry3)this.entries[i];

                string subject = CertificateStoreBase.GetSubjectKey(entry.certificateRecord);

                if (issuerKey.Equals(subject)) {
                    Certificate2 issuerCertificate = new Certificate2(StringUtil.ToPem(this.GetEncodedData(entry.certificateRecord), "CERTIFICATE"));
                    try {
                        if (CertificateIssuer.VerifyIssuerSignature(certificate.Certificate, issuerCertificate)) {
                            chain.Add(issuerCertificate);

                            this.AppendIssuers(entry.certificateRecord, chain);

                            return;
                        }
                    }
                    catch (System.Security.Cryptography.CryptographicException) {

                    }
                }
            }
        }

        /// <summary>
        /// Passes all certificates in PEM format to the collector.
        /// </summary>
        public virtual void EnumerateCertificates(CertificateCollector collector) {
            for (int i = 0; i < this.entries.Count; i++) {
                ExtendedCertificateOrCertificate cert = ((CertificateEntry3)this.entries[i]).certificateRecord;
                collector.AddEntry(StringUtil.ToPem(this.GetEncodedData(cert), "CERTIFICATE"), GetSubjectKey(cert), GetIssuerKey(cert), this.GetSerialHex(cert), false);
            }
        }

        public virtual void AddCreatedCertificate(string subject, int serialNumber, int validFrom, int validTo, Certificate2 issuer, Pkcs12Context context,
                ObjectList2 extensions, string signatureAlgorithm, int keyUsage, string keyUsageNames, string enhancedKeyUsage, string friendlyName, string keyPassword) {
            // The remaining creation, export and handle members always throw code 702 in this
            // class.
            throw new CodecException(702, "Functionality not available");
        }

        public virtual byte[] ExportPfx(string pfxPassword) {
            throw new CodecException(702, "Functionality not available");
        }

        public virtual void AddCertificateWithKeyContainer(byte[] certificateData, string containerName, string providerName, int keyNumber) {
            throw new CodecException(702, "Functionality not available");
        }

        public virtual void AddCreatedCertificateNoKeyUsage(string subject, int serialNumber, int validFrom, int validTo, Certificate2 issuer, Pkcs12Context context,
                ObjectList2 extensions, string signatureAlgorithm, int keyUsage, string keyUsageNames, string enhancedKeyUsage, string friendlyName) {
            throw new CodecException(702, "Functionality not available");
        }

        public virtual string SignCertificateRequest(byte[] request, int serialNumber, int validFrom, int validTo, string signatureAlgorithm) {
            throw new CodecException(702, "Functionality not available");
        }

        public virtual nint GetNativeHandle() {
            throw new CodecException(702, "Functionality not available");
        }

        public virtual void SetNativeHandle(nint handle) {
            throw new CodecException(702, "Functionality not available");
        }
    }
#pragma warning restore CS1591
}
