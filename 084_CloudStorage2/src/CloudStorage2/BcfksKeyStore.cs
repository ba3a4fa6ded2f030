/*
 * Reads a BCFKS key store from its DER bytes and a password. LoadKeyStore splits the outer
 * structure into an encrypted body and an integrity block. It has ComputeMac check the HMAC over
 * the body, has Decrypt open the body, and hands each entry to ParseEntry, which decrypts keys
 * through ReadPrivateKey and ReadSecretKey. Every key used along the way comes from DeriveKey,
 * which reads the password that LoadKeyStore saves in a field first, so the key methods only work
 * after that assignment. Parsed certificates and PEM private keys collect in two lists, which then
 * feed FirstCertificate and Certificate.
 */
namespace CloudStorage2
{
    internal sealed class BcfksKeyStore
    {
        public void LoadKeyStore(byte[] data, string storePassword)
        {
            // Null or empty input returns without touching any field, so RawData, FirstCertificate
            // and Certificate keep their previous values.
            if (data == null || data.Length == 0) return;
            // Must be assigned before ComputeMac and Decrypt run, because DeriveKey builds every
            // key from this field.
            password = storePassword;
            AsnCodec root = new AsnCodec(data);
            root.ParseChildren();
            // The outer sequence needs two parts: child 0 holds the protection algorithm and the
            // ciphertext, and child 1 holds the integrity check.
            if (root.GetChildCount() < 2) throw new CodecException(447, "No more data.");
            root.GetChild(0).ParseChildren();
            if (!(root.GetChild(0).GetChildCount() == 2)) throw new CodecException(447, "No more data.");
            AlgorithmIdentifierSequence protection = new AlgorithmIdentifierSequence();
            protection.Decode(root.GetChild(0).GetChild(0).GetBuffer());
            string protectionOid = protection.algorithmIdentifier.oid;
            // Only PBES2 protection is accepted for the body, and the same OID check repeats for
            // each private and secret key entry.
            if (!protectionOid.Equals("1.2.840.113549.1.5.13")) throw new CodecException("BCFKS KeyStore cannot recognize protection algorithm.");
            root.GetChild(0).GetChild(1).ParseChildren();
            // The ciphertext stays encrypted until the stored MAC below has matched.
            byte[] encryptedContent = root.GetChild(0).GetChild(1).ReadContent();
            root.GetChild(1).ParseChildren();
            if (!(root.GetChild(1).GetChildCount() == 3)) throw new CodecException(447, "No more data.");
            AlgorithmIdentifierSequence macAlgorithm = new AlgorithmIdentifierSequence();
            macAlgorithm.Decode(root.GetChild(1).GetChild(0).GetBuffer());
            // The MAC OID is copied out before the variable is reused for the second element,
            // which carries the PBKDF2 parameters handed to ComputeMac.
            string macOid = macAlgorithm.algorithmIdentifier.oid;
            macAlgorithm = new AlgorithmIdentifierSequence();
            macAlgorithm.Decode(root.GetChild(1).GetChild(1).GetBuffer());
            root.GetChild(1).GetChild(2).ParseChildren();
            byte[] storedMac = root.GetChild(1).GetChild(2).ReadContent();
            // The HMAC covers the encoded bytes of child 0, that is the protection algorithm
            // together with the ciphertext. Because the HMAC key is derived from the password, a
            // wrong password also fails here and is reported as corruption rather than as a
            // decryption error.
            byte[] computedMac = ComputeMac(root.GetChild(0).Data, macOid, macAlgorithm);
            if (!StringUtil.BytesEqual(storedMac, computedMac))
            {
                throw new CodecException("BCFKS KeyStore corrupted: MAC calculation failed.");
            }
            // The purpose label makes the body key differ from the MAC key, even though both come
            // from the same password.
            byte[] content = Decrypt(encryptedContent, "STORE_ENCRYPTION", protection.parametersNode);
            if (content == null)
            {
                throw new CodecException("Decrypted failed.");
            }
            // In the decrypted body, child 0 is the version, children 2 and 3 are the creation and
            // last-modified dates, and child 4 is the sequence of entries; child 1 is not read.
            root = new AsnCodec(content);
            root.ParseChildren();
            int version = root.GetChild(0).ReadInteger();
            string creationDate = StringUtil.BytesToString(root.GetChild(2).ReadContent());
            string lastModifiedDate = StringUtil.BytesToString(root.GetChild(3).ReadContent());
            root.GetChild(4).ParseChildren();
            // Entries are parsed in file order, so CertificateList and PrivateKeyList keep the
            // order of the key entries.
            for (int index = 0; index < root.GetChild(4).GetChildCount(); index++)
            {
                root.GetChild(4).GetChild(index).ParseChildren();
                ParseEntry(root.GetChild(4).GetChild(index));
            }
            // RawData is replaced only after every entry has parsed.
            RawData = data;
            // The first certificate of the first key entry becomes FirstCertificate, and a store
            // whose key entries hold no certificates throws right after.
            FirstCertificate = this.CertificateList.Count == 0 ? null : new CertificateEntry2((ExtendedCertificateOrCertificate)this.CertificateList[0]);
            if (FirstCertificate == null) throw new CodecException("error");
            this.Certificate = new KeyStore();
            // Loads the PEM text of the first decrypted private key, so the store needs at least
            // one private-key entry for loading to complete.
            CertificateIssuer.LoadPem(this.Certificate, (string)PrivateKeyList[0]);
        }

