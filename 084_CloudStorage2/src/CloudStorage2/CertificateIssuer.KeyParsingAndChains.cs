/*
 * Converts keys and certificates between encoded forms and builds certificate chains. The
 * importers read OpenSSH private-key blobs, PEM or bare DER public and private keys, and XML key
 * values. Each importer fills a KeyStore whose keyType (1 to 4) says which parameter set (RSA,
 * DSA, ECDSA or EdDSA) it populated. The OID helpers choose that keyType and decide whether a blob
 * has a PKCS#8 wrapper. ExportKey picks an encoder from a format name and sometimes calls itself
 * again with a narrower name. The chain helpers search a pool of candidate certificates for each
 * issuer in turn, and can trim a chain back to a certificate that is already known.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;

namespace CloudStorage2
{
    internal sealed partial class CertificateIssuer
    {
        /// <summary>
        /// Reads the OpenSSH private-key blob h into g, decrypting it with passphrase j when the
        /// KDF is bcrypt. The buffer is read strictly in file order: magic, cipher name, KDF name
        /// and options, key count, the public key (skipped), then the private section. When the
        /// section is encrypted it is read from a new buffer over the decrypted bytes. When the KDF
        /// is "none" it is read from the same buffer. Every failure surfaces as a CodecException.
        /// </summary>
        public static void DecodeOpenSshPrivateKey(KeyStore g, byte[] h, string j)
        {
            try
            {
                // Defaults for the "none" KDF are an empty salt and zero rounds. The 32-byte key
                // and 16-byte iv are passed to DeriveBcryptKey and later to InitializeSymmetric as
                // the AES key and IV.
                byte[] salt = new byte[0];
                byte[] key = new byte[32];
                byte[] iv = new byte[16];
                int rounds = 0;
                // Decodes a encrypted key file encoded using the bcrypt_pbkdf function.
                // This decoding format is also used by ssh-keygen utility in OpenSSH.
                PacketBuffer sb = new PacketBuffer(h);
                // AUTH_MAGIC        = "openssh-key-v1\0"
                // check header string
                string x = sb.ReadCString();
                // The magic is compared without its terminating zero byte. Any other header ends
                // decoding here.
                if (!x.Equals("openssh-key-v1"))
                {
                    throw new CodecException("Error decoding MAGIC.");
                }
                // ciphername
                string m = sb.ReadString().ToLower(System.Globalization.CultureInfo.InvariantCulture);
                // kdfname
                string k = sb.ReadString();
                // kdf option
                if (k.Equals("none"))
                {
                    // With no KDF the options field is an empty string, and reading it keeps the
                    // buffer aligned for the key count that follows.
                    sb.ReadString();
                }
                else
                {
                    // For a KDF, the options arrive as one length-prefixed block. This reads that
                    // outer length, then the salt and round count inside it.
                    sb.ReadInt32();
                    // The salt is length-prefixed and the round count is a 32-bit integer; both
                    // feed DeriveBcryptKey below.
                    salt = sb.ReadLengthPrefixed();
                    rounds = sb.ReadInt32();
                }
                // number of keys
                sb.ReadInt32();
                // encoded public key
                sb.ReadInt32();
                // Derivation depends only on the passphrase and the KDF fields already read, so it
                // can run before the public key is skipped.
                DeriveBcryptKey(j, k, salt, rounds, key, iv);
                // decode pub key string
                string type = sb.ReadString();
                // The public-key copy is skipped field by field according to its type, so that the
                // next read lands on the encrypted section's length. RSA has two fields, DSA four,
                // ECDSA a curve name and a point, and EdDSA one. A type not listed here skips
                // nothing.
                if (type.Equals("ssh-rsa"))
                {
                    sb.ReadLengthPrefixed();
                    sb.ReadLengthPrefixed();
                }
                else if (type.Equals("ssh-dss"))
                {
                    sb.ReadLengthPrefixed();
                    sb.ReadLengthPrefixed();
                    sb.ReadLengthPrefixed();
                    sb.ReadLengthPrefixed();
                }
                else if (type.StartsWith("ecdsa-sha2-", StringComparison.Ordinal))
                {
                    sb.ReadString();     // ecCurve
                    sb.ReadLengthPrefixed();
                }
                else if (type.Equals("ssh-ed25519") || type.Equals("ssh-ed448"))
                {
                    sb.ReadLengthPrefixed();
                }
                // decode encrypted key portion into a new data stream
                int encDataSize = sb.ReadInt32();
                // Only the bcrypt KDF triggers decryption. With any other KDF name the private
                // section is read as plaintext from the current buffer.
                if (k.Equals("bcrypt"))
                {
                    CryptoEngine dc = new CryptoEngine();
                    // The cipher name was lowered with the invariant culture, so "AES256-CTR" also
                    // passes this prefix check.
                    if (!m.StartsWith("aes", StringComparison.Ordinal))
                    {
                        throw new CodecException("Unsupported cipher name: " + m);
                    }
                    CipherMode mode;
                    // The mode comes from a suffix after the algorithm name. "aes256-ctr" finds
                    // "-ctr" at index 6 and selects counter mode, and "aes256-cbc" selects CBC.
                    // IndexOf must be above 0, so a name that begins with the marker is rejected.
                    if (m.IndexOf("-cbc", StringComparison.Ordinal) > 0)
                    {
                        mode = CipherMode.CBC;
                    }
                    else if (m.IndexOf("-ctr", StringComparison.Ordinal) > 0)
                    {
                        // counter mode, not defined in CipherMode
                        mode = (CipherMode)6;
                    }
                    else
                    {
                        throw new CodecException("Unsupported cipher name: " + m);
                    }

                    // Padding is disabled, so the cipher strips nothing. Any trailing bytes of the
                    // section remain after the key fields and are never read.
                    dc.InitializeSymmetric("aes", key, iv, true, mode, PaddingMode.None);

                    byte[] decryptedData = dc.DecryptBlocks(
                        sb.ReadBytes(encDataSize), 0, encDataSize, true);
                    // The buffer is reset and pointed at the plaintext, so every later read,
                    // starting with the check integers, comes from the decrypted bytes.
                    sb.Reset();
                    sb.ResetFrom(decryptedData, 0, decryptedData.Length);
                }
                // decode encrypted key data
                int checkint1 = sb.ReadInt32();
                int checkint2 = sb.ReadInt32();
                // The two check integers are equal in a correctly decrypted section. A mismatch is
                // the only passphrase check here and is reported with code 271.
                if (checkint1 != checkint2)
                {
                    throw new CodecException(271, "Failed to decode OpenSSH private key: wrong passphrase or corrupt key data.");
                }

                // we assume a single key only
                string t = sb.ReadString();
                // Fields are read in OpenSSH order into the parameter set chosen by keyType. A
                // type not matched below leaves g unchanged and raises no error.
                if (t.Equals("ssh-rsa"))
                {
                    g.keyType = 1;
                    g.RsaParameters.Modulus = sb.ReadLengthPrefixed();
                    g.RsaParameters.Exponent = sb.ReadLengthPrefixed();
                    g.RsaParameters.D = sb.ReadLengthPrefixed();
                    // OpenSSH stores the inverse of q before p and q
                    g.RsaParameters.InverseQ = sb.ReadLengthPrefixed();
                    g.RsaParameters.P = sb.ReadLengthPrefixed();
                    g.RsaParameters.Q = sb.ReadLengthPrefixed();
                }
                else if (t.Equals("ssh-dss"))
                {
                    g.keyType = 2;
                    g.DsaParameters.P = sb.ReadLengthPrefixed();
                    g.DsaParameters.Q = sb.ReadLengthPrefixed();
                    g.DsaParameters.G = sb.ReadLengthPrefixed();
                    g.DsaParameters.Y = sb.ReadLengthPrefixed();
                    g.DsaParameters.X = sb.ReadLengthPrefixed();
                }
                else if (t.StartsWith("ecdsa-sha2-", StringComparison.Ordinal))
                {
                    // The curve name appears again in the private section. FieldSize() is called
                    // after curveId has been set above, and the private scalar is resized to that
                    // length.
                    g.keyType = 3;
                    g.EcdsaParameters.curveId = EcKeyData.GetCurveId(sb.ReadString());
                    g.EcdsaParameters.SetPublicPoint(sb.ReadLengthPrefixed());
                    g.EcdsaParameters.privateValue = EcParams.ResizeBigEndian(sb.ReadLengthPrefixed(), g.EcdsaParameters.FieldSize());
                }
                else if (t.Equals("ssh-ed25519"))
                {
                    byte[] publicKey = sb.ReadLengthPrefixed();
                    byte[] private_pub_key = sb.ReadLengthPrefixed();    // private and public key combined
                    string comment = sb.ReadString();
                    // The second blob holds the private value followed by the public key, and only
                    // its first half is kept. A 64-byte blob gives a 32-byte private value.
                    byte[] privatekey = new byte[private_pub_key.Length / 2];
                    Array.Copy(private_pub_key, 0, privatekey, 0, privatekey.Length);

                    g.keyType = 4;
                    // The same curve numbers (3 here, 4 for Ed448 below) are passed to
                    // GenerateEdDsaKey in CreateKeyByName.
                    g.EdDsaParameters.curveId = 3;
                    g.EdDsaParameters.edPrivateValue = privatekey;
                    g.EdDsaParameters.edPublicValue = publicKey;
                    // Only the EdDSA branches store the key comment in metadata. ExportKey reads
                    // it back from there for OpenSSH private-key export.
                    NetHelpers.SyncSet(g.metadata, "comment", comment);
                }
                else if (t.Equals("ssh-ed448"))
                {
                    byte[] publicKey = sb.ReadLengthPrefixed();
                    byte[] private_pub_key = sb.ReadLengthPrefixed();    // private and public key combined
                    string comment = sb.ReadString();
                    // Same split as Ed25519: the first half of the combined blob is the private
                    // value.
                    byte[] privatekey = new byte[private_pub_key.Length / 2];
                    Array.Copy(private_pub_key, 0, privatekey, 0, privatekey.Length);

                    g.keyType = 4;
                    g.EdDsaParameters.curveId = 4;
                    g.EdDsaParameters.edPrivateValue = privatekey;
                    g.EdDsaParameters.edPublicValue = publicKey;
                    NetHelpers.SyncSet(g.metadata, "comment", comment);
                }
            }
            catch (CodecException B)
            {
                // Codec errors, including the wrong-passphrase case, pass through with their own
                // code and message.
                throw B;
            }
            catch (System.Security.Cryptography.CryptographicException bz)
            {
                // Cipher failures from the platform become CodecException 271 with the inner
                // message appended.
                throw new CodecException(271, "Failed to decode OpenSSH private key: " + CodecException.FormatMessage(bz));
            }
            catch (Exception E)
            {
                // Every other exception type is wrapped the same way, so callers only need to
                // catch CodecException.
                throw new CodecException(271, "Failed to decode OpenSSH private key: " + CodecException.FormatMessage(E));
            }
        }


        /// <summary>
        /// Picks keyType from the PEM label text, decodes the body and hands the DER to
        /// ParsePublicKeyData. The specific labels are tested before the generic "PUBLIC KEY"
        /// because each of them also contains that text. Only the generic label is treated as
        /// PKCS#8 (SubjectPublicKeyInfo), and its algorithm OID then chooses keyType. An OID
        /// outside the listed groups, or text matching no label, throws code 271.
        /// </summary>
        public static void ParsePublicKeyPem(KeyStore g, string h)
        {
            // keyblob stays null only when a branch throws, so ParsePublicKeyData always receives
            // decoded bytes.
            byte[] keyblob = null;
            bool isPKCS8 = false;

            if (h.Contains("RSA PUBLIC"))
            {
                keyblob = StringUtil.DecodePemOrBase64(StringUtil.Utf8Bytes(h), "RSA PUBLIC KEY");
                g.keyType = 1;
            }
            else if (h.Contains("DSA PUBLIC"))
            {
                keyblob = StringUtil.DecodePemOrBase64(StringUtil.Utf8Bytes(h), "DSA PUBLIC KEY");
                g.keyType = 2;
            }
            else if (h.Contains("EC PUBLIC"))
            {
                keyblob = StringUtil.DecodePemOrBase64(StringUtil.Utf8Bytes(h), "EC PUBLIC KEY");
                g.keyType = 3;
            }
            else if (h.Contains("PUBLIC KEY"))
            {
                isPKCS8 = true;
                keyblob = StringUtil.DecodePemOrBase64(StringUtil.Utf8Bytes(h), "PUBLIC KEY");
                // The OID groups here match OidToKeyType, except that an unknown OID throws
                // instead of giving 0.
                string oid = ReadPublicKeyOid(keyblob);
                if (oid.Equals("1.2.840.113549.1.1.1") || oid.Equals("1.2.840.113549.1.1.10"))
                {
                    g.keyType = 1;
                }
                else if (oid.Equals("1.2.840.10040.4.1"))
                {
                    g.keyType = 2;
                }
                else if (oid.Equals("1.2.840.10045.2.1"))
                {
                    g.keyType = 3;
                }
                else if (oid.Equals("1.3.101.112") || oid.Equals("1.3.101.113") || oid.Equals("1.3.101.110") || oid.Equals("1.3.101.111"))
                {
                    g.keyType = 4;
                }
                else
                {
                    throw new CodecException(271, "Unknown algorithm OID: " + oid);
                }
            }
            else
            {
                throw new CodecException(271, "Unknown key format.");
            }

            ParsePublicKeyData(g, keyblob, isPKCS8);
        }

        /// <summary>
        /// Fills the public parameters of g from the DER keyblob according to the keyType already
        /// set. In the PKCS#8 layout, the outer SEQUENCE holds the algorithm identifier at child 0
        /// and the key bit string at child 1. For bare forms the layout depends on the key type.
        /// Every exception, including the one for an unknown type, is caught and thrown again with
        /// code 280. The inner message is kept but its code becomes 280.
        /// </summary>
        private static void ParsePublicKeyData(KeyStore g, byte[] keyblob, bool isPKCS8)
        {
            string errorMessage = "";
            try
            {
                AsnCodec seq = new AsnCodec(keyblob);
                seq.ParseRecursive();
                if (g.keyType == 1)
                {
                    if (isPKCS8)
                    {
                        string oid = ReadPublicKeyOid(keyblob);
                        if (!"1.2.840.113549.1.1.1".Equals(oid) && !"1.2.840.113549.1.1.10".Equals(oid))
                            throw new Exception("Invalid PKCS8 RSA key data.");

                        // The bit string at child 1 is itself DER, a SEQUENCE of modulus then
                        // exponent, so it is parsed as a new codec.
                        seq = new AsnCodec(seq.GetChild(1).ReadBitString());
                        seq.ParseRecursive();

                        g.RsaParameters.Modulus = seq.GetChild(0).ReadContent();
                        g.RsaParameters.Exponent = seq.GetChild(1).ReadContent();
                    }
                    else
                    {
                        // A bare RSA public key is a SEQUENCE holding the modulus and exponent
                        // directly.
                        g.RsaParameters.Modulus = seq.GetChild(0).ReadContent();
                        g.RsaParameters.Exponent = seq.GetChild(1).ReadContent();
                    }
                }
                else if (g.keyType == 2)
                {
                    if (isPKCS8)
                    {
                        string oid = ReadPublicKeyOid(keyblob);
                        if (!"1.2.840.10040.4.1".Equals(oid))
                            throw new Exception("Invalid PKCS8 DSA key data");

                        // DSA domain parameters sit in the algorithm identifier: child 0 is the
                        // identifier, and its child 1 is the SEQUENCE of P, Q and G.
                        g.DsaParameters.P = seq.GetChild(0).GetChild(1).GetChild(0).ReadContent();
                        g.DsaParameters.Q = seq.GetChild(0).GetChild(1).GetChild(1).ReadContent();
                        g.DsaParameters.G = seq.GetChild(0).GetChild(1).GetChild(2).ReadContent();

                        seq = new AsnCodec(seq.GetChild(1).ReadBitString());
                        seq.ParseRecursive();

                        // The bit string wraps a single INTEGER, so Y is the content of the new
                        // top-level element rather than of a child.
                        g.DsaParameters.Y = seq.ReadContent();
                    }
                    else
                    {
                        // A bare DSA public key lists P, Q, G and Y in order at the top level.
                        g.DsaParameters.P = seq.GetChild(0).ReadContent();
                        g.DsaParameters.Q = seq.GetChild(1).ReadContent();
                        g.DsaParameters.G = seq.GetChild(2).ReadContent();
                        g.DsaParameters.Y = seq.GetChild(3).ReadContent();
                    }
                }
                else if (g.keyType == 3)
                {
                    // The EC branch needs the algorithm OID whether or not the label was generic.
                    // So even an "EC PUBLIC KEY" blob must carry the SubjectPublicKeyInfo layout.
                    string oid = ReadPublicKeyOid(keyblob);
                    if (!"1.2.840.10045.2.1".Equals(oid))
                        throw new Exception("Invalid PKCS8 ECC key data");

                    // Tag 0x30 marks explicit curve parameters, which ParseEcPrivateKey decodes so
                    // that the curve id can be looked up. Any other tag is read as a named-curve
                    // OID.
                    if (seq.GetChild(0).GetChild(1).GetTag() == 0x30)
                    {
                        EcDomainParameters ecParams = ParseEcPrivateKey(seq.GetChild(0).GetChild(1).ReadContent());
                        g.EcdsaParameters.curveId = EcKeyData.GetCurveIdFromParameters(ecParams);
                    }
                    else
                    {
                        g.EcdsaParameters.SelectCurve(seq.GetChild(0).GetChild(1).ReadOidString());
                    }

                    g.EcdsaParameters.SetPublicPoint(seq.GetChild(1).ReadBitString());
                }
                else if (g.keyType == 4)
                {
                    // PKCS8
                    g.EdDsaParameters.SelectCurve(seq.GetChild(0).GetChild(0).ReadOidString());
                    // EdDSA keys are accepted only in the PKCS#8 layout. The curve comes from the
                    // algorithm OID itself, which is child 0 of the identifier, and the public
                    // value is the bit string.
                    g.EdDsaParameters.edPublicValue = seq.GetChild(1).ReadBitString();
                }
                else
                {
                    throw new CodecException(280, "Unknown key type.");
                }
            }
            catch (Exception E)
            {
                // The message is captured here and the throw happens outside the try, so this
                // handler does not catch the rethrow again.
                errorMessage = CodecException.FormatMessage(E);
            }
            if (!StringUtil.IsEmpty(errorMessage))
                throw new CodecException(280, "Error decoding key: " + errorMessage);

        }

        /// <summary>
        /// Works like ParsePublicKeyPem, for private keys. Labels are checked from specific to
        /// generic. For the generic "PRIVATE KEY" label, the OID from ReadPrivateKeyOid sets
        /// keyType. Then ParsePrivateKeyData fills the key. An unknown OID or label throws code 271
        /// before any parsing.
        /// </summary>
        public static void ParsePrivateKeyPem(KeyStore g, string h)
        {
            byte[] keyblob = null;
            bool isPKCS8 = false;

            if (h.Contains("RSA PRIVATE"))
            {
                keyblob = StringUtil.DecodePemOrBase64(StringUtil.Utf8Bytes(h), "RSA PRIVATE KEY");
                g.keyType = 1;
            }
            else if (h.Contains("DSA PRIVATE"))
            {
                keyblob = StringUtil.DecodePemOrBase64(StringUtil.Utf8Bytes(h), "DSA PRIVATE KEY");
                g.keyType = 2;
            }
            else if (h.Contains("EC PRIVATE"))
            {
                keyblob = StringUtil.DecodePemOrBase64(StringUtil.Utf8Bytes(h), "EC PRIVATE KEY");
                g.keyType = 3;
            }
            else if (h.Contains("PRIVATE KEY"))
            {
                isPKCS8 = true;
                keyblob = StringUtil.DecodePemOrBase64(StringUtil.Utf8Bytes(h), "PRIVATE KEY");
                string oid = ReadPrivateKeyOid(keyblob);
                if (oid.Equals("1.2.840.113549.1.1.1") || oid.Equals("1.2.840.113549.1.1.10"))
                {
                    g.keyType = 1;
                }
                else if (oid.Equals("1.2.840.10040.4.1"))
                {
                    g.keyType = 2;
                }
                else if (oid.Equals("1.2.840.10045.2.1"))
                {
                    g.keyType = 3;
                }
                else if (oid.Equals("1.3.101.112") || oid.Equals("1.3.101.113") || oid.Equals("1.3.101.110") || oid.Equals("1.3.101.111"))
                {
                    g.keyType = 4;
                }
                else
                {
                    throw new CodecException(271, "Unknown algorithm OID: " + oid);
                }
            }
            else
            {
                throw new CodecException(271, "Unknown key format.");
            }

            ParsePrivateKeyData(g, keyblob, isPKCS8);
        }

        /// <summary>
        /// Loads DER private-key bytes j with keyType h chosen by the caller. The blob is treated
        /// as PKCS#8 exactly when ReadPrivateKeyOid finds an algorithm OID, so an unwrapped key
        /// takes the bare path. For RSA, DSA and EC, a PKCS#8 OID that does not match h is rejected
        /// inside ParsePrivateKeyData.
        /// </summary>
        public static void LoadKeyOfType(KeyStore g, int h, byte[] j)
        {
            g.keyType = h;
            ParsePrivateKeyData(g, j, ReadPrivateKeyOid(j) != "");
        }

        /// <summary>
        /// Fills the private parameters of g from the DER keyblob according to keyType. In the
        /// PKCS#8 layout, child 0 is the version, child 1 the algorithm identifier, and child 2 an
        /// OCTET STRING holding the inner key. The RSA and EC inner structures, and the bare RSA
        /// and DSA forms, start with a version INTEGER, which is why field reads begin at child 1.
        /// Errors are collected and thrown again with code 280, as in ParsePublicKeyData.
        /// </summary>
        private static void ParsePrivateKeyData(KeyStore g, byte[] keyblob, bool isPKCS8)
        {
            string errorMessage = "";
            try
            {
                AsnCodec seq = new AsnCodec(keyblob);
                seq.ParseRecursive();
                if (g.keyType == 1)
                {
                    if (isPKCS8)
                    {
                        string oid = ReadPrivateKeyOid(keyblob);
                        if (!"1.2.840.113549.1.1.1".Equals(oid) && !"1.2.840.113549.1.1.10".Equals(oid))
                            throw new Exception("Invalid PKCS8 RSA key data");

                        // Unwraps the OCTET STRING into the inner RSA structure. The indices below
                        // are then the same as in the bare form.
                        seq = new AsnCodec(seq.GetChild(2).ReadContent());
                        seq.ParseRecursive();

                        g.RsaParameters.Modulus = seq.GetChild(1).ReadContent();
                        g.RsaParameters.Exponent = seq.GetChild(2).ReadContent();
                        g.RsaParameters.D = seq.GetChild(3).ReadContent();
                        g.RsaParameters.P = seq.GetChild(4).ReadContent();
                        g.RsaParameters.Q = seq.GetChild(5).ReadContent();
                        g.RsaParameters.DP = seq.GetChild(6).ReadContent();
                        g.RsaParameters.DQ = seq.GetChild(7).ReadContent();
                        g.RsaParameters.InverseQ = seq.GetChild(8).ReadContent();
                    }
                    else
                    {
                        // In the bare form, child 0 is the version. It is followed by the modulus,
                        // public exponent, private exponent, the two primes, the two CRT exponents
                        // and the coefficient.
                        g.RsaParameters.Modulus = seq.GetChild(1).ReadContent();
                        g.RsaParameters.Exponent = seq.GetChild(2).ReadContent();
                        g.RsaParameters.D = seq.GetChild(3).ReadContent();
                        g.RsaParameters.P = seq.GetChild(4).ReadContent();
                        g.RsaParameters.Q = seq.GetChild(5).ReadContent();
                        g.RsaParameters.DP = seq.GetChild(6).ReadContent();
                        g.RsaParameters.DQ = seq.GetChild(7).ReadContent();
                        g.RsaParameters.InverseQ = seq.GetChild(8).ReadContent();
                    }
                }
                else if (g.keyType == 2)
                {
                    if (isPKCS8)
                    {
                        string oid = ReadPrivateKeyOid(keyblob);
                        if (!"1.2.840.10040.4.1".Equals(oid))
                            throw new Exception("Invalid PKCS8 DSA key data");

                        // DSA domain parameters come from the parameter SEQUENCE of the algorithm
                        // identifier. Y is not present in this layout and is left as it was.
                        g.DsaParameters.P = seq.GetChild(1).GetChild(1).GetChild(0).ReadContent();
                        g.DsaParameters.Q = seq.GetChild(1).GetChild(1).GetChild(1).ReadContent();
                        g.DsaParameters.G = seq.GetChild(1).GetChild(1).GetChild(2).ReadContent();

                        // The OCTET STRING wraps one INTEGER, which is read as the top-level
                        // content for X.
                        seq = new AsnCodec(seq.GetChild(2).ReadContent());
                        seq.ParseRecursive();
                        g.DsaParameters.X = seq.ReadContent();
                    }
                    else
                    {
                        // Bare DSA: the version is at child 0, then P, Q, G, Y and X.
                        g.DsaParameters.P = seq.GetChild(1).ReadContent();
                        g.DsaParameters.Q = seq.GetChild(2).ReadContent();
                        g.DsaParameters.G = seq.GetChild(3).ReadContent();
                        g.DsaParameters.Y = seq.GetChild(4).ReadContent();
                        g.DsaParameters.X = seq.GetChild(5).ReadContent();
                    }
                }
                else if (g.keyType == 3)
                {
                    if (isPKCS8)
                    {
                        string oid = ReadPrivateKeyOid(keyblob);
                        if (!"1.2.840.10045.2.1".Equals(oid))
                            throw new Exception("Invalid PKCS8 ECC key data");

                        // As for public keys, tag 0x30 means explicit curve parameters and any
                        // other tag means a named-curve OID.
                        if (seq.GetChild(1).GetChild(1).GetTag() == 0x30)
                        {
                            EcDomainParameters ecParams = ParseEcPrivateKey(seq.GetChild(1).GetChild(1).ReadContent());
                            g.EcdsaParameters.curveId = EcKeyData.GetCurveIdFromParameters(ecParams);
                        }
                        else
                        {
                            g.EcdsaParameters.SelectCurve(seq.GetChild(1).GetChild(1).ReadOidString());
                        }

                        // From here on, seq is the inner EC private-key structure, so the shared
                        // code below handles both the PKCS#8 and the bare layout.
                        seq = seq.GetChild(2).GetContentReader();
                        seq.ParseRecursive();
                    }

                    // Child 0 is the version and child 1 is the private scalar.
                    g.EcdsaParameters.privateValue = seq.GetChild(1).ReadContent();

                    AsnCodec group3 = null, group4 = null;
                    // Optional context-tagged fields follow: [0] curve parameters and [1] public
                    // key. With four children, both are present in that order. With three, the tag
                    // decides: bit 0x20 marks a constructed tag and the low nibble gives the
                    // number, so 0xA0 is parameters and 0xA1 is the public key. With two children
                    // neither is read, and a PKCS#8 key keeps the curve taken from its identifier.
                    if (seq.GetChildCount() == 4)
                    {
                        group3 = seq.GetChild(2).GetChild(0);
                        group4 = seq.GetChild(3).GetChild(0);
                    }
                    else if (seq.GetChildCount() == 3)
                    {
                        if ((seq.GetChild(2).GetTag() & 0x20) == 0x20 && (seq.GetChild(2).GetTag() & 0x0f) == 0)
                        {
                            group3 = seq.GetChild(2).GetChild(0);
                        }
                        if ((seq.GetChild(2).GetTag() & 0x20) == 0x20 && (seq.GetChild(2).GetTag() & 0x0f) == 1)
                        {
                            group4 = seq.GetChild(2).GetChild(0);
                        }
                    }

                    if (group3 != null)
                    {
                        // Bit 0x10 is set in the SEQUENCE tag 0x30 but not in the OID tag 0x06, so
                        // it tells explicit parameters apart from a named curve.
                        if ((group3.GetTag() & 0x10) == 0x10)
                        {
                            EcDomainParameters group = ParseEcPrivateKey(group3.ReadContent());
                            g.EcdsaParameters.curveId = EcKeyData.GetCurveIdFromParameters(group);
                        }
                        else
                        {
                            g.EcdsaParameters.SelectCurve(group3.ReadOidString());
                        }
                    }
                    // When there is no public-key field, this method does not set the EC public
                    // point.
                    if (group4 != null)
                    {
                        g.EcdsaParameters.SetPublicPoint(group4.ReadBitString());
                    }
                }
                else if (g.keyType == 4)
                {
                    // EdDSA keys are read only in the PKCS#8 layout. The curve comes from the
                    // algorithm OID, and child 2 wraps a second OCTET STRING whose content is the
                    // private value.
                    g.EdDsaParameters.SelectCurve(seq.GetChild(1).GetChild(0).ReadOidString());
                    AsnCodec g3 = new AsnCodec(seq.GetChild(2).ReadContent());
                    g3.ParseChildren();
                    g.EdDsaParameters.edPrivateValue = g3.ReadContent();
                    // public key
                    for (int i = 3; i < seq.GetChildCount(); i++)
                    {
                        // Optional fields after the private key are scanned from child 3.
                        // Constructed tags, such as an attributes block, are skipped. A tag with
                        // bits 0x81 set, as in the implicit [1] tag 0x81, supplies the public key.
                        if ((seq.GetChild(i).GetTag() & 0x20) == 0x20)
                        {
                            continue;
                        }
                        else if ((seq.GetChild(i).GetTag() & 0x81) == 0x81)
                        {
                            g.EdDsaParameters.edPublicValue = seq.GetChild(i).ReadContent();
                        }
                    }
                    // ComputePublicPoint runs whether or not a public value was found in the blob.
                    g.EdDsaParameters.ComputePublicPoint();
                }
                else
                {
                    throw new CodecException(280, "Unknown key type.");
                }
            }
            catch (Exception E)
            {
                errorMessage = CodecException.FormatMessage(E);
            }
            if (!StringUtil.IsEmpty(errorMessage))
                throw new CodecException(280, "Error decoding key: " + errorMessage);

        }

        /// <summary>
        /// Encodes the loaded certificate or key of g in format h. j asks for private material, and
        /// k is the password given to the encrypting encoders. p holds the options "Comment",
        /// "FakeCertSubject" and "CertAttrs", and q and u are passed on to EncodePfx. Format names
        /// are compared case-sensitively, except the OpenSSH and SSH2 prefixes, which are compared
        /// lowercased. A branch that matches none of its own cases falls through to the final
        /// unsupported-format error.
        /// </summary>
        public static byte[] ExportKey(CertificateCollection g, string h, bool j, string k, Hashtable p, string q, string u)
        {
            if (g.IsEmpty())
            {
                throw new CodecException(288, "A valid certificate must be loaded before exporting.");
            }
            // Private export is refused whenever HasCertificateBag is true, before the format is
            // examined.
            if (j && g.HasCertificateBag())
            {
                throw new CodecException(288, "Cannot export PKCS#11 certificate's private key");
            }
            // A missing Comment option becomes an empty string, so the SSH and PPK encoders never
            // receive null.
            string comment = NetHelpers.SyncGet(p, "Comment") == null ? "" : (string)NetHelpers.SyncGet(p, "Comment");
            // Auto prefers a PFX when the collection came from PKCS#12 and private data is wanted.
            // Next it tries a PEM certificate, then the key as PKCS#8, private or public.
            if (h.Equals("Auto"))
            {
                if ((g.HasPkcs12Source()) && (j))
                {
                    // The PFX reuses the structure of the selected certificate together with the
                    // active key. The fourth EncodePfx argument is null in every call here.
                    return EncodePfx(g.SelectedCertificate().Structure.Certificate, k, g.GetActiveKey(), null, q, u);
                }
                else if (g.CertificateRawData().Length > 0)
                {
                    return StringUtil.ToPem(g.CertificateRawData(), "CERTIFICATE");
                }
                else if (g.HasKey())
                {
                    if (j)
                    {
                        if (!g.HasOtherKey())
                            throw new CodecException(288, "Cannot export public key to PKCS8 private key format.");
                        return StringUtil.Utf8Bytes(ExportEncryptedPkcs8(g.GetActiveKey(), k));
                    }
                    return StringUtil.Utf8Bytes(ExportSubjectPublicKey(g.GetActiveKey()));
                }
            }
            else if (h.Equals("PFX") || h.Equals("PKCS12"))
            {
                if (g.HasPkcs12Source())
                {
                    return EncodePfx(g.SelectedCertificate().Structure.Certificate, k, g.GetActiveKey(), null, q, u);
                }
                else if (g.HasKey())
                {
                    // With only a key, a self-signed certificate is made to carry it in the PFX.
                    // Its subject comes from the FakeCertSubject option.
                    string fakeCertSubject = (string)NetHelpers.SyncGet(p, "FakeCertSubject");
                    SignedContentInfo cert = CreateSelfSignedCertificate(g.GetActiveKey(), fakeCertSubject);
                    // If the key lacks the values HasRequiredValues checks for, the PFX holds only
                    // the generated certificate.
                    if (!g.GetActiveKey().HasRequiredValues())
                    {
                        return EncodePfx(cert, k, null, null, q, u);
                    }
                    return EncodePfx(cert, k, g.GetActiveKey(), null, q, u);
                }
                else if (g.HasCertificate())
                {
                    return EncodePfx(g.SelectedCertificate().Structure.Certificate, k, null, null, q, u);
                }
            }
            else if (h.Equals("P7B"))
            {
                // An existing chain entry is emitted again as its encoded data. Otherwise a new
                // signed-data structure is built that holds just the raw certificate.
                if (g.HasChainEntry())
                {
                    return g.GetEncodedData();
                }
                else if (g.HasKey())
                {
                    throw new CodecException(288, "Cannot export key to P7B format.");
                }
                else
                {
                    // P7B
                    EncapsulatedContentInfo signedData = Pkcs7Store2.NewSignedData();
                    Pkcs7Store2.AppendCertificate(signedData, g.CertificateRawData());
                    return signedData.GetEncodedBytes();
                }
            }
            else if (h.Equals("X509"))
            {
                if (g.HasKey())
                {
                    throw new CodecException(288, "Cannot export key to X509 format.");
                }
                return StringUtil.ToPem(g.CertificateRawData(), "CERTIFICATE");
            }
            else if (h.Equals("XML"))
            {
                // Public export of a certificate yields an X509Data fragment wrapping the Base64
                // certificate, which ParseXmlKey can read back.
                if ((!j) && g.CertificateRawData().Length > 0)
                {
                    // append the certificate directly to the XML document
                    return StringUtil.Utf8Bytes("<X509Data><X509Certificate>" + StringUtil.DecodeUtf8Bytes(StringUtil.EncodeBase64(g.CertificateRawData(), true))
                                 + "</X509Certificate></X509Data>");
                }
                else if (g.GetActiveKey() != null)
                {
                    // Key export writes RSA or DSA key-value XML; other key types cannot be
                    // written in this format.
                    if ((j) && !g.HasOtherKey())
                        throw new CodecException(288, "Cannot export public key to XML private key format.");
                    // RSA or DSA keys
                    if (g.HasRsaKey())
                    {
                        return (j) ? StringUtil.Utf8Bytes(RsaToXml(g.ExportRsaPrivateParameters(), true)) : StringUtil.Utf8Bytes(RsaToXml(g.ExportRsaPublicParameters(), false));
                    }
                    else if (g.HasDsaKey())
                    {
                        return (j) ? StringUtil.Utf8Bytes(DsaToXml(g.ExportDsaPrivateParameters(), true)) : StringUtil.Utf8Bytes(DsaToXml(g.ExportDsaPublicParameters(), false));
                    }
                    else
                    {
                        throw new CodecException(288, "Cannot export ECDSA key or EdDSA key to XML format.");
                    }
                }
            }
            else if (h.Equals("PKCS8"))
            {
                // PKCS8 export needs a key. j chooses encrypted private output with password k, or
                // the public-key structure.
                if (g.GetActiveKey() == null)
                    throw new CodecException(288, "Cannot export certificate to PKCS8 format.");
                if (j)
                {
                    if (!g.HasOtherKey())
                        throw new CodecException(288, "Cannot export public key to PKCS8 private key format.");
                    return StringUtil.Utf8Bytes(ExportEncryptedPkcs8(g.GetActiveKey(), k));
                }
                return StringUtil.Utf8Bytes(ExportSubjectPublicKey(g.GetActiveKey()));
            }
            else if (h.Equals("PEM"))
            {
                if (j)
                {
                    // PEM is resolved by recursion. RSA and DSA keys go to PKCS1 and other keys to
                    // PKCS8, and a public request with a selected certificate goes to X509. The
                    // recursive call receives a concrete name, so it cannot come back to this
                    // branch.
                    return ExportKey(g, (g.GetActiveKey() != null && (g.GetActiveKey().IsRsa() || g.GetActiveKey().IsDsa())) ? "PKCS1" : "PKCS8", true, k, p, q, u);
                }
                else if (g.SelectedCertificate() != null)
                {
                    return ExportKey(g, "X509", false, k, p, q, u);
                }
                else if (g.GetActiveKey() != null)
                {
                    // PKCS#1 or PKCS#8
                    return ExportKey(g, (g.GetActiveKey().IsRsa() || g.GetActiveKey().IsDsa()) ? "PKCS1" : "PKCS8", false, k, p, q, u);
                }
            }
            else if (h.Equals("PKCS1"))
            {
                if (g.GetActiveKey() == null)
                    throw new CodecException(288, "Cannot export certificate to PKCS1 format.");
                if (j)
                {
                    if (!g.HasOtherKey())
                        throw new CodecException(288, "Cannot export public key to PKCS1/PEM private key format.");
                    return StringUtil.Utf8Bytes(ExportPkcs1Private(g.GetActiveKey(), k));
                }
                return StringUtil.Utf8Bytes(ExportPkcs1(g.GetActiveKey()));
            }
            else if (h.ToLower(System.Globalization.CultureInfo.InvariantCulture).StartsWith("openssh", StringComparison.Ordinal))
            {
                if (g.GetActiveKey() == null)
                    throw new CodecException(288, "Cannot export certificate to OpenSSH format.");
                if (j)
                {
                    if (!g.HasOtherKey())
                        throw new CodecException(288, "Cannot export public key to OpenSSHPrivateKey format.");
                    // The OpenSSH private comment comes from the key's own metadata, such as the
                    // value set by DecodeOpenSshPrivateKey, not from the Comment option.
                    string commentForOpenSSH = NetHelpers.SyncGet(g.GetActiveKey().metadata, "comment") == null ? "" : (string)NetHelpers.SyncGet(g.GetActiveKey().metadata, "comment");
                    return StringUtil.Utf8Bytes(ExportOpenSshPrivateKey(g.GetActiveKey(), k, commentForOpenSSH));
                }
                // OpenSSH2|linelen
                string[] op = StringUtil.SplitText(h, "|", true);
                // An optional line length follows a bar: "OpenSSH|64" gives 64, and no bar gives
                // 72. int.Parse throws FormatException on a non-numeric value.
                int lineLen = op.Length > 1 ? int.Parse(op[1]) : 72;

                return StringUtil.Utf8Bytes(ExportSshPublicKey(g.GetActiveKey(), false, lineLen, comment));
            }
            else if (h.ToLower(System.Globalization.CultureInfo.InvariantCulture).StartsWith("ssh2publickey", StringComparison.Ordinal))
            {
                if (g.GetActiveKey() == null)
                    throw new CodecException(288, "Cannot export certificate to SSH2PublicKey format.");

                // Same line-length syntax as OpenSSH. The only difference between the two
                // ExportSshPublicKey calls is the second argument, true here and false there.
                string[] arr = StringUtil.SplitText(h, "|", true);
                int linelen = arr.Length > 1 ? int.Parse(arr[1]) : 72;
                return StringUtil.Utf8Bytes(ExportSshPublicKey(g.GetActiveKey(), true, linelen, comment));
            }
            else if (h.ToLower(System.Globalization.CultureInfo.InvariantCulture).StartsWith("ssh2privatekey", StringComparison.Ordinal))
            {
                if (g.GetActiveKey() == null)
                    throw new CodecException(288, "Cannot export certificate to SSH2PublicKey format.");
                // SSH2PrivateKey|linelen
                string[] arr = StringUtil.SplitText(h, "|", true);
                // SSH2 private keys are written even when j is false; the key and the password k
                // go to ExportSsh2PrivateKey.
                int linelen = arr.Length > 1 ? int.Parse(arr[1]) : 72;
                return StringUtil.Utf8Bytes(ExportSsh2PrivateKey(g.GetActiveKey(), linelen, comment, k));
            }
            else if (h.Equals("JWK"))
            {
                if (g.GetActiveKey() == null)
                    throw new CodecException(288, "Cannot export certificate to JWK format.");
                // The key's metadata is replaced by the CertAttrs option before encoding and
                // before the private check, so it changes even when that check throws.
                g.GetActiveKey().metadata = (Hashtable)NetHelpers.SyncGet(p, "CertAttrs");
                if ((j) && !g.HasOtherKey())
                    throw new CodecException(288, "Cannot export public key to JWK private key format.");
                return StringUtil.Utf8Bytes(ExportJwk(g.GetActiveKey(), j));
            }
            else if (h.Equals("PPK"))
            {
                if (g.GetActiveKey() == null)
                    throw new CodecException(288, "Cannot export certificate to PPK format.");
                // PPK always needs private material, whatever j says.
                if (!g.HasOtherKey())
                    throw new CodecException(288, "Cannot export public key to PPK format.");
                return ExportPpkFile(g.GetActiveKey(), k, comment);
            }

            // Reached for unknown names, and for known names whose branch found nothing to export.
            throw new CodecException(292, "Unsupported export format: " + h);
        }

        /// <summary>
        /// Generates a new key pair named by g and returns it in a fresh KeyStore. h is passed to
        /// the RSA and DSA generators, and the elliptic-curve branches do not use it. The ECDSA and
        /// ED prefixes are tested case-insensitively, but full names must match exactly, so
        /// "ecdsa_p256" enters the ECDSA branch and then throws. Every unsupported name throws
        /// CryptographicException.
        /// </summary>
        public static KeyStore CreateKeyByName(string g, int h)
        {
            KeyStore k = new KeyStore();
            // Name comparisons are ordinal and case-sensitive, so "rsa" falls through to the final
            // throw.
            if (g.Equals("RSA"))
            {
                RSAParameters q = CryptoEngine.GenerateRsaParameters(h);
                k.keyType = 1;
                k.RsaParameters = q;
            }
            else if (g.Equals("DSA"))
            {
                DSAParameters t = CryptoEngine.GenerateDsaParameters(h);
                k.keyType = 2;
                k.DsaParameters = t;
            }
            else if (g.ToUpper(System.Globalization.CultureInfo.InvariantCulture).StartsWith("ECDSA", StringComparison.Ordinal))
            {
                int ecccurvetype;
                // Each name maps to the curve number passed to the generator. For example,
                // ECDSA_P384 gives 1 and ECDSA_BRAINPOOLP256R1 gives 14.
                if (g.Equals("ECDSA_P256")) ecccurvetype = 0;
                else if (g.Equals("ECDSA_P384")) ecccurvetype = 1;
                else if (g.Equals("ECDSA_P521")) ecccurvetype = 2;

                else if (g.Equals("ECDSA_secp256k1")) ecccurvetype = 10;
                else if (g.Equals("ECDSA_secp224k1")) ecccurvetype = 9;
                else if (g.Equals("ECDSA_secp192k1")) ecccurvetype = 8;
                else if (g.Equals("ECDSA_secp160k1")) ecccurvetype = 7;

                else if (g.Equals("ECDSA_BRAINPOOLP160R1")) ecccurvetype = 11;
                else if (g.Equals("ECDSA_BRAINPOOLP192R1")) ecccurvetype = 12;
                else if (g.Equals("ECDSA_BRAINPOOLP224R1")) ecccurvetype = 13;
                else if (g.Equals("ECDSA_BRAINPOOLP256R1")) ecccurvetype = 14;
                else if (g.Equals("ECDSA_BRAINPOOLP320R1")) ecccurvetype = 15;
                else if (g.Equals("ECDSA_BRAINPOOLP384R1")) ecccurvetype = 16;
                else if (g.Equals("ECDSA_BRAINPOOLP512R1")) ecccurvetype = 17;
                else if (g.Equals("ECDSA_BRAINPOOLP160T1")) ecccurvetype = 18;
                else if (g.Equals("ECDSA_BRAINPOOLP192T1")) ecccurvetype = 19;
                else if (g.Equals("ECDSA_BRAINPOOLP224T1")) ecccurvetype = 20;
                else if (g.Equals("ECDSA_BRAINPOOLP256T1")) ecccurvetype = 21;
                else if (g.Equals("ECDSA_BRAINPOOLP320T1")) ecccurvetype = 22;
                else if (g.Equals("ECDSA_BRAINPOOLP384T1")) ecccurvetype = 23;
                else if (g.Equals("ECDSA_BRAINPOOLP512T1")) ecccurvetype = 24;

                else throw new CryptographicException("Unsupported public key algorithm.");

                EcParams ecdsaSigningKeyPair = CryptoEngine.GenerateEdDsaKey(ecccurvetype);
                k.keyType = 3;
                k.EcdsaParameters = ecdsaSigningKeyPair;

            }
            else if (g.ToUpper(System.Globalization.CultureInfo.InvariantCulture).StartsWith("ED", StringComparison.Ordinal))
            {
                // Only the exact names Ed25519 (curve 3) and Ed448 (curve 4) are accepted; these
                // are the numbers DecodeOpenSshPrivateKey sets.
                int tmp = g.Equals("Ed25519") ? 3 : (g.Equals("Ed448") ? 4 : throw new CryptographicException("Unsupported public key algorithm."));
                EcParams ecdsaSigningKeyPair = CryptoEngine.GenerateEdDsaKey(tmp);
                k.keyType = 4;
                k.EdDsaParameters = ecdsaSigningKeyPair;
            }
            else
            {
                throw new CryptographicException("Unsupported public key algorithm.");
            }

            return k;
        }

        // need this util for handling BigInteger objects with sign bit
        private static byte[] StripLeadingZero(byte[] g)
        {
            // Drops one leading zero byte, such as the sign byte of a DER INTEGER, so {0x00, 0x80}
            // becomes {0x80}. Only one byte is removed, and an empty array makes g[0] throw.
            if (g[0] == 0)
                return StringUtil.SliceBytes(g, 1, g.Length - 1);
            else
                return g;
        }

        /// <summary>
        /// Returns the algorithm OID of a blob shaped like SubjectPublicKeyInfo: a SEQUENCE whose
        /// first child is a SEQUENCE starting with an OID. Any other shape, or any parse error,
        /// gives an empty string, so callers test the result instead of catching.
        /// </summary>
        public static string ReadPublicKeyOid(byte[] g)
        {
            try
            {
                AsnCodec seq = new AsnCodec(g);
                seq.ParseChildren();
                if (seq.GetChildCount() > 0 && seq.GetChild(0).Tag == 0x30)
                {
                    seq.GetChild(0).ParseChildren();
                    if (seq.GetChild(0).GetChildCount() > 0 && seq.GetChild(0).GetChild(0).Tag == 0x06)
                        return seq.GetChild(0).GetChild(0).ReadOidString();
                }
            }
            catch (Exception ex)
            {
            }
            return "";
        }

        /// <summary>
        /// Returns the algorithm OID of a private key shaped like PKCS#8: a version INTEGER
        /// followed by a SEQUENCE starting with an OID. Bare private keys have an INTEGER second
        /// and so yield an empty string, which LoadKeyOfType relies on. Parse errors also yield an
        /// empty string.
        /// </summary>
        public static string ReadPrivateKeyOid(byte[] g)
        {
            try
            {
                AsnCodec seq = new AsnCodec(g);
                seq.ParseChildren();
                if (seq.GetChildCount() >= 2 && seq.GetChild(0).Tag == 0x02 && seq.GetChild(1).Tag == 0x30)
                {
                    seq.GetChild(1).ParseChildren();
                    if (seq.GetChild(1).GetChildCount() > 0 && seq.GetChild(1).GetChild(0).Tag == 0x06)
                        return seq.GetChild(1).GetChild(0).ReadOidString();
                }
            }
            catch (Exception ex)
            {
            }
            return "";
        }

        /// <summary>
        /// Maps an algorithm OID to the keyType numbers used throughout this class, with 0 for
        /// anything not listed. The groups match the PEM parsers, which throw on an unknown OID
        /// instead.
        /// </summary>
        public static int OidToKeyType(string g)
        {
            int keytype = 0;
            if (g.Equals("1.2.840.113549.1.1.1") || g.Equals("1.2.840.113549.1.1.10"))
            {
                keytype = 1;
            }
            else if (g.Equals("1.2.840.10040.4.1"))
            {
                keytype = 2;
            }
            else if (g.Equals("1.2.840.10045.2.1"))  // X9_62_ID_ECPUBLICKEY in bouncycastle lib
            {
                keytype = 3;
            }
            else if (g.Equals("1.3.101.112") || g.Equals("1.3.101.113"))    // Ed25519, Ed448
            {
                keytype = 4;
            }
            else if (g.Equals("1.3.101.110") || g.Equals("1.3.101.111"))    // X25519, X448
            {
                keytype = 4;
            }
            else
            {
                keytype = 0;
            }

            return keytype;
        }

        // Building X509 certificate chain
        public static void BuildCertificateChain(Certificate2 g, List<Certificate2> h, ObjectList2 j)
        {
            // Writes g, then its issuers in order upward from g, into j. The candidate pool is a
            // copy of h, so the caller's list is unchanged. Each round looks in the pool for a
            // certificate whose GetSubjectName equals the current certificate's GetSubjectDisplay
            // under DistinguishedNamesEqual, and for which VerifyEncodedCertificate accepts the
            // current certificate's raw data. The match is appended, removed from the pool, and
            // becomes current. The walk ends when the current certificate MatchesSelf or no
            // candidate matches.
            j.Add(g);
            // g is always in j, so a null or empty pool yields a one-element chain.
            if (h == null || h.Count == 0)
                return;

            List<Certificate2> list = new List<Certificate2>();
            list.AddRange(h);

            // Each round removes one candidate from the pool or returns, so the walk is bounded by
            // the pool size even if certificates match each other in a cycle.
            for (Certificate2 cert = g; !cert.MatchesSelf();)
            {
                int k;
                for (k = 0; k < list.Count; k++)
                {
                    Certificate2 eqt = list[k];
                    try
                    {
                        // start checking if the cert is the issuer of this certificate or end cert
                        if (DistinguishedNamesEqual(eqt.GetSubjectName(), cert.GetSubjectDisplay()) &&
                            VerifyEncodedCertificate(cert.GetRawData(), eqt.GetRawData()))
                        {
                            cert = eqt; // start checking if the inset cert is the issuer
                            j.Add(eqt);
                            break;
                        }
                    }
                    catch (CryptographicException)
                    {
                        // A CryptographicException stops the scan with k on the failing candidate.
                        // That candidate is removed below, and the search repeats for the same
                        // certificate without it.
                        break;
                    }
                }

                if (k < list.Count)
                {
                    list.RemoveAt(k);
                }
                else
                {
                    // No issuer is left in the pool, so the chain stays as built so far.
                    return;
                }
            }
        }

        public static bool ExtendChain(List<Certificate2> g, List<Certificate2> h)
        {
            // Extends chain g from its last certificate using pool h, and returns true only if at
            // least one certificate was appended. g must not be empty. Index 0 of the built list
            // is that last certificate itself, so copying starts at 1. Nothing is added when h is
            // null or empty, or when the last certificate already MatchesSelf.
            Certificate2 eqt = g[g.Count - 1];

            if (h is not null && h.Count > 0 && !eqt.MatchesSelf())
            {
                ObjectList2 vector = new();
                BuildCertificateChain(eqt, h, vector);
                if (vector.Count > 1)
                {
                    for (int i = 1; i < vector.Count; i++)
                        g.Add((Certificate2)vector[i]);
                    return true;
                }
                return false;
            }
            return false;
        }

        public static bool ExtendChainWithTrust(List<Certificate2> g, List<Certificate2> h)
        {
            // Unlike ExtendChain, this method needs a non-null h. A chain whose last certificate
            // MatchesSelf still reaches the identity search below.
            if (h.Count == 0)
                return false;
            Certificate2 eqt = g[g.Count - 1];

            // build certification path - check if more intermediate certs are needed
            ObjectList2 vector = new();
            BuildCertificateChain(eqt, h, vector);
            if (vector.Count > 1)
            {
                for (int i = 1; i < vector.Count; i++)
                    g.Add((Certificate2)vector[i]);
                return true;
            }

            // check the certification path
            for (int i = g.Count - 1; i >= 0; i--)
            {
                // When no issuer could be appended, the chain is searched from its end for a
                // certificate whose identity matches one in h; this is the same test as
                // IsSameCertificateIdentity. Everything after the match is dropped. For g = [leaf,
                // intermediate, root] with the intermediate in h, root is removed and true is
                // returned. A match on the last element removes nothing but still returns true.
                Certificate2 certchain = g[i];
                for (int j = 0; j < h.Count; j++)
                {
                    Certificate2 ce2 = h[j];
                    if (DistinguishedNamesEqual(certchain.GetSubjectName(), ce2.GetSubjectName()) &&
                        DistinguishedNamesEqual(certchain.GetSubjectDisplay(), ce2.GetSubjectDisplay()) && certchain.GetIssuerDisplayName().Equals(ce2.GetIssuerDisplayName()))
                    {
                        for (int x = g.Count - 1; x > i; x--)
                            g.RemoveAt(x);
                        return true;
                    }
                }
            }

            // No issuer was added and no chain member was found in h.
            return false;
        }

        public static bool IsSameCertificateIdentity(Certificate2 ce, Certificate2 ce2)
        {
            // Two certificates count as the same identity when their GetSubjectName and
            // GetSubjectDisplay values are equal under DistinguishedNamesEqual and their issuer
            // display names are equal as ordinal strings.
            return DistinguishedNamesEqual(ce.GetSubjectName(), ce2.GetSubjectName()) &&
                   DistinguishedNamesEqual(ce.GetSubjectDisplay(), ce2.GetSubjectDisplay()) &&
                   ce.GetIssuerDisplayName().Equals(ce2.GetIssuerDisplayName());
        }

        // either null and null, or same arrays
        public static bool AreBytesEqual(byte[] A1, byte[] A2)
        {
            // Two nulls are equal and one null is not. Otherwise both arrays become BigNumber4
            // values with sign argument 1 and are compared through Equals, not byte by byte.
            if (A1 == null && A2 == null)
                return true;

            if (null == A1 || null == A2)
                return false;

            BigNumber4 i1 = new BigNumber4(1, A1);
            BigNumber4 i2 = new BigNumber4(1, A2);

            return i1.Equals(i2);
        }

        /// <summary>
        /// Decodes explicit elliptic-curve domain parameters, not a private key. The expected
        /// elements are a version INTEGER, a field SEQUENCE (type OID then prime), and a curve
        /// SEQUENCE (a, b and an optional seed bit string). They are followed by the base point as
        /// an uncompressed point, the order, and an optional cofactor. The elements are read in
        /// this fixed order from the codec inputASN. Both key parsers call this method when the
        /// curve parameters are a SEQUENCE rather than an OID.
        /// </summary>
        public static EcDomainParameters ParseEcPrivateKey(byte[] g)
        {
            EcDomainParameters eccurve = null;
            AsnCodec inputASN = new(g);
            // The version INTEGER is read only to move past it.
            inputASN.ReadInteger();
            AsnCodec curveSeq = new(inputASN.ReadContent());
            // The field-type OID is read and discarded, and the field is built as a prime field
            // whatever that OID is.
            curveSeq.ReadOid();
            BigNumber4 q = new(1, curveSeq.ReadContent());
            PrimeField curve = new(q);

            AsnCodec baseSeq = new(inputASN.ReadContent());
            BigNumber4 curvea = new(1, baseSeq.ReadContent());
            BigNumber4 curveb = new(1, baseSeq.ReadContent());
            byte[] curveseed = null;
            // seed is optional
            if (!baseSeq.IsAtEnd()) { curveseed = baseSeq.ReadBitString(); }
            // EcCurve receives the prime field, a, b and the seed. The seed stays null when the
            // curve SEQUENCE ends after b.
            EcCurve basepoint = new(curve, curvea, curveb, curveseed);

            byte[] derECpoint = inputASN.ReadContent();
            // An uncompressed point is 0x04 followed by x and y of equal length, so a 65-byte
            // point gives 32-byte coordinates. Any other first byte is rejected.
            int len = (derECpoint.Length - 1) / 2;
            byte[] xByteArray = new byte[len];
            byte[] yByteArray = new byte[len];
            if (derECpoint[0] == 4)
            {
                Array.Copy(derECpoint, 1, xByteArray, 0, len);
                Array.Copy(derECpoint, 1 + len, yByteArray, 0, len);
            }
            else
            {
                throw new CodecException("Unsupported ECPoint format.");
            }
            EcPoint ecpoint = new(new BigNumber4(1, xByteArray), new BigNumber4(1, yByteArray));

            byte[] keyOrder = inputASN.ReadContent();
            BigNumber4 keyord = new(1, keyOrder);

            // The cofactor defaults to 1 when the structure ends after the order.
            int h = 1;
            if (!inputASN.IsAtEnd())
            {
                h = inputASN.ReadInteger();
            }
            eccurve = new(basepoint, ecpoint, keyord, h);
            return eccurve;
        }

        /// <summary>
        /// Reads the XML text g, adding X509Data certificates to h and RSA or DSA key values to j.
        /// Text that names none of the three elements is rejected before parsing. The DOM is walked
        /// depth-first with an explicit stack. A matched element is consumed without visiting its
        /// children, and any other element pushes all of its children. The method throws when h and
        /// j are both empty after the walk.
        /// </summary>
        public static void ParseXmlKey(string g, ObjectList2 h, ObjectList2 j)
        {
            // The test passes when the text contains DSAKeyValue or RSAKeyValue, or contains
            // X509Data, using ordinal substring checks.
            if (!(g.IndexOf("DSAKeyValue", StringComparison.Ordinal) < 0 && g.IndexOf("RSAKeyValue", StringComparison.Ordinal) < 0) ||
                !(g.IndexOf("X509Data", StringComparison.Ordinal) < 0))
            {
                XmlPushParser doc = new XmlPushParser(null, new object());
                doc.SetBuildDom(true);
                doc.AppendText(g);

                // create a Stack from the elements of the document
                ObjectList2 stack = new();
                // A document without a root element leaves the stack empty, so nothing is
                // collected and the check below throws.
                if (doc.rootNode != null)
                    stack.Add(doc.rootNode);

                while (stack.Count > 0)
                {
                    // Popping from the end makes the walk last-in first-out, so sibling elements
                    // are handled in reverse document order.
                    ElementNode node = (ElementNode)stack[stack.Count - 1];
                    stack.RemoveAt(stack.Count - 1);

                    if (node.Matches("X509Data"))
                    {
                        // Only the first X509Certificate child of each X509Data element is taken,
                        // and its Base64 text becomes a CertificateEntry2.
                        ElementNode e2 = node.FindChild("X509Certificate");
                        if (e2 != null)
                        {
                            h.Add(new CertificateEntry2(StringUtil.FromBase64Text(e2.GetText())));
                        }
                    }
                    else if (node.Matches("RSAKeyValue"))
                    {
                        KeyStore comp = new KeyStore();
                        comp.keyType = 1;

                        // Children with other names are ignored. Fields are filled as they are
                        // found, and the KeyStore is added even if some are missing.
                        for (int j2 = 0; j2 < node.ChildCount(); j2++)
                        {
                            ElementNode n2 = node.ChildAt(j2);
                            if (n2.Matches("Modulus"))
                                comp.RsaParameters.Modulus = StringUtil.FromBase64Text(n2.GetText());
                            else if (n2.Matches("Exponent"))
                                comp.RsaParameters.Exponent = StringUtil.FromBase64Text(n2.GetText());
                            else if (n2.Matches("D"))
                                comp.RsaParameters.D = StringUtil.FromBase64Text(n2.GetText());
                            else if (n2.Matches("P"))
                                comp.RsaParameters.P = StringUtil.FromBase64Text(n2.GetText());
                            else if (n2.Matches("Q"))
                                comp.RsaParameters.Q = StringUtil.FromBase64Text(n2.GetText());
                            else if (n2.Matches("InverseQ"))
                                comp.RsaParameters.InverseQ = StringUtil.FromBase64Text(n2.GetText());
                        }

                        // Each RSAKeyValue becomes its own KeyStore with keyType 1; DSAKeyValue
                        // below uses keyType 2.
                        j.Add(comp);
                    }
                    else if (node.Matches("DSAKeyValue"))
                    {
                        KeyStore comp = new KeyStore();
                        comp.keyType = 2;

                        for (int j2 = 0; j2 < node.ChildCount(); j2++)
                        {
                            ElementNode n2 = node.ChildAt(j2);
                            if (n2.Matches("P"))
                                comp.DsaParameters.P = StringUtil.FromBase64Text(n2.GetText());
                            else if (n2.Matches("Q"))
                                comp.DsaParameters.Q = StringUtil.FromBase64Text(n2.GetText());
                            else if (n2.Matches("G"))
                                comp.DsaParameters.G = StringUtil.FromBase64Text(n2.GetText());
                            else if (n2.Matches("Y"))
                                comp.DsaParameters.Y = StringUtil.FromBase64Text(n2.GetText());
                            else if (n2.Matches("X"))
                                comp.DsaParameters.X = StringUtil.FromBase64Text(n2.GetText());
                        }

                        j.Add(comp);
                    }
                    else
                    {
                        for (int k = 0; k < node.ChildCount(); k++)
                        {
                            stack.Add(node.ChildAt(k));
                        }
                    }
                }

                // Entries already in h or j before the call also count here.
                if (h.Count <= 0 && !(j.Count > 0))
                {
                    throw new CodecException(271, "Cannot open certificate store: XML encoding method is unknown.");
                }
            }
            else
            {
                // This is the same error as an empty result, so callers cannot tell an
                // unrecognised document from one with no usable content.
                throw new CodecException(271, "Cannot open certificate store: XML encoding method is unknown.");
            }
        }
    }
}
