/*
 * Reads a BCFKS key store from its DER bytes using a password. The outer structure is checked
 * first. Its MAC is then verified over the encrypted part, that part is decrypted, and each inner
 * entry is parsed. Private-key entries add a PEM private key to privateKeyList and their
 * certificates to certificateList. The first certificate and the first key then become certificate
 * and key. Every key used here comes from DeriveKey, which mixes the stored password with a
 * purpose label, so LoadBcfks must set password before any MAC or decryption call.
 */
namespace CloudStorage2 {
/// <summary>
/// Summary description for BcfksReader.
/// </summary>
internal sealed class BcfksReader {
    public void LoadBcfks(byte[] data, string passwordText) {
        // Null or empty data returns without error and changes nothing, so certificate and key
        // stay null. The outer store must have at least two children: the encrypted data with its
        // protection identifier, and the integrity block.
        if (data == null || data.Length == 0) return;
        password = passwordText;
        Asn1Builder store = new Asn1Builder(data);
        store.Parse();
        if (store.NumberOfChildren() < 2) throw new CryptoException(447, "No more data.");
        store.Child(0).Parse();
        if (!(store.Child(0).NumberOfChildren() == 2)) throw new CryptoException(447, "No more data.");
        AlgorithmIdentifier protection = new AlgorithmIdentifier();
        protection.ReadAll(store.Child(0).Child(0).RawData());
        string protectionOid = protection.algorithmOid.Oid;
        // Only this one protection OID is accepted. Its parameters are kept in
        // protection.parameters and later drive DecryptData.
        if (!protectionOid.Equals("1.2.840.113549.1.5.13")) throw new CryptoException("BCFKS KeyStore cannot recognize protection algorithm.");
        store.Child(0).Child(1).Parse();
        byte[] encryptedContent = store.Child(0).Child(1).ContentBytes();
        store.Child(1).Parse();
        // The integrity block must hold exactly three children: the MAC algorithm, the
        // key-derivation algorithm for the MAC key, and the expected MAC value.
        if (!(store.Child(1).NumberOfChildren() == 3)) throw new CryptoException(447, "No more data.");
        AlgorithmIdentifier macAlgorithm = new AlgorithmIdentifier();
        macAlgorithm.ReadAll(store.Child(1).Child(0).RawData());
        string macOid = macAlgorithm.algorithmOid.Oid;
        // The first identifier is read only for its OID. The variable is then reused for the
        // second identifier, whose key-derivation parameters ComputeMac needs.
        macAlgorithm = new AlgorithmIdentifier();
        macAlgorithm.ReadAll(store.Child(1).Child(1).RawData());
        store.Child(1).Child(2).Parse();
        byte[] expectedMac = store.Child(1).Child(2).ContentBytes();
        // The MAC covers the whole encoding of the first child, protection identifier included,
        // and is checked before anything is decrypted. Because the MAC key is derived from the
        // password, a wrong password fails here with the MAC message rather than in decryption.
        byte[] actualMac = ComputeMac(store.Child(0).RawBytes, macOid, macAlgorithm);
        if (!ByteArrayHelper.BytesEqual(expectedMac, actualMac)) {
            throw new CryptoException("BCFKS KeyStore corrupted: MAC calculation failed.");
        }
        // The label keeps the store key distinct from the MAC key, even though both come from the
        // same password.
        byte[] content = DecryptData(encryptedContent, "STORE_ENCRYPTION", protection.parameters);
        if (content == null) {
            throw new CryptoException("Decrypted failed.");
        }
        // The decrypted content is parsed as a new structure. Child 0 is the version, children 2
        // and 3 are dates read as UTF-8 text, and child 4 is the sequence of entries, each parsed
        // and handed to ParseEntry in order.
        store = new Asn1Builder(content);
        store.Parse();
        int storeVersion = store.Child(0).IntegerValue();
        string creationDate = ByteArrayHelper.Utf8String(store.Child(2).ContentBytes());
        string lastModifiedDate = ByteArrayHelper.Utf8String(store.Child(3).ContentBytes());
        store.Child(4).Parse();
        for (int i = 0; i < store.Child(4).NumberOfChildren(); i++) {
            store.Child(4).Child(i).Parse();
            ParseEntry(store.Child(4).Child(i));
        }
        // storeData keeps the original input bytes, not the decrypted content.
        storeData = data;
        // The first certificate found becomes the default, and a store without certificates is
        // rejected. CertificateStore2.SelectBySubject can later replace certificate and reload key
        // by index.
        certificate = this.certificateList.Count == 0 ? null : new CertificateWrapper((CertificateChoice2)this.certificateList[0]);
        if (certificate == null) throw new CryptoException("error");
        this.key = new KeyContainer();
        KeyCertificateCodec.LoadKeyFromPem(this.key, (string) this.privateKeyList[0]);
    }
    private void ParseEntry(Asn1Builder entry) {
        // Entry children are the type, an identifier, two dates, the entry data and an optional
        // sixth comment. Types 1 and 3 hold a protected private key followed by its certificate
        // chain. Types 2 and 4 hold a protected secret key, and any other type throws.
        int entryType = entry.Child(0).IntegerValue();
        string identifier = ByteArrayHelper.Utf8Text(entry.Child(1).ContentBytes());
        string creationDate = ByteArrayHelper.Utf8String(entry.Child(2).ContentBytes());
        string lastModifiedDate = ByteArrayHelper.Utf8String(entry.Child(3).ContentBytes());
        byte[] entryData = entry.Child(4).ContentBytes();
        string comment = "";
        if (entry.NumberOfChildren() == 6) {
            comment = ByteArrayHelper.Utf8Text(entry.Child(5).ContentBytes());
        }
        if (entryType == 1 || entryType == 3) {
            Asn1Builder keyData = new Asn1Builder(entryData);
            keyData.Parse();
            keyData.Child(0).Parse();
            // The private key is parsed before the chain, so privateKeyList grows by one item
            // while certificateList grows by the length of the chain.
            ParsePrivateKey(keyData.Child(0));
            keyData.Child(1).Parse();
            for (int i = 0; i < keyData.Child(1).NumberOfChildren(); i++) {
                CertificateChoice2 cert = new CertificateChoice2();
                cert.ReadAll(keyData.Child(1).Child(i).RawData());
                this.certificateList.Add(cert);
            }
        } else if (entryType == 2 || entryType == 4) {
            Asn1Builder secretData = new Asn1Builder(entryData);
            secretData.Parse();
            ParseSecretKey(secretData);
        } else {
            throw new CryptoException("BCFKS KeyStore unable to recover secret key: type not recognized");
        }
    }
    private void ParseSecretKey(Asn1Builder secretData) {
        // Checks the same protection OID as the store, then decrypts the second child with its own
        // label and reads the algorithm OID and key bytes from the result. Nothing is added to the
        // class lists.
        AlgorithmIdentifier protection = new AlgorithmIdentifier();
        protection.ReadAll(secretData.Child(0).RawData());
        string protectionOid = protection.algorithmOid.Oid;
        if (!protectionOid.Equals("1.2.840.113549.1.5.13")) throw new CryptoException("BCFKS KeyStore cannot recognize protection algorithm.");
        byte[] encrypted = secretData.Child(1).ContentBytes();
        byte[] decrypted = DecryptData(encrypted, "SECRET_KEY_ENCRYPTION", protection.parameters);
        Asn1Builder secretKey = new Asn1Builder(decrypted);
        secretKey.ParseEverything();
        string keyAlgorithmName = secretKey.Child(0).OidString();
        byte[] keyBytes = secretKey.Child(1).ContentBytes();
    }
    private void ParsePrivateKey(Asn1Builder keyData) {
        // Decrypts with the private-key label and parses the result as a CertificateRequest. It is
        // stored re-encoded as PEM with the PRIVATE KEY header, so it can later be read by
        // KeyCertificateCodec.LoadKeyFromPem.
        AlgorithmIdentifier protection = new AlgorithmIdentifier();
        protection.ReadAll(keyData.Child(0).RawData());
        string protectionOid = protection.algorithmOid.Oid;
        if (!protectionOid.Equals("1.2.840.113549.1.5.13")) throw new CryptoException("BCFKS KeyStore cannot recognize protection algorithm.");
        byte[] encrypted = keyData.Child(1).ContentBytes();
        byte[] decrypted = DecryptData(encrypted, "PRIVATE_KEY_ENCRYPTION", protection.parameters);
        CertificateRequest keyInfo = new CertificateRequest();
        keyInfo.ReadAll(decrypted);
        keyAlgorithm = keyInfo.SignatureAlgorithm.algorithmOid.Oid;
        this.privateKeyList.Add(ByteArrayHelper.Latin1Text(ByteArrayHelper.DerToPem(keyInfo.GetEncoded(), "PRIVATE KEY")));
    }
    private byte[] ComputeMac(byte[] data, string macOid, AlgorithmIdentifier kdfAlgorithm) {
        // Derives the MAC key from the password with the INTEGRITY_CHECK label and computes
        // HMACSHA512 over data. An unrecognized derivation OID throws. An unsupported MAC OID, or
        // any failure inside the try, returns null.
        byte[] salt = null;
        int iterations = 0;
        int keyLength = 64;
        AlgorithmIdentifier prf = new AlgorithmIdentifier();
        if (!kdfAlgorithm.algorithmOid.Oid.Equals("1.2.840.113549.1.5.12")) throw new CryptoException("BCFKS KeyStore: unrecognized MAC PBKD.");
        Asn1Builder kdfParams = new Asn1Builder(kdfAlgorithm.parameters.GetEncoded());
        kdfParams.ParseEverything();
        salt = kdfParams.Child(0).ContentBytes();
        iterations = kdfParams.Child(1).IntegerValue();
        // Three parameters mean salt, iterations and PRF; four add a key length before the PRF.
        // Otherwise keyLength stays 64, the size of an HMAC-SHA512 result.
        if (kdfParams.NumberOfChildren() == 3) {
            prf.ReadAll(kdfParams.Child(2).RawData());
        } else if (kdfParams.NumberOfChildren() == 4) {
            keyLength = kdfParams.Child(2).IntegerValue();
            prf.ReadAll(kdfParams.Child(3).RawData());
        }
        try {
            if (!macOid.Equals("1.2.840.113549.2.11")) {
                throw new CryptoException("HMAC algorithm \"" + macOid + "\" is not supported.");
            }
            return CryptoEngine2.ComputeHmac("HMACSHA512", DeriveKey("INTEGRITY_CHECK", salt, iterations, keyLength, prf.algorithmOid.Oid), data);
        } catch (System.Exception) {
            return null;
        }
    }
    private byte[] DecryptData(byte[] data, string label, Asn1Node parameters) {
        // Reads salt, iteration count, optional key length and PRF from child 0 of the parameters,
        // and the nonce and tag length from child 1. It then decrypts with "aes-ccm". Without an
        // explicit key length the key is 32 bytes. Any failure in the cipher returns null instead
        // of throwing.
        byte[] salt = null;
        int iterations = 0;
        int keyLength = 32;
        AlgorithmIdentifier prf = new AlgorithmIdentifier();
        byte[] nonce = null;
        int tagLength = 12;
        Asn1Builder pbes2 = new Asn1Builder(parameters.GetEncoded());
        pbes2.ParseEverything();
        if (pbes2.Child(0).Child(0).OidString().Equals("1.2.840.113549.1.5.12")) {
            salt = pbes2.Child(0).Child(1).Child(0).ContentBytes();
            iterations = pbes2.Child(0).Child(1).Child(1).IntegerValue();
            if (pbes2.Child(0).Child(1).NumberOfChildren() == 3) {
                prf.ReadAll(pbes2.Child(0).Child(1).Child(2).RawData());
            } else if (pbes2.Child(0).Child(1).NumberOfChildren() == 4) {
                keyLength = pbes2.Child(0).Child(1).Child(2).IntegerValue();
                prf.ReadAll(pbes2.Child(0).Child(1).Child(3).RawData());
            }
        }
        if (pbes2.Child(1).Child(0).OidString().Equals("2.16.840.1.101.3.4.1.47")) {
            nonce = pbes2.Child(1).Child(1).Child(0).ContentBytes();
            tagLength = pbes2.Child(1).Child(1).Child(1).IntegerValue();
        }
        // The label decides which key is derived. The same password and salt give different keys
        // for STORE_ENCRYPTION, SECRET_KEY_ENCRYPTION and PRIVATE_KEY_ENCRYPTION.
        byte[] key = DeriveKey(label, salt, iterations, keyLength, prf.algorithmOid.Oid);
        try {
            CryptoEngine2 engine = new CryptoEngine2();
            engine.InitializeCipher("aes-ccm", key, nonce, true, System.Security.Cryptography.CipherMode.ECB, System.Security.Cryptography.PaddingMode.None);
            engine.SetCipherParameters(nonce, tagLength, new byte[0]);
            return engine.FinalizeCipher(data, 0, data.Length, true);
        } catch (System.Exception) {
            return null;
        }
    }
    private byte[] DeriveKey(string label, byte[] salt, int iterations, int keyLength, string prfOid) {
        // The PBKDF2 secret is the ToUnicodeBytes form of the password followed by that of the
        // label. For example, password "p" and label "X" give 00 70 00 00 00 58 00 00, each part
        // ending in two zero bytes. Only two PRF OIDs are handled, mapped to HMACSHA512 and
        // HMACSHA3_512. Any other OID, or a failed derivation, returns null.
        byte[] passwordBytes = ToUnicodeBytes(this.password);
        byte[] labelBytes = ToUnicodeBytes(label);
        byte[] secret = new byte[passwordBytes.Length + labelBytes.Length];
        ArrayHelper.ArrayCopy(passwordBytes, 0, secret, 0, passwordBytes.Length);
        ArrayHelper.ArrayCopy(labelBytes, 0, secret, passwordBytes.Length, labelBytes.Length);
        if (prfOid.Equals("1.2.840.113549.2.11")) {
            try {
                return CryptoEngine2.DerivePbkdf2Key("HMACSHA512", secret, salt, iterations, keyLength);
            } catch (System.Exception) {
                return null;
            }
        } else if (prfOid.Equals("2.16.840.1.101.3.4.2.16")) {
            try {
                return CryptoEngine2.DerivePbkdf2Key("HMACSHA3_512", secret, salt, iterations, keyLength);
            } catch (System.Exception) {
                return null;
            }
        }
        return null;
    }
    /// <summary>
    /// Writes each UTF-16 code unit high byte first and leaves two extra zero bytes at the end, so
    /// "ab" gives 00 61 00 62 00 00. An empty string gives an empty array with no terminator. A
    /// surrogate pair yields four bytes.
    /// </summary>
    public static byte[] ToUnicodeBytes(string text) {
        if (text.Length > 0) {
            byte[] bytes = new byte[(text.Length + 1) * 2];
            for (int i = 0; i != text.Length; i++) {
                bytes[i * 2] = (byte)(((uint)text[i]) >> 8);
                bytes[i * 2 + 1] = (byte)(text[i]);
            }
            return bytes;
        } else return new byte[0];
    }
    /// <summary>
    /// Filled by ParseEntry in file order. CertificateStore2 reads both this list and
    /// privateKeyList by index.
    /// </summary>
    public ObjectList certificateList = new ObjectList();
    public ObjectList privateKeyList = new ObjectList();
    public byte[] storeData = CryptoBase.EmptyBytes;
    public CertificateWrapper certificate = null;
    public KeyContainer key = null;
    /// <summary>
    /// Set by LoadBcfks and read by DeriveKey for every key derivation.
    /// </summary>
    private string password = "";
    private string keyAlgorithm = "";
}//BcfksReader
}//namespace CloudStorage2