        /// <summary>
        /// An entry holds the type, a UTF-8 alias, two dates, the payload and an optional sixth
        /// comment element. Types 1 and 3 carry a private key with its certificate chain, types 2
        /// and 4 carry a secret key, and any other type throws.
        /// </summary>
        private void ParseEntry(AsnCodec entry)
        {
            int entryType = entry.GetChild(0).ReadInteger();
            string alias = StringUtil.Utf8ToString(entry.GetChild(1).ReadContent());
            string creationDate = StringUtil.BytesToString(entry.GetChild(2).ReadContent());
            string lastModifiedDate = StringUtil.BytesToString(entry.GetChild(3).ReadContent());
            byte[] entryData = entry.GetChild(4).ReadContent();
            string comment = "";
            if (entry.GetChildCount() == 6)
            {
                comment = StringUtil.Utf8ToString(entry.GetChild(5).ReadContent());
            }
            if (entryType == 1 || entryType == 3)
            {
                // In a key payload, child 0 is the encrypted private key and child 1 is the
                // certificate chain, whose elements are appended to CertificateList in order.
                AsnCodec keyEntry = new AsnCodec(entryData);
                keyEntry.ParseChildren();
                keyEntry.GetChild(0).ParseChildren();
                ReadPrivateKey(keyEntry.GetChild(0));
                keyEntry.GetChild(1).ParseChildren();
                for (int index = 0; index < keyEntry.GetChild(1).GetChildCount(); index++)
                {
                    ExtendedCertificateOrCertificate certificate = new ExtendedCertificateOrCertificate();
                    certificate.Decode(keyEntry.GetChild(1).GetChild(index).GetBuffer());
                    this.CertificateList.Add(certificate);
                }
            }
            else if (entryType == 2 || entryType == 4)
            {
                AsnCodec secretEntry = new AsnCodec(entryData);
                secretEntry.ParseChildren();
                ReadSecretKey(secretEntry);
            }
            else
            {
                throw new CodecException("BCFKS KeyStore unable to recover secret key: type not recognized");
            }
        }

        /// <summary>
        /// Uses the same PBES2 check as the body, but decrypts under its own purpose label, so this
        /// key differs from the body and private-key keys.
        /// </summary>
        private void ReadSecretKey(AsnCodec data)
        {
            AlgorithmIdentifierSequence protection = new AlgorithmIdentifierSequence();
            protection.Decode(data.GetChild(0).GetBuffer());
            string protectionOid = protection.algorithmIdentifier.oid;
            if (!protectionOid.Equals("1.2.840.113549.1.5.13")) throw new CodecException("BCFKS KeyStore cannot recognize protection algorithm.");
            byte[] encrypted = data.GetChild(1).ReadContent();
            byte[] decrypted = Decrypt(encrypted, "SECRET_KEY_ENCRYPTION", protection.parametersNode);
            AsnCodec secretKey = new AsnCodec(decrypted);
            secretKey.ParseRecursive();
            string keyAlgorithm = secretKey.GetChild(0).ReadOidString();
            byte[] keyBytes = secretKey.GetChild(1).ReadContent();
        }

