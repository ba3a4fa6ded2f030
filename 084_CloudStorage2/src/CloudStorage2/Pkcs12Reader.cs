/*
 * Loads a PKCS#12 file with a password, collecting certificates and decrypted private keys into
 * parallel lists. LoadPfx walks the content items and decrypts the encrypted ones with
 * DecryptWithFallback. ParseSafeContents adds each certificate bag with its local key id and
 * friendly name, and each shrouded key bag as PEM with its own id and name. Certificates and keys
 * are joined by equal local key id strings, looked up by GetKeyByFriendlyName. The first
 * certificate becomes the default, and the first certificate whose id matches a key sets
 * privateKey.
 */
namespace CloudStorage2 {
/// <summary>
/// Summary description for Pkcs12Reader.
/// </summary>
internal sealed class Pkcs12Reader {
    public void LoadPfx(byte[] data, string passwordText) {
        // Null or empty input returns with nothing loaded. Non-binary input is first converted by
        // DecodeFormat.
        if (data == null || data.Length == 0) return;
        // Check the encoding
        if (!ByteArrayHelper.IsBinary(data)) {
            data = ByteArrayHelper.DecodeFormat(1, data);
        }
        password = passwordText;
        EncryptedData pfx = new EncryptedData();
        pfx.ReadAll(data);
        SafeContentsReader reader = new SafeContentsReader();
        // Content items are read only when the outer content is an IndefiniteOctetString.
        // Otherwise the item list stays empty, and the load fails below because no certificate was
        // found.
        if (pfx.ContentData.contentWrapper.wrappedValue is IndefiniteOctetString) {
            AsnReader asnReader = new AsnReader(((IndefiniteOctetString)pfx.ContentData.contentWrapper.wrappedValue).Content);
            reader.Decode(asnReader);
        }
        // gather info
        for (int i = 0; i < reader.Items.Count; i++) {
            ContentItem item = (ContentItem) reader.Items[i];
            if (item.Data != null) {
                ParseSafeContents(item.Data);
            } else if (item.EncryptedContent != null) {
                EncryptedData2 encrypted = item.EncryptedContent;
                byte[] decrypted = DecryptWithFallback(encrypted.EncryptedContentInfo.EncryptedContent.GetBytes(), encrypted.EncryptedContentInfo.ContentEncryptionAlgorithm);
                ParseSafeContents(decrypted);
            }
        }
        rawData = data;
        certificate = certificates.Count == 0 ? null : new CertificateWrapper((CertificateChoice2)certificates[0]);
        // With no certificate the load throws, so a file holding only keys is rejected.
        if (certificate == null) throw new CryptoException("error");
        // Stops at the first certificate whose local key id finds a non-empty key, so later pairs
        // are not loaded. privateKey stays null when nothing matches.
        for (int i = 0; i < certLocalKeyIds.Count; i++) {
            if (!ByteArrayHelper.IsEmptyText(GetKeyByFriendlyName((string) certLocalKeyIds[i]))) {
                privateKey = new KeyContainer();
                KeyCertificateCodec.LoadKeyFromPem(privateKey, GetKeyByFriendlyName((string) certLocalKeyIds[i]));
                return;
            }
        }
    }
    public void EnsureKeyLoaded() {
        // Fills privateKey from the first stored key, but only when LoadPfx paired none.
        if (privateKey == null && keyPrivateKeys.Count > 0) {
            privateKey = new KeyContainer();
            KeyCertificateCodec.LoadKeyFromPem(privateKey, (string) keyPrivateKeys[0]);
        }
    }
    public KeyContainer GetPrivateKey() {
        // Falls back to the default certificate's public key when no private key is loaded.
        if (privateKey != null) return privateKey;
        else if (certificate != null) return certificate.key;
        else return null;
    }
    private void ParseSafeContents(byte[] data) {
        // Only certificate bags with this one certificate-type OID are kept; other certificate
        // types and other bag kinds are skipped. Each kept certificate adds one value to each of
        // the three certificate lists. Each key bag adds one value to each of the three key lists.
        // Indexes therefore stay aligned even when an attribute is missing and "" is stored.
        SafeContentsSequence contents = new SafeContentsSequence();
        contents.ReadAll(data);
        for (int i = 0; i < contents.GetChildCount(); i++) {
            SafeBagEntry bag = (SafeBagEntry) contents.GetChild(i);
            if (bag.Content2.wrappedValue is CertBagContent) {
                CertBagContent certBag = (CertBagContent) bag.Content2.wrappedValue;
                if (certBag.CertTypeId.OidText.Equals("1.2.840.113549.1.9.22.1")) {
                    CertificateChoice2 cert = new CertificateChoice2();
                    cert.ReadAll(((X509CertificateOid) certBag.CertValue.wrappedValue).Content);
                    certLocalKeyIds.Add(GetAttributeValue(bag.Attributes.children, "1.2.840.113549.1.9.21"));
                    certFriendlyNames.Add(GetAttributeValue(bag.Attributes.children, "1.2.840.113549.1.9.20"));
                    certificates.Add(cert);
                }
            } else if (bag.Content2.wrappedValue is ShroudedKeyBagContent) {
                keyLocalKeyIds.Add(GetAttributeValue(bag.Attributes.children, "1.2.840.113549.1.9.21"));
                keyFriendlyNames.Add(GetAttributeValue(bag.Attributes.children, "1.2.840.113549.1.9.20"));
                keyPrivateKeys.Add(ByteArrayHelper.Latin1Text(ByteArrayHelper.DerToPem(DecodeShroudedKey(bag.Content2.wrappedValue.GetEncoded()), "PRIVATE KEY")));
            }
        }
    }
    /// <summary>
    /// Returns the first matching attribute's value as text, or "" when the attribute is absent or
    /// has another tag. A local key id in an OCTET STRING (tag 4) is read as a big-endian integer
    /// and written in decimal, so bytes 01 02 give "258". A friendly name in a BMPString (tag 30)
    /// is decoded as UTF-16BE, and its trailing NUL chars are removed one at a time.
    /// </summary>
    private string GetAttributeValue(ObjectList attributes, string oid) {
        for (int i = 0; i < attributes.Count; i++) {
            AttributeItem attribute = (AttributeItem) attributes[i];
            if (attribute.versionField.Oid.Equals(oid)) {
                Asn1Node value = attribute.attributeSet.GetChild(0);
                byte[] content = value.Content;
                if (oid.Equals("1.2.840.113549.1.9.21") && value.Tag == 4) {
                    return ByteArrayHelper.ReadBigEndianInt(content, 0, content.Length).ToString() ?? "";
                }
                if (oid.Equals("1.2.840.113549.1.9.20") && value.Tag == 30) {
                    string name = ByteArrayHelper.DecodeText(content, "UTF-16BE");
                    for (; name.Length > 0 && name[name.Length - 1] == 0; name = ByteArrayHelper.SubstringBetween(name, 0, name.Length - 1)) {
                    }
                    return name;
                }
            }
        }
        return "";
    }
    private byte[] DecryptWithFallback(byte[] data, AlgorithmIdentifier4 algorithm) {
        // An empty password and "\0" are treated as alternatives. With a non-empty password any
        // failure is rethrown. With an empty one, a failure or a result that is not valid ASN.1
        // leads to a retry with the other form, and only a valid retry replaces the result. The
        // finally block restores the stored password even if the retry throws.
        byte[] result = null;
        try {
            result = this.DecryptContent(data, algorithm);
        } catch (System.Exception ex) {
            if (!password.Equals("") && !password.Equals("\0")) throw ex;
        }
        if ((password.Equals("") || password.Equals("\0")) && (result == null || !Asn1Builder.IsValid(result))) {
            string savedPassword = password;
            try {
                password = password.Equals("") ? "\0" : "";
                byte[] retry = this.DecryptContent(data, algorithm);
                if (Asn1Builder.IsValid(retry)) result = retry;
            } catch (System.Exception) {
            } finally { password = savedPassword; }
        }
        return result;
    }
    private byte[] DecryptContent(byte[] data, AlgorithmIdentifier4 algorithm) {
        // Handles PBES2 and the PKCS#12 password-based schemes. PBES2 accepts one PRF OID, passed
        // on as hmacsha256, and three ciphers; anything else throws 271. PBES2 decryption itself
        // is done by KeyCertificateCodec.DecryptKeyBlobWithOptions.
        string oid = algorithm.algorithmOid;
        int keyBits;
        PbeParameter pbeParameter;
        Pkcs12KeyDerivation generator;
        if (oid.Equals("1.2.840.113549.1.5.13")) {
            Pbes2Parameters pbes2 = (Pbes2Parameters) algorithm.parameterObject;
            byte[] salt = pbes2.Pbkdf2Parameters.Salt;
            int iterations = pbes2.Pbkdf2Parameters.IterationCount;
            string hashAlgorithm = pbes2.Pbkdf2Parameters.Prf.algorithmOid;
            string cipherAlgorithm = pbes2.EncryptionAlgorithm.algorithmOid;
            // The cipher parameters are read as one element whose content is used as the IV.
            Asn1Builder ivReader = new Asn1Builder(pbes2.EncryptionAlgorithm.parameters);
            byte[] iv = ivReader.ContentBytes();
            if (hashAlgorithm.Equals("1.2.840.113549.2.9")) {
                hashAlgorithm = "hmacsha256";
            } else {
                throw new CryptoException(271, "Cannot open certificate store: The specified hash algorithm is not supported for PBES2, oid=" + hashAlgorithm);
            }
            if (cipherAlgorithm.Equals("2.16.840.1.101.3.4.1.42")) {
                cipherAlgorithm = "AES-256-CBC";
            } else if (cipherAlgorithm.Equals("2.16.840.1.101.3.4.1.2")) {
                cipherAlgorithm = "AES-128-CBC";
            } else if (cipherAlgorithm.Equals("1.2.840.113549.3.7")) {
                cipherAlgorithm = "DES-EDE3-CBC";
            } else {
                throw new CryptoException(271, "Cannot open certificate store: The specified encryption algorithm is not supported for PBES2, oid=" + cipherAlgorithm);
            }
            return KeyCertificateCodec.DecryptKeyBlobWithOptions(data, password, cipherAlgorithm, salt, false, hashAlgorithm, iterations, iv);
        } else {
            // In FIPS mode the older schemes are refused with code 9999, which the catch below
            // passes through unchanged.
            if (CryptoBase.UseFipsCompliantApi) {
                throw new CryptoException(9999, "PBES1 algorithm " + oid + " is not supported in FIPS mode.");
            }
            // Key size comes from the OID. For example, the OID ending in 12.1.3 gives 192 bits,
            // so keyBits / 8 asks for 24 key bytes and the cipher chosen below is tripledes. An
            // unlisted OID keeps 0 and returns an empty array.
            keyBits = 0;
            if (oid.Equals("1.2.840.113549.1.12.1.1")) {
                keyBits = 128;
            } else if (oid.Equals("1.2.840.113549.1.12.1.2")) {
                keyBits = 40;
            } else if (oid.Equals("1.2.840.113549.1.12.1.3")) {
                keyBits = 192;
            } else if (oid.Equals("1.2.840.113549.1.12.1.4")) {
                keyBits = 128;
            } else if (oid.Equals("1.2.840.113549.1.12.1.5")) {
                keyBits = 128;
            } else if (oid.Equals("1.2.840.113549.1.12.1.6")) {
                keyBits = 40;
            }
            pbeParameter = (PbeParameter) algorithm.parameterObject;
            generator = new Pkcs12KeyDerivation();
            generator.H(pbeParameter.Salt);
            generator.n("SHA1");
            generator.y(password);
            try {
                byte[] key = generator.n(pbeParameter.IterationCount, keyBits / 8);
                byte[] iv = generator.y(pbeParameter.IterationCount, 8);
                CryptoEngine2 engine = new CryptoEngine2();
                string cipherName = "";
                if (oid.Equals("1.2.840.113549.1.12.1.1") || oid.Equals("1.2.840.113549.1.12.1.2")) {
                    cipherName = "rc4";
                } else if (oid.Equals("1.2.840.113549.1.12.1.3") || oid.Equals("1.2.840.113549.1.12.1.4")) {
                    cipherName = "tripledes";
                } else if (oid.Equals("1.2.840.113549.1.12.1.5") || oid.Equals("1.2.840.113549.1.12.1.6")) {
                    cipherName = "rc2";
                } else {
                    return CryptoBase.EmptyBytes;
                }
                engine.InitializeCipher(cipherName, key, iv, true, System.Security.Cryptography.CipherMode.CBC, System.Security.Cryptography.PaddingMode.PKCS7);
                return engine.DecryptBlock(data, 0, data.Length, true);
            } catch (System.Exception ex) {
                // Errors are mapped to codes. 9999 passes through unchanged. A
                // CryptographicException with the "Bad Data." message becomes 500. Everything else
                // is reported as a wrong password with code 271.
                if (ex is CryptoException && ((CryptoException)ex).Code() == 9999) throw (CryptoException)ex;
                if (ex is System.Security.Cryptography.CryptographicException && ex.Message.Equals("Bad Data.\r\n")) {
                    throw new CryptoException(500, "Private key could not be parsed.");
                }
                throw new CryptoException(ex, 271, "Cannot open certificate store: The specified password is not correct.");
            }
        }
    }
    public string GetKeyByFriendlyName(string localKeyId) {
        // Matches on keyLocalKeyIds, not friendly names. Returns the PEM key at the first index
        // whose id equals localKeyId, or "" when none does.
        for (int i = 0; i < keyLocalKeyIds.Count; i++) {
            string id = (string) keyLocalKeyIds[i];
            if (id.Equals(localKeyId)) return (string) keyPrivateKeys[i];
        }
        return "";
    }
    private byte[] DecodeShroudedKey(byte[] data) {
        // Decrypts a shrouded key bag and rebuilds it as a new CertificateRequest holding only the
        // version, the algorithm, the key and, for some algorithms, trailing bytes. If the
        // decrypted data cannot be parsed it throws 500. An unrecognized algorithm OID returns
        // null.
        byte[] decrypted = null;
        if (data != null) {
            ContentData content = new ContentData();
            content.Decode(new AsnReader(data));
            decrypted = DecryptWithFallback(content.Digest, content.Algorithm);
        }
        CertificateRequest keyInfo = new CertificateRequest();
        try {
            keyInfo.ReadAll(decrypted);
        } catch (System.Exception) {
            throw new CryptoException(500, "Private key could not be parsed.");
        }
        keyAlgorithm = keyInfo.SignatureAlgorithm.algorithmOid.Oid;
        // For this algorithm only the OID is copied into the new identifier, so any parameters are
        // dropped. The next two branches keep the whole identifier.
        if (keyAlgorithm.Equals("1.2.840.113549.1.1.1")) {
            byte[] rsaKey = ByteArrayHelper.CloneBytes(keyInfo.Signature.Content);
            keyInfo = new CertificateRequest();
            keyInfo.Version.Value = 0;
            keyInfo.SignatureAlgorithm.algorithmOid.Oid = keyAlgorithm;
            keyInfo.Signature.Content = rsaKey;
            return ByteArrayHelper.CloneBytes(keyInfo.GetEncoded());
        } else if (keyAlgorithm.Equals("1.2.840.10040.4.1")) {
            byte[] dsaKey = ByteArrayHelper.CloneBytes(keyInfo.Signature.Content);
            CertificateRequest dsaInfo = new CertificateRequest();
            dsaInfo.Version.Value = 0;
            dsaInfo.SignatureAlgorithm = keyInfo.SignatureAlgorithm;
            dsaInfo.Signature.Content = dsaKey;
            return ByteArrayHelper.CloneBytes(dsaInfo.GetEncoded());
        } else if (keyAlgorithm.Equals("1.2.840.10045.2.1")) {
            byte[] ecKey = ByteArrayHelper.CloneBytes(keyInfo.Signature.Content);
            CertificateRequest ecInfo = new CertificateRequest();
            ecInfo.Version.Value = 0;
            ecInfo.SignatureAlgorithm = keyInfo.SignatureAlgorithm;
            ecInfo.Signature.Content = ecKey;
            return ByteArrayHelper.CloneBytes(ecInfo.GetEncoded());
        } else if (keyAlgorithm.Equals("1.3.101.112") || keyAlgorithm.Equals("1.3.101.113")) {
            byte[] edKey = ByteArrayHelper.CloneBytes(keyInfo.Signature.Content);
            CertificateRequest edInfo = new CertificateRequest();
            edInfo.Version.Value = 1;
            edInfo.SignatureAlgorithm = keyInfo.SignatureAlgorithm;
            edInfo.Signature.Content = edKey;
            if (keyInfo.TrailingBytes == null || keyInfo.TrailingBytes.Length == 0) {
                EcCurveInfo curve = new EcCurveInfo();
                curve.SelectCurve(keyInfo.SignatureAlgorithm.algorithmOid.Oid);
                Asn1Builder keyReader = new Asn1Builder(edKey);
                curve.edPrivateValue = keyReader.ContentBytes();
                curve.ComputePublicPoint();
                Asn1Builder publicKeyBuilder = new Asn1Builder();
                publicKeyBuilder.PutPrimitive(curve.edPublicValue, 129);
                keyInfo.TrailingBytes = publicKeyBuilder.EncodedBytes();
            }
            edInfo.TrailingBytes = keyInfo.TrailingBytes;
            return ByteArrayHelper.CloneBytes(edInfo.GetEncoded());
        } else if (keyAlgorithm.Equals("1.3.101.110") || keyAlgorithm.Equals("1.3.101.111")) {
            byte[] xKey = ByteArrayHelper.CloneBytes(keyInfo.Signature.Content);
            CertificateRequest xInfo = new CertificateRequest();
            xInfo.Version.Value = 1;
            xInfo.SignatureAlgorithm = keyInfo.SignatureAlgorithm;
            xInfo.Signature.Content = xKey;
            if (keyInfo.TrailingBytes == null || keyInfo.TrailingBytes.Length == 0) {
                EcCurveInfo curve = new EcCurveInfo();
                curve.SelectCurve(keyInfo.SignatureAlgorithm.algorithmOid.Oid);
                Asn1Builder keyReader = new Asn1Builder(xKey);
                curve.edPrivateValue = keyReader.ContentBytes();
                curve.ComputePublicPoint();
                Asn1Builder publicKeyBuilder = new Asn1Builder();
                publicKeyBuilder.PutPrimitive(curve.edPublicValue, 129);
                keyInfo.TrailingBytes = publicKeyBuilder.EncodedBytes();
            }
            xInfo.TrailingBytes = keyInfo.TrailingBytes;
            return ByteArrayHelper.CloneBytes(xInfo.GetEncoded());
        } else {
            return null;
        }
    }
    /// <summary>
    /// certificates, certLocalKeyIds and certFriendlyNames share indexes, as do the three key lists
    /// below them.
    /// </summary>
    public ObjectList certificates = new ObjectList();
    public ObjectList certLocalKeyIds = new ObjectList();
    public ObjectList certFriendlyNames = new ObjectList();
    public ObjectList keyPrivateKeys = new ObjectList();
    public ObjectList keyLocalKeyIds = new ObjectList();
    public ObjectList keyFriendlyNames = new ObjectList();
    public byte[] rawData = CryptoBase.EmptyBytes;
    public CertificateWrapper certificate = null;
    public KeyContainer privateKey = null;
    /// <summary>
    /// Swapped only during a DecryptWithFallback retry, and restored afterwards.
    /// </summary>
    private string password = "";
    private string keyAlgorithm = "";
}//Pkcs12Reader
}//namespace CloudStorage2
