namespace CloudStorage2 {
/// <summary>
/// Summary description for BcfksReader.
/// </summary>
internal sealed class BcfksReader {
    /// <summary>
    /// Expects a two-part store: the encrypted content with its PBES2 protection, then a three-part
    /// MAC block. Any other shape throws code 447.
    /// </summary>
    public void LoadBcfks(byte[] data, string passwordText) {
        if (data == null || data.Length == 0) return;
        password = passwordText;
        Asn1Builder store = new Asn1Builder(data);
        store.of();
        if (store.oQ() < 2) throw new CryptoException(447, "No more data.");
        store.tl(0).of();
        if (!(store.tl(0).oQ() == 2)) throw new CryptoException(447, "No more data.");
        AlgorithmIdentifier protection = new AlgorithmIdentifier();
        protection.ReadAll(store.tl(0).tl(0).M());
        string protectionOid = protection.algorithmOid.Oid;
        if (!protectionOid.Equals("1.2.840.113549.1.5.13")) throw new CryptoException("BCFKS KeyStore cannot recognize protection algorithm.");
        store.tl(0).tl(1).of();
        byte[] encryptedContent = store.tl(0).tl(1).t();
        store.tl(1).of();
        if (!(store.tl(1).oQ() == 3)) throw new CryptoException(447, "No more data.");
        AlgorithmIdentifier macAlgorithm = new AlgorithmIdentifier();
        macAlgorithm.ReadAll(store.tl(1).tl(0).M());
        string macOid = macAlgorithm.algorithmOid.Oid;
        macAlgorithm = new AlgorithmIdentifier();
        macAlgorithm.ReadAll(store.tl(1).tl(1).M());
        store.tl(1).tl(2).of();
        byte[] expectedMac = store.tl(1).tl(2).t();
        // The MAC is computed over the encoded protected part and checked before decryption, so a
        // wrong password or altered data fails here first.
        byte[] actualMac = ComputeMac(store.tl(0).F, macOid, macAlgorithm);
        if (!ByteArrayHelper.BytesEqual(expectedMac, actualMac)) {
            throw new CryptoException("BCFKS KeyStore corrupted: MAC calculation failed.");
        }
        // Each kind of content uses its own label in key derivation, so store, private-key and
        // secret-key keys all differ under one password.
        byte[] content = DecryptData(encryptedContent, "STORE_ENCRYPTION", protection.parameters);
        if (content == null) {
            throw new CryptoException("Decrypted failed.");
        }
        store = new Asn1Builder(content);
        store.of();
        int storeVersion = store.tl(0).l();
        string creationDate = ByteArrayHelper.Utf8String(store.tl(2).t());
        string lastModifiedDate = ByteArrayHelper.Utf8String(store.tl(3).t());
        store.tl(4).of();
        for (int i = 0; i < store.tl(4).oQ(); i++) {
            store.tl(4).tl(i).of();
            ParseEntry(store.tl(4).tl(i));
        }
        storeData = data;
        // Requires at least one certificate and loads the first private key; a store with
        // certificates but no key entries fails on privateKeyList[0].
        certificate = this.certificateList.Count == 0 ? null : new CertificateWrapper((CertificateChoice2)this.certificateList[0]);
        if (certificate == null) throw new CryptoException("error");
        this.key = new KeyContainer();
        KeyCertificateCodec.LoadKeyFromPem(this.key, (string) this.privateKeyList[0]);
    }
    private void ParseEntry(Asn1Builder entry) {
        int entryType = entry.tl(0).l();
        string identifier = ByteArrayHelper.Utf8Text(entry.tl(1).t());
        string creationDate = ByteArrayHelper.Utf8String(entry.tl(2).t());
        string lastModifiedDate = ByteArrayHelper.Utf8String(entry.tl(3).t());
        byte[] entryData = entry.tl(4).t();
        string comment = "";
        // The comment field is optional; a sixth element is read only when present.
        if (entry.oQ() == 6) {
            comment = ByteArrayHelper.Utf8Text(entry.tl(5).t());
        }
        // Types 1 and 3 hold a private key with its certificate chain; types 2 and 4 hold a secret
        // key. Any other type throws.
        if (entryType == 1 || entryType == 3) {
            Asn1Builder keyData = new Asn1Builder(entryData);
            keyData.of();
            keyData.tl(0).of();
            ParsePrivateKey(keyData.tl(0));
            keyData.tl(1).of();
            for (int i = 0; i < keyData.tl(1).oQ(); i++) {
                CertificateChoice2 cert = new CertificateChoice2();
                cert.ReadAll(keyData.tl(1).tl(i).M());
                this.certificateList.Add(cert);
            }
        } else if (entryType == 2 || entryType == 4) {
            Asn1Builder secretData = new Asn1Builder(entryData);
            secretData.of();
            ParseSecretKey(secretData);
        } else {
            throw new CryptoException("BCFKS KeyStore unable to recover secret key: type not recognized");
        }
    }
    /// <summary>
    /// The secret key is decrypted and parsed, but nothing is stored.
    /// </summary>
    private void ParseSecretKey(Asn1Builder secretData) {
        AlgorithmIdentifier protection = new AlgorithmIdentifier();
        protection.ReadAll(secretData.tl(0).M());
        string protectionOid = protection.algorithmOid.Oid;
        if (!protectionOid.Equals("1.2.840.113549.1.5.13")) throw new CryptoException("BCFKS KeyStore cannot recognize protection algorithm.");
        byte[] encrypted = secretData.tl(1).t();
        byte[] decrypted = DecryptData(encrypted, "SECRET_KEY_ENCRYPTION", protection.parameters);
        Asn1Builder secretKey = new Asn1Builder(decrypted);
        secretKey.oI();
        string keyAlgorithmName = secretKey.tl(0).Z();
        byte[] keyBytes = secretKey.tl(1).t();
    }
    private void ParsePrivateKey(Asn1Builder keyData) {
        AlgorithmIdentifier protection = new AlgorithmIdentifier();
        protection.ReadAll(keyData.tl(0).M());
        string protectionOid = protection.algorithmOid.Oid;
        if (!protectionOid.Equals("1.2.840.113549.1.5.13")) throw new CryptoException("BCFKS KeyStore cannot recognize protection algorithm.");
        byte[] encrypted = keyData.tl(1).t();
        byte[] decrypted = DecryptData(encrypted, "PRIVATE_KEY_ENCRYPTION", protection.parameters);
        CertificateRequest keyInfo = new CertificateRequest();
        keyInfo.ReadAll(decrypted);
        keyAlgorithm = keyInfo.SignatureAlgorithm.algorithmOid.Oid;
        this.privateKeyList.Add(ByteArrayHelper.Latin1Text(ByteArrayHelper.DerToPem(keyInfo.GetEncoded(), "PRIVATE KEY")));
    }
    private byte[] ComputeMac(byte[] data, string macOid, AlgorithmIdentifier kdfAlgorithm) {
        byte[] salt = null;
        int iterations = 0;
        int keyLength = 0;
        AlgorithmIdentifier prf = new AlgorithmIdentifier();
        if (!kdfAlgorithm.algorithmOid.Oid.Equals("1.2.840.113549.1.5.12")) throw new CryptoException("BCFKS KeyStore: unrecognized MAC PBKD.");
        Asn1Builder kdfParams = new Asn1Builder(kdfAlgorithm.parameters.GetEncoded());
        kdfParams.oI();
        salt = kdfParams.tl(0).t();
        iterations = kdfParams.tl(1).l();
        // Three parameters mean salt, iterations and PRF; four add a key length before the PRF.
        // Otherwise keyLength stays 0.
        if (kdfParams.oQ() == 3) {
            prf.ReadAll(kdfParams.tl(2).M());
        } else if (kdfParams.oQ() == 4) {
            keyLength = kdfParams.tl(2).l();
            prf.ReadAll(kdfParams.tl(3).M());
        }
        try {
            // Only HMAC-SHA512 is accepted; every failure, including this one, returns null, so
            // the caller reports a MAC mismatch.
            if (!macOid.Equals("1.2.840.113549.2.11")) {
                throw new CryptoException("HMAC algorithm \"" + macOid + "\" is not supported.");
            }
            return CryptoEngine2.ComputeHmac("HMACSHA512", DeriveKey("INTEGRITY_CHECK", salt, iterations, keyLength, prf.algorithmOid.Oid), data);
        } catch (System.Exception) {
            return null;
        }
    }
    private byte[] DecryptData(byte[] data, string label, Asn1Node parameters) {
        byte[] salt = null;
        int iterations = 0;
        // Defaults are a 32-byte key and a 12-byte tag, used when the parameters do not override
        // them.
        int keyLength = 32;
        AlgorithmIdentifier prf = new AlgorithmIdentifier();
        byte[] nonce = null;
        int tagLength = 12;
        Asn1Builder pbes2 = new Asn1Builder(parameters.GetEncoded());
        pbes2.oI();
        if (pbes2.tl(0).tl(0).Z().Equals("1.2.840.113549.1.5.12")) {
            salt = pbes2.tl(0).tl(1).tl(0).t();
            iterations = pbes2.tl(0).tl(1).tl(1).l();
            if (pbes2.tl(0).tl(1).oQ() == 3) {
                prf.ReadAll(pbes2.tl(0).tl(1).tl(2).M());
            } else if (pbes2.tl(0).tl(1).oQ() == 4) {
                keyLength = pbes2.tl(0).tl(1).tl(2).l();
                prf.ReadAll(pbes2.tl(0).tl(1).tl(3).M());
            }
        }
        if (pbes2.tl(1).tl(0).Z().Equals("2.16.840.1.101.3.4.1.47")) {
            nonce = pbes2.tl(1).tl(1).tl(0).t();
            tagLength = pbes2.tl(1).tl(1).tl(1).l();
        }
        byte[] key = DeriveKey(label, salt, iterations, keyLength, prf.algorithmOid.Oid);
        try {
            CryptoEngine2 engine = new CryptoEngine2();
            // AES-CCM is used; any failure returns null, which LoadBcfks reports as a failed
            // decryption.
            engine.InitializeCipher("aes-ccm", key, nonce, true, System.Security.Cryptography.CipherMode.ECB, System.Security.Cryptography.PaddingMode.None);
            engine.SetCipherParameters(nonce, tagLength, new byte[0]);
            return engine.FinalizeCipher(data, 0, data.Length, true);
        } catch (System.Exception) {
            return null;
        }
    }
    /// <summary>
    /// The PBKDF2 secret is the password followed by the label, both as UTF-16BE; a PRF other than
    /// HMAC-SHA512 or HMAC-SHA3-512 returns null.
    /// </summary>
    private byte[] DeriveKey(string label, byte[] salt, int iterations, int keyLength, string prfOid) {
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
    /// Writes big-endian UTF-16 plus a two-byte zero terminator, e.g. "ab" becomes 00 61 00 62 00
    /// 00; an empty string gives no bytes at all, not even the terminator.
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
    public ObjectList certificateList = new ObjectList();
    public ObjectList privateKeyList = new ObjectList();
    public byte[] storeData = CryptoBase.EmptyBytes;
    public CertificateWrapper certificate = null;
    public KeyContainer key = null;
    private string password = "";
    private string keyAlgorithm = "";
}//BcfksReader
}//namespace CloudStorage2