        /// <summary>
        /// Decrypts under the PRIVATE_KEY_ENCRYPTION label and records the key's algorithm OID in
        /// privateKeyAlgorithm. It then stores the re-encoded structure in PrivateKeyList as PEM
        /// text labeled PRIVATE KEY.
        /// </summary>
        private void ReadPrivateKey(AsnCodec data)
        {
            AlgorithmIdentifierSequence protection = new AlgorithmIdentifierSequence();
            protection.Decode(data.GetChild(0).GetBuffer());
            string protectionOid = protection.algorithmIdentifier.oid;
            if (!protectionOid.Equals("1.2.840.113549.1.5.13")) throw new CodecException("BCFKS KeyStore cannot recognize protection algorithm.");
            byte[] encrypted = data.GetChild(1).ReadContent();
            byte[] decrypted = Decrypt(encrypted, "PRIVATE_KEY_ENCRYPTION", protection.parametersNode);
            TbsCertificate3 privateKeyInfo = new TbsCertificate3();
            privateKeyInfo.Decode(decrypted);
            privateKeyAlgorithm = privateKeyInfo.SerialNumber.algorithmIdentifier.oid;
            PrivateKeyList.Add(StringUtil.AsciiToString(StringUtil.EncodePem(privateKeyInfo.GetEncodedBytes(), "PRIVATE KEY")));
        }

        /// <summary>
        /// Derives the HMAC key with PBKDF2 and computes HMAC-SHA512 over data. The parameters are
        /// the salt, the iteration count, an optional key length and the PRF. With three elements
        /// the key length stays 0, and with four the third element supplies it.
        /// </summary>
        private byte[] ComputeMac(byte[] data, string macOid, AlgorithmIdentifierSequence pbkdAlgorithm)
        {
            byte[] salt = null;
            int iterations = 0;
            int keyLength = 0;
            AlgorithmIdentifierSequence prf = new AlgorithmIdentifierSequence();
            if (!pbkdAlgorithm.algorithmIdentifier.oid.Equals("1.2.840.113549.1.5.12")) throw new CodecException("BCFKS KeyStore: unrecognized MAC PBKD.");
            AsnCodec parameters = new AsnCodec(pbkdAlgorithm.parametersNode.GetEncodedBytes());
            parameters.ParseRecursive();
            salt = parameters.GetChild(0).ReadContent();
            iterations = parameters.GetChild(1).ReadInteger();
            if (parameters.GetChildCount() == 3)
            {
                prf.Decode(parameters.GetChild(2).GetBuffer());
            }
            else if (parameters.GetChildCount() == 4)
            {
                keyLength = parameters.GetChild(2).ReadInteger();
                prf.Decode(parameters.GetChild(3).GetBuffer());
            }
            byte[] mac;
            try
            {
                // An unsupported MAC OID throws inside the try, so it is caught below and reaches
                // the caller as a null MAC, which LoadKeyStore then compares with the stored MAC.
                if (!macOid.Equals("1.2.840.113549.2.11"))
                {
                    throw new CodecException("HMAC algorithm \"" + macOid + "\" is not supported.");
                }
                mac = CryptoEngine.ComputeHmac("HMACSHA512", DeriveKey("INTEGRITY_CHECK", salt, iterations, keyLength, prf.algorithmIdentifier.oid), data);
            }
            catch (System.Exception)
            {
                mac = null;
            }
            return mac;
        }

        /// <summary>
        /// Child 0 of the parameters is the key-derivation algorithm, with salt, iterations, an
        /// optional key length and the PRF. Child 1 is the cipher, with a nonce and a tag length.
        /// The defaults of key length 32 and tag length 12 apply when those optional values are
        /// absent.
        /// </summary>
        private byte[] Decrypt(byte[] data, string purpose, Asn1Element parameters)
        {
            byte[] salt = null;
            int iterations = 0;
            int keyLength = 32;
            AlgorithmIdentifierSequence prf = new AlgorithmIdentifierSequence();
            byte[] nonce = null;
            int tagLength = 12;
            AsnCodec node = new AsnCodec(parameters.GetEncodedBytes());
            node.ParseRecursive();
            // Only PBKDF2 parameters are read; with any other OID the salt stays null and
            // iterations stay 0.
            if (node.GetChild(0).GetChild(0).ReadOidString().Equals("1.2.840.113549.1.5.12"))
            {
                salt = node.GetChild(0).GetChild(1).GetChild(0).ReadContent();
                iterations = node.GetChild(0).GetChild(1).GetChild(1).ReadInteger();
                if (node.GetChild(0).GetChild(1).GetChildCount() == 3)
                {
                    prf.Decode(node.GetChild(0).GetChild(1).GetChild(2).GetBuffer());
                }
                else if (node.GetChild(0).GetChild(1).GetChildCount() == 4)
                {
                    keyLength = node.GetChild(0).GetChild(1).GetChild(2).ReadInteger();
                    prf.Decode(node.GetChild(0).GetChild(1).GetChild(3).GetBuffer());
                }
            }
            // The nonce and tag length are read only for the AES-256 CCM OID; with any other OID
            // the nonce stays null.
            if (node.GetChild(1).GetChild(0).ReadOidString().Equals("2.16.840.1.101.3.4.1.47"))
            {
                nonce = node.GetChild(1).GetChild(1).GetChild(0).ReadContent();
                tagLength = node.GetChild(1).GetChild(1).GetChild(1).ReadInteger();
            }
            byte[] key = DeriveKey(purpose, salt, iterations, keyLength, prf.algorithmIdentifier.oid);
            CryptoEngine engine;
            byte[] result;
            try
            {
                engine = new CryptoEngine();
                engine.InitializeSymmetric("aes-ccm", key, nonce, true, System.Security.Cryptography.CipherMode.ECB, System.Security.Cryptography.PaddingMode.None);
                // No associated data is supplied; the tag length from the parameters is passed
                // together with the nonce.
                engine.SetIv(nonce, tagLength, new byte[0]);
                result = engine.FinalizeSymmetric(data, 0, data.Length, true);
            }
            catch (System.Exception)
            {
                result = null;
            }
            return result;
        }

        /// <summary>
        /// The password material is the UTF-16 password followed by the UTF-16 purpose label, so
        /// one password and salt give a different key for each purpose. The PRF OID picks
        /// HMAC-SHA512 or HMAC-SHA3-512. Any other OID, or a failure inside the derivation, returns
        /// null.
        /// </summary>
        private byte[] DeriveKey(string purpose, byte[] salt, int iterations, int keyLength, string prfOid)
        {
            byte[] passwordBytes = ToUtf16Bytes(password);
            byte[] purposeBytes = ToUtf16Bytes(purpose);
            byte[] material = new byte[passwordBytes.Length + purposeBytes.Length];
            System.Array.Copy(passwordBytes, 0, material, 0, passwordBytes.Length);
            System.Array.Copy(purposeBytes, 0, material, passwordBytes.Length, purposeBytes.Length);
            byte[] key = null;
            if (prfOid.Equals("1.2.840.113549.2.11"))
            {
                try
                {
                    key = CryptoEngine.DerivePbkdf2("HMACSHA512", material, salt, iterations, keyLength);
                }
                catch (System.Exception)
                {
                    key = null;
                }
            }
            else if (prfOid.Equals("2.16.840.1.101.3.4.2.16"))
            {
                try
                {
                    key = CryptoEngine.DerivePbkdf2("HMACSHA3_512", material, salt, iterations, keyLength);
                }
                catch (System.Exception)
                {
                    key = null;
                }
            }
            return key;
        }

        /// <summary>
        /// Produces big-endian UTF-16 with two zero bytes appended as a terminator, while an empty
        /// string gives an empty array with no terminator. For example, "ab" gives the 6 bytes 00
        /// 61 00 62 00 00.
        /// </summary>
        public static byte[] ToUtf16Bytes(string text)
        {
            if (text.Length > 0)
            {
                // One extra character slot is left at zero to form the terminator.
                byte[] result = new byte[(text.Length + 1) * 2];
                for (int index = 0; !(index == text.Length); index++)
                {
                    result[index * 2] = (byte)(text[index] >> 8);
                    result[index * 2 + 1] = (byte)text[index];
                }
                return result;
            }
            else return new byte[0];
        }

        /// <summary>
        /// Holds the decoded certificates from key entries, in file order.
        /// </summary>
        public ObjectList2 CertificateList = new ObjectList2();
        /// <summary>
        /// Holds PEM strings of decrypted private keys; LoadKeyStore reads index 0.
        /// </summary>
        public ObjectList2 PrivateKeyList = new ObjectList2();
        /// <summary>
        /// Holds the original input bytes, set only after a full successful load.
        /// </summary>
        public byte[] RawData = CryptoProviderBase.emptyBytes;
        public CertificateEntry2 FirstCertificate = null;
        public KeyStore Certificate = null;
        /// <summary>
        /// Assigned by LoadKeyStore and read by DeriveKey.
        /// </summary>
        private string password = "";
        private string privateKeyAlgorithm = "";
    }
}
