/*
 * Converts private and public keys between several file formats and a KeyStore. Writing is only
 * for the OpenSSH "openssh-key-v1" private key container. Reading covers PuTTY PPK text, JWK JSON,
 * PEM, PKCS#8 DER (plain or password-protected), "SSH2 ENCRYPTED PRIVATE" data, and OpenSSH public
 * key lines and blobs. Most SSH-style parsing and building goes through PacketBuffer, which reads
 * and writes length-prefixed strings and integers in order, so fields must be handled in exactly
 * the order the format defines. Every decoder writes into the shared KeyStore fields (keyType, the
 * RSA/DSA/ECDSA/EdDSA parameter sets and the metadata table), and failures are raised as
 * CodecException with a numeric code.
 */
namespace CloudStorage2
{
    using System;
    using System.Drawing.Imaging;
    using System.Globalization;
    using System.IO;
    using System.IO.Compression;
    using System.Net.Security;
    using System.Net.Sockets;
    using System.Security.Authentication;
    using System.Security.Cryptography;
    using System.Security.Cryptography.X509Certificates;
    using System.Security.Principal;
    using System.Windows.Forms;

    internal sealed partial class CertificateIssuer
    {
        /// <summary>
        /// Builds an "openssh-key-v1" file in this order: magic, cipher name, KDF name, KDF
        /// options, key count, public key blob, then the private section (two check integers, key
        /// fields, comment, padding), encrypted when a password is given. A rounds value of zero or
        /// less becomes 16. An empty password forces cipher and KDF to "none". With a password, an
        /// empty cipher means aes256-cbc and any other cipher name is rejected with code 283.
        /// </summary>
        public static byte[] EncodeOpenSshPrivateKey(KeyStore key, string password, string comment, string cipher, int rounds)
        {
            string kdfName = "bcrypt";
            if (rounds <= 0)
            {
                rounds = 16;
            }

            // The password test comes first, so with an empty password any cipher argument is
            // replaced by "none" rather than checked.
            if (StringUtil.IsEmpty(password))
            {
                cipher = "none";
                kdfName = "none";
            }
            else if (StringUtil.IsEmpty(cipher))
            {
                cipher = "aes256-cbc";
            }
            else if (!StringUtil.EqualsNoCase(cipher, "aes256-cbc"))
            {
                throw new CodecException(283, "Cannot encode certificate: unsupported encryption algorithm " + cipher);
            }

            // DeriveBcryptKey fills these in place: 32 bytes of AES-256 key and 16 bytes of IV, 48
            // derived bytes in all. The 16-byte block size sets the padding length below whether
            // or not the data is encrypted.
            byte[] cipherKey = new byte[32];
            byte[] cipherIv = new byte[16];
            int blockSize = 16;

            // https://cvsweb.openbsd.org/cgi-bin/cvsweb/~checkout~/src/usr.bin/ssh/PROTOCOL.key
            PacketBuffer output = new PacketBuffer();
            // The magic goes through WriteCString while every later string goes through
            // WriteString, so the magic does not get the length prefix that the other fields
            // carry.
            output.WriteCString("openssh-key-v1");
            output.WriteString(cipher);
            output.WriteString(kdfName);
            try
            {
                // The KDF options (uint32 flag, string salt, uint32 rounds) and the cipher’s IV must be generated and stored in the private keyfile
                if (StringUtil.EqualsNoCase(kdfName, "bcrypt"))
                {
                    // A fresh 16-byte random salt is drawn for each call, so encoding the same key
                    // twice gives different output. The salt must be stored in the KDF options so
                    // a reader can repeat the derivation.
                    byte[] salt = CryptoEngine.GenerateRandomBytes(16);
                    CertificateIssuer.DeriveBcryptKey(password, kdfName, salt, rounds, cipherKey, cipherIv);

                    // The KDF options are built in a separate buffer (salt as a length-prefixed
                    // string, then rounds as uint32) because the format stores the whole options
                    // block as one length-prefixed string.
                    PacketBuffer kdfOptions = new PacketBuffer();
                    kdfOptions.WriteLengthPrefixed(salt);
                    kdfOptions.WriteInt32(rounds);

                    output.WriteLengthPrefixed(kdfOptions.ToArray());
                }
                else if (StringUtil.EqualsNoCase(kdfName, "none"))
                {
                    // With no KDF the options field is written as an empty string, so the reader
                    // still finds a length-prefixed field in that slot.
                    output.WriteString(string.Empty);
                }

                // The count is fixed at one, and exactly one public blob and one private section
                // follow.
                output.WriteInt32(1); // number of keys
                // The same random value is written twice at the start of the private section. A
                // reader compares the two after decryption, and a mismatch shows a wrong
                // passphrase. A 31-bit value stays non-negative when written as a signed Int32.
                int checkInt = CryptoEngine.NextRandomUInt31();
                PacketBuffer publicBlob = new PacketBuffer();
                PacketBuffer privateBlob = new PacketBuffer();
                privateBlob.WriteInt32(checkInt);
                privateBlob.WriteInt32(checkInt);

                // create the public key
                if (key.IsRsa())
                {
                    // For RSA the public blob holds e then n, as in the SSH wire format. The
                    // private section holds n, e, d, iqmp, p, q in that order. DP and DQ are not
                    // written, so a reader must recompute them.
                    System.Security.Cryptography.RSAParameters rsa = key.ExportRsaPrivateParameters();
                    publicBlob.WriteString("ssh-rsa");
                    publicBlob.WriteLengthPrefixed(rsa.Exponent);
                    publicBlob.WriteLengthPrefixed(rsa.Modulus);

                    output.WriteLengthPrefixed(publicBlob.ToArray());

                    privateBlob.WriteString("ssh-rsa");
                    privateBlob.WriteLengthPrefixed(rsa.Modulus);           // n
                    privateBlob.WriteLengthPrefixed(rsa.Exponent);           // e
                    privateBlob.WriteLengthPrefixed(rsa.D);                  // d
                    // CRT coefficient
                    privateBlob.WriteLengthPrefixed(rsa.InverseQ);           // iqmp
                    privateBlob.WriteLengthPrefixed(rsa.P);                  // p
                    privateBlob.WriteLengthPrefixed(rsa.Q);                  // q
                }
                else if (key.IsDsa())
                {
                    // The DSA public blob is p, q, g, y. The private section repeats those four
                    // and appends x.
                    publicBlob.WriteString("ssh-dss");
                    System.Security.Cryptography.DSAParameters dsa = key.ExportDsaPrivateParameters();
                    publicBlob.WriteLengthPrefixed(dsa.P);
                    publicBlob.WriteLengthPrefixed(dsa.Q);
                    publicBlob.WriteLengthPrefixed(dsa.G);
                    publicBlob.WriteLengthPrefixed(dsa.Y);

                    output.WriteLengthPrefixed(publicBlob.ToArray());

                    privateBlob.WriteString("ssh-dss");
                    privateBlob.WriteLengthPrefixed(dsa.P);
                    privateBlob.WriteLengthPrefixed(dsa.Q);
                    privateBlob.WriteLengthPrefixed(dsa.G);
                    privateBlob.WriteLengthPrefixed(dsa.Y);
                    privateBlob.WriteLengthPrefixed(dsa.X);
                }
                else if (key.IsEcdsa())
                {
                    // Curve ids 0, 1 and 2 map to nistp256, nistp384 and nistp521. Any other id
                    // aborts with code 283 before anything is added to the output.
                    EcParams ec = key.ExportEcdsaPrivateParameters();
                    int curve = ec.curveId;
                    string curveName;
                    if (curve == 0)
                    {
                        publicBlob.WriteString("ecdsa-sha2-nistp256");
                        privateBlob.WriteString("ecdsa-sha2-nistp256");
                        curveName = "nistp256";
                    }
                    else if (curve == 1)
                    {
                        publicBlob.WriteString("ecdsa-sha2-nistp384");
                        privateBlob.WriteString("ecdsa-sha2-nistp384");
                        curveName = "nistp384";
                    }
                    else if (curve == 2)
                    {
                        publicBlob.WriteString("ecdsa-sha2-nistp521");
                        privateBlob.WriteString("ecdsa-sha2-nistp521");
                        curveName = "nistp521";
                    }
                    else
                    {
                        throw new CodecException(283, "Unsupported algorithm.");
                    }

                    // The same encoded point goes into both the public blob and the private
                    // section, after the curve name string.
                    byte[] point = ec.EncodePublicPoint(false);
                    publicBlob.WriteString(curveName);
                    publicBlob.WriteLengthPrefixed(point);
                    output.WriteLengthPrefixed(publicBlob.ToArray());

                    privateBlob.WriteString(curveName);
                    privateBlob.WriteLengthPrefixed(point);
                    privateBlob.WriteLengthPrefixed(ec.privateValue);
                }
                else if (key.IsEdDsa())
                {
                    // Curve id 3 selects "ssh-ed25519". Any other id falls through to "ssh-ed448".
                    EcParams ed = key.ExportEdDsaPrivateParameters();
                    byte[] publicBytes = ed.edPublicValue;
                    string keyTypeName = ed.curveId == 3 ? "ssh-ed25519" : "ssh-ed448";
                    publicBlob.WriteString(keyTypeName);
                    publicBlob.WriteLengthPrefixed(publicBytes);
                    output.WriteLengthPrefixed(publicBlob.ToArray());

                    // The Ed private section is the key type, the public bytes, and then one field
                    // holding the private bytes followed by the public bytes. For example, a
                    // 32-byte private value and a 32-byte public value give a 64-byte combined
                    // field.
                    byte[] privateBytes = ed.edPrivateValue;
                    PacketBuffer edBlob = new PacketBuffer();
                    edBlob.WriteString(keyTypeName);
                    edBlob.WriteLengthPrefixed(publicBytes);
                    byte[] combined = new byte[privateBytes.Length + publicBytes.Length];
                    Array.Copy(privateBytes, 0, combined, 0, privateBytes.Length);
                    Array.Copy(publicBytes, 0, combined, privateBytes.Length, publicBytes.Length);
                    edBlob.WriteLengthPrefixed(combined);
                    // WriteBytes appends the already length-prefixed fields of edBlob as they are.
                    // Using WriteLengthPrefixed here would wrap them in an extra length.
                    privateBlob.WriteBytes(edBlob.ToArray());
                }
                else
                {
                    throw new CodecException("Unsupported key algorithm.");
                }

                privateBlob.WriteString(comment);
                // The padding length always lies between 1 and 16 and is never zero. For example,
                // a private section of 37 bytes gives 37 % 16 = 5 and so 11 padding bytes. A
                // section of 48 bytes gives 0 and so a full 16 bytes of padding.
                int paddingLength = (blockSize - (privateBlob.GetLength() % blockSize));
                byte[] padding = new byte[paddingLength];
                for (int i = 0; i < paddingLength; i++)
                {
                    // Padding bytes count up from 1 (1, 2, 3, ...), as the format requires, so a
                    // reader can check the pad.
                    padding[i] = (byte)(i + 1);
                }

                privateBlob.WriteBytes(padding);
                byte[] data = privateBlob.ToArray();
                if (StringUtil.EqualsNoCase(cipher, "aes256-cbc"))
                {
                    // encrypt using all the 48 derived bytes
                    CryptoEngine engine = new CryptoEngine();
                    // Padding is set to None because the data was already padded to a multiple of
                    // 16 above. The flag passed here is false, while DecodePuttyKey passes true
                    // before calling DecryptBlocks.
                    engine.InitializeSymmetric("aes", cipherKey, cipherIv, false, System.Security.Cryptography.CipherMode.CBC, System.Security.Cryptography.PaddingMode.None);
                    try
                    {
                        data = engine.EncryptBlocks(data, 0, data.Length, true);
                    }
                    catch (System.Exception encryptError)
                    {
                        // Errors from the cipher are reported with code 283, the same code used
                        // for unsupported algorithms.
                        throw new CodecException(283, CodecException.FormatMessage(encryptError));
                    }
                }

                output.WriteLengthPrefixed(data);
            }
            catch (System.Security.Cryptography.CryptographicException ex)
            {
                // Only CryptographicException is rewrapped here, with code 271. CodecExceptions
                // thrown inside the try, such as an unsupported curve, pass through with their own
                // codes.
                throw new CodecException(271, "Failed to encode OpenSSH private key: " + CodecException.FormatMessage(ex));
            }

            return output.ToArray();
        }

        /// <summary>
        /// Performs the bcrypt_pbkdf derivation described for openssh-key-v1. The work happens only
        /// when kdfName equals "bcrypt" (case-insensitively); for any other name key and iv are
        /// left untouched. The 48-byte output is split into key (first key.Length bytes) and iv
        /// (from offset 32). FIPS-compliant mode is refused with code 9999.
        /// </summary>
        public static void DeriveBcryptKey(string password, string kdfName, byte[] salt, int rounds, byte[] key, byte[] iv)
        {
            // https://cvsweb.openbsd.org/cgi-bin/cvsweb/~checkout~/src/usr.bin/ssh/PROTOCOL.key
            if (StringUtil.EqualsNoCase(kdfName, "bcrypt"))
            {
                if (CryptoProviderBase.useFipsCompliant)
                {
                    throw new CodecException(9999, CertificateIssuer.EncryptedKeyFipsMessage);
                }

                // The output is built from 32-byte bcrypt blocks whose bytes are interleaved. For
                // 48 bytes: stride = (48 + 31) / 32 = 2 blocks, and amount = (48 + 1) / 2 = 24
                // bytes taken from each block.
                byte[] derived = new byte[48];
                byte[] block = new byte[32];
                byte[] lastOut = new byte[32];
                int remaining = derived.Length;
                int stride = (remaining + block.Length - 1) / block.Length;
                int amount = (remaining + stride - 1) / stride;
                int totalLength = remaining;
                CryptoEngine sha = new CryptoEngine();
                sha.InitializeHash("sha512");
                // The password is hashed with SHA-512 once, and that hash is reused for every
                // bcrypt call in every block and round.
                byte[] passwordBytes = StringUtil.EncodeUtf8(password);
                byte[] passwordHash = sha.HashBytes(passwordBytes);
                // The salt is followed by a 4-byte big-endian block counter that starts at 1. Each
                // output block hashes a different counter value, so each block yields different
                // bytes.
                byte[] countSalt = new byte[salt.Length + 4]; // salt + counter
                NetHelpers.CopyBytes(salt, 0, countSalt, 0, salt.Length);
                int count = 1;
                for (; remaining > 0; count++)
                {
                    // These lines write the counter big-endian, most significant byte first.
                    // Counter 2 becomes 00 00 00 02.
                    countSalt[salt.Length] = (byte)((count & 4278190080L) >> 24);
                    countSalt[salt.Length + 1] = (byte)((count & 16711680) >> 16);
                    countSalt[salt.Length + 2] = (byte)((count & 65280) >> 8);
                    countSalt[salt.Length + 3] = (byte)(count & 255);
                    byte[] saltHash = sha.HashBytes(countSalt);
                    // The first bcrypt call for this block writes into block, which then serves as
                    // the XOR accumulator. lastOut carries the chained output from one round to
                    // the next.
                    BlowfishEngine.BcryptHash(passwordHash, saltHash, block);
                    Array.Copy(block, 0, lastOut, 0, lastOut.Length);
                    // Each further round hashes the previous round's output as the new salt, runs
                    // bcrypt again, and XORs the result into block. With rounds = 16 there are 15
                    // rounds after the first. With rounds = 1 the first output is used as is.
                    for (int round = 1; round < rounds; round++)
                    {
                        saltHash = sha.HashBytes(lastOut);
                        BlowfishEngine.BcryptHash(passwordHash, saltHash, lastOut);
                        for (int i = 0; i < 32; i++)
                        {
                            block[i] ^= lastOut[i];
                        }
                    }

                    // copied starts at amount and shrinks only when a destination index would run
                    // past the end. Trace for 48 bytes: with count 1, dest = index*2 covers 0, 2,
                    // ..., 46, 24 bytes are copied and remaining becomes 24. With count 2, dest =
                    // index*2 + 1 covers 1, 3, ..., 47, 24 bytes are copied, remaining becomes 0
                    // and the loop ends.
                    int copied = amount;
                    amount = amount > remaining ? remaining : amount;
                    for (int index = 0; index < amount; index++)
                    {
                        int dest = ((index * stride) + (count - 1));
                        if (dest >= totalLength)
                        {
                            copied = index;
                            break;
                        }

                        derived[dest] = block[index];
                    }

                    remaining -= copied;
                }

                // The caller must size key at 32 bytes or fewer and iv at 16 bytes or fewer,
                // because the IV is always read from offset 32 of the 48 derived bytes.
                Array.Copy(derived, 0, key, 0, key.Length);
                Array.Copy(derived, 32, iv, 0, iv.Length);
            }
        }

        /// <summary>
        /// Copies a parsed key structure into the KeyStore, chosen by GetKeyType(): 1 is RSA, 2 is
        /// DSA, 3 is ECDSA and 4 is EdDSA. Reset runs first, so any earlier key material is
        /// cleared. For any other type the store is left in its reset state. Null components are
        /// skipped, so those parameters keep whatever Reset left.
        /// </summary>
        public static void ApplyKeyData(KeyStore key, KeyDataBase data)
        {
            key.Reset();
            if (data.GetKeyType() == 1)
            {
                // RSA private key
                RsaKeyData rsa = (RsaKeyData)data;
                key.keyType = 1;
                if (rsa.PublicExponent != null) key.RsaParameters.Exponent = rsa.PublicExponent.ToSignedBytes();
                if (rsa.Modulus != null) key.RsaParameters.Modulus = rsa.Modulus.ToSignedBytes();
                if (rsa.Prime1 != null) key.RsaParameters.P = rsa.Prime1.ToSignedBytes();
                if (rsa.Prime2 != null) key.RsaParameters.Q = rsa.Prime2.ToSignedBytes();
                // DP and DQ are copied here when present, unlike the OpenSSH and PuTTY paths,
                // which never set them.
                if (rsa.Exponent1 != null) key.RsaParameters.DP = rsa.Exponent1.ToSignedBytes();
                if (rsa.Exponent2 != null) key.RsaParameters.DQ = rsa.Exponent2.ToSignedBytes();
                if (rsa.Coefficient != null) key.RsaParameters.InverseQ = rsa.Coefficient.ToSignedBytes();
                if (rsa.PrivateExponent != null) key.RsaParameters.D = rsa.PrivateExponent.ToSignedBytes();
            }
            else if (data.GetKeyType() == 2)
            {
                // DSA private key
                DsaKeyData dsa = (DsaKeyData)data;
                key.keyType = 2;
                if (dsa.Prime != null) key.DsaParameters.P = dsa.Prime.ToSignedBytes();
                if (dsa.SubPrime != null) key.DsaParameters.Q = dsa.SubPrime.ToSignedBytes();
                if (dsa.Generator != null) key.DsaParameters.G = dsa.Generator.ToSignedBytes();
                if (dsa.PublicValue != null) key.DsaParameters.Y = dsa.PublicValue.ToSignedBytes();
                if (dsa.PrivateValue != null) key.DsaParameters.X = dsa.PrivateValue.ToSignedBytes();
            }
            else if (data.GetKeyType() == 3)
            {
                // ECDSA private key
                EcKeyData ec = (EcKeyData)data;
                key.keyType = ec.GetKeyType();
                // The curve id must be set before the three resize calls, because FieldSize()
                // depends on it to pad or trim each value to the curve's field length.
                key.EcdsaParameters.curveId = ec.CurveId;
                if (ec.PublicPointX != null) key.EcdsaParameters.publicX = EcParams.ResizeBigEndian(ec.PublicPointX.ToSignedBytes(), key.EcdsaParameters.FieldSize());
                if (ec.PublicPointY != null) key.EcdsaParameters.publicY = EcParams.ResizeBigEndian(ec.PublicPointY.ToSignedBytes(), key.EcdsaParameters.FieldSize());
                if (ec.PrivateValue != null) key.EcdsaParameters.privateValue = EcParams.ResizeBigEndian(ec.PrivateValue.ToSignedBytes(), key.EcdsaParameters.FieldSize());
            }
            else if (data.GetKeyType() == 4)
            {
                EdDsaKeyData ed = (EdDsaKeyData)data;
                key.keyType = ed.GetKeyType();
                // The curve id is taken from AlgorithmId, while the key type comes from
                // GetKeyType() on the EdDSA data object.
                key.EdDsaParameters.curveId = ed.AlgorithmId;
                if (ed.GetPrivateKey() != null)
                {
                    key.EdDsaParameters.edPublicValue = ed.PrivateKeyBytes;
                }

                if (ed.GetPublicKey() != null)
                {
                    key.EdDsaParameters.edPrivateValue = ed.PublicKeyBytes;
                }
            }
        }

        /// <summary>
        /// Parses a PuTTY PPK version 2 or 3 file one header at a time, in a fixed order. A header
        /// that is missing or out of place throws code 271. For encrypted files, the decryption and
        /// MAC keys come from Argon2 (version 3) or SHA-1 (version 2). The private blob is
        /// decrypted, the MAC is checked over all fields, and the key components are then read into
        /// the KeyStore.
        /// </summary>
        public static void DecodePuttyKey(KeyStore key, string text, string passphrase)
        {
            // From https://tools.ietf.org/id/draft-ietf-curdle-ssh-ppk-02.html
            int position = 0;
            // The single-element arrays act as output slots for ReadPpkField and ReadPpkLines.
            // Each helper returns the updated read position, which must be passed to the next
            // call.
            string[] lines = new string[] { string.Empty };
            string[] field = new string[] { string.Empty, string.Empty };
            position = CertificateIssuer.ReadPpkField(text, position, field);
            int version;
            if (CertificateIssuer.FieldEquals(field[0], "PuTTY-User-Key-File-3"))
            {
                version = 3;
            }
            else if (CertificateIssuer.FieldEquals(field[0], "PuTTY-User-Key-File-2"))
            {
                version = 2;
            }
            else
            {
                throw new CodecException(271, "Cannot open certificate store: PPK version is unknown.");
            }

            // The first header's value (the algorithm name) is kept for the MAC input. The key
            // type actually loaded is read later from the public blob.
            string algorithm = field[1];
            position = CertificateIssuer.ReadPpkField(text, position, field);
            if (!CertificateIssuer.FieldEquals(field[0], "Encryption"))
            {
                throw new CodecException(271, "Cannot open certificate store: PPK encoding method is unknown.");
            }

            string encryption = field[1];
            // Only "aes256-cbc" and "none" are accepted, and the comparison is case-sensitive.
            if (!encryption.Equals("aes256-cbc") && !encryption.Equals("none"))
            {
                throw new CodecException(271, "Cannot open certificate store: PPK encryption-type is unknown.");
            }

            position = CertificateIssuer.ReadPpkField(text, position, field);
            if (!CertificateIssuer.FieldEquals(field[0], "Comment"))
            {
                throw new CodecException(271, "Cannot open certificate store: PPK encoding method is unknown.");
            }

            string comment = field[1];
            position = CertificateIssuer.ReadPpkField(text, position, field);
            if (!CertificateIssuer.FieldEquals(field[0], "Public-Lines"))
            {
                throw new CodecException(271, "Cannot open certificate store: PPK encoding method is unknown.");
            }

            // The line count comes from int.Parse, so a non-numeric value throws FormatException
            // rather than CodecException.
            int lineCount = int.Parse(field[1]);
            // The public lines are trimmed and joined into one string in lines[0], with no
            // separators.
            position = CertificateIssuer.ReadPpkLines(text, position, lineCount, lines);
            string publicText = lines[0];
            // argonOutput stays null for version 2 files and for unencrypted files. The
            // key-derivation branch below tests it to choose between Argon2 and SHA-1 keys.
            byte[] argonOutput = null;

            // Version 3 and higher always use Argon2.
            if (version >= 3 && encryption.Equals("aes256-cbc"))
            {
                // Encrypted version 3 files are refused in FIPS-compliant mode, with the same code
                // 9999 used by the bcrypt path.
                if (CryptoProviderBase.useFipsCompliant)
                {
                    throw new CodecException(9999, CertificateIssuer.EncryptedKeyFipsMessage);
                }

                // The Argon2 headers must appear in this order: Key-Derivation, Memory, Passes,
                // Parallelism, Salt. The variant must be Argon2d, Argon2i or Argon2id.
                position = CertificateIssuer.ReadPpkField(text, position, field);
                if (!CertificateIssuer.FieldEquals(field[0], "Key-Derivation"))
                {
                    throw new CodecException(271, "Cannot open certificate store: PPK encoding method is unknown.");
                }

                string kdf = field[1];
                if (!kdf.Equals("Argon2d") && !kdf.Equals("Argon2i") && !kdf.Equals("Argon2id"))
                {
                    throw new CodecException(271, "Cannot open certificate store: PPK Key-Derivation is unknown.");
                }

                position = CertificateIssuer.ReadPpkField(text, position, field);
                if (!CertificateIssuer.FieldEquals(field[0], "Argon2-Memory"))
                {
                    throw new CodecException(271, "Cannot open certificate store: PPK encoding method is unknown.");
                }

                string memory = field[1];
                position = CertificateIssuer.ReadPpkField(text, position, field);
                if (!CertificateIssuer.FieldEquals(field[0], "Argon2-Passes"))
                {
                    throw new CodecException(271, "Cannot open certificate store: PPK encoding method is unknown.");
                }

                string passes = field[1];
                position = CertificateIssuer.ReadPpkField(text, position, field);
                if (!CertificateIssuer.FieldEquals(field[0], "Argon2-Parallelism"))
                {
                    throw new CodecException(271, "Cannot open certificate store: PPK encoding method is unknown.");
                }

                string parallelism = field[1];
                position = CertificateIssuer.ReadPpkField(text, position, field);
                if (!CertificateIssuer.FieldEquals(field[0], "Argon2-Salt"))
                {
                    throw new CodecException(271, "Cannot open certificate store: PPK encoding method is unknown.");
                }

                string argonSalt = field[1];
                try
                {
                    // 80 bytes are requested: 32 for the AES key, 16 for the IV and 32 for the MAC
                    // key. Any failure, including non-numeric Argon2 parameters or a salt that is
                    // not valid hex, is reported as a bad password with code 280.
                    argonOutput = CryptoEngine.DeriveArgon2(CryptoEngine.ParseArgon2Type(kdf), StringUtil.EncodeUtf8(passphrase), StringUtil.FromHex(argonSalt), int.Parse(passes), int.Parse(memory), int.Parse(parallelism), 80);
                }
                catch (Exception)
                {
                    throw new CodecException(280, CertificateIssuer.BadPasswordMessage);
                }
            }

            position = CertificateIssuer.ReadPpkField(text, position, field);
            if (!CertificateIssuer.FieldEquals(field[0], "Private-Lines"))
            {
                throw new CodecException(271, "Cannot open certificate store: PPK encoding method is unknown.");
            }

            lineCount = int.Parse(field[1]);
            // The private lines are read after the optional Argon2 headers, so for version 3
            // encrypted files those headers must come before Private-Lines.
            position = CertificateIssuer.ReadPpkLines(text, position, lineCount, lines);
            string privateText = lines[0];
            position = CertificateIssuer.ReadPpkField(text, position, field);
            if (!CertificateIssuer.FieldEquals(field[0], "Private-MAC"))
            {
                throw new CodecException(271, "Cannot open certificate store: PPK encoding method is unknown.");
            }

            string mac = field[1];
            // The MAC and the key readers below work on the outputs of EnsureUnsignedBytes. The
            // private blob is replaced by its decrypted form before the MAC is computed.
            byte[] privateBlob = CertificateIssuer.EnsureUnsignedBytes(StringUtil.EncodeUtf8(privateText));
            byte[] publicBlob = CertificateIssuer.EnsureUnsignedBytes(StringUtil.EncodeUtf8(publicText));
            byte[] macKey;
            if (encryption.Equals("aes256-cbc"))
            {
                CryptoEngine engine = new CryptoEngine();
                try
                {
                    byte[] aesKey = new byte[32];
                    byte[] aesIv = new byte[16];
                    // Argon2 output layout: bytes 0 to 31 are the AES key, 32 to 47 the IV and 48
                    // to 79 the MAC key.
                    if (argonOutput != null)
                    {
                        Array.Copy(argonOutput, 0, aesKey, 0, 32);
                        Array.Copy(argonOutput, 32, aesIv, 0, 16);
                        macKey = new byte[32];
                        Array.Copy(argonOutput, 48, macKey, 0, 32);
                    }
                    else
                    {
                        // Without Argon2 the AES key is two SHA-1 digests put together. The first
                        // 20 bytes of SHA1(00000000 || passphrase) are followed by the first 12
                        // bytes of SHA1(00000001 || passphrase), giving 32 bytes. The MAC key is
                        // SHA1 of the fixed label followed by the passphrase.
                        byte[] passphraseBytes = StringUtil.EncodeUtf8(passphrase);
                        CryptoEngine sha = new CryptoEngine();
                        sha.InitializeHash("SHA1");
                        sha.UpdateHashRange(new byte[4], 0, 4, false);
                        sha.UpdateHash(passphraseBytes, true);
                        NetHelpers.CopyBytes(sha.GetHashResult(), 0, aesKey, 0, 20);
                        sha.FinalizeProvider();
                        sha.UpdateHashRange(new byte[] { 0, 0, 0, 1 }, 0, 4, false);
                        sha.UpdateHash(passphraseBytes, true);
                        NetHelpers.CopyBytes(sha.GetHashResult(), 0, aesKey, 20, 12);
                        sha.FinalizeProvider();
                        sha.UpdateHash(StringUtil.EncodeUtf8("putty-private-key-file-mac-key"), false);
                        sha.UpdateHash(passphraseBytes, true);
                        macKey = sha.GetHashResult();
                    }

                    // Setting up the cipher and decrypting happen under the shared cipherLock, so
                    // concurrent calls do not run these steps at the same time.
                    lock (CertificateIssuer.cipherLock)
                    {
                        engine.InitializeSymmetric("aes", aesKey, aesIv, true, System.Security.Cryptography.CipherMode.CBC, System.Security.Cryptography.PaddingMode.None);
                        privateBlob = engine.DecryptBlocks(privateBlob, 0, privateBlob.Length, true);
                    }
                }
                catch (System.Exception decryptError)
                {
                    // Any decryption error is wrapped with code 271, and the original exception is
                    // kept as the inner exception.
                    string message = "Cannot open certificate store: Could not decrypt data (" + CodecException.FormatMessage(decryptError) + ").";
                    throw new CodecException(decryptError, 271, message);
                }
            }
            else
            {
                // Unencrypted version 3 files use an empty MAC key. Version 2 uses SHA-1 of the
                // fixed label with no passphrase. Version can only be 2 or 3 here, so this test
                // agrees with the version >= 3 test used earlier.
                if (version == 3)
                {
                    macKey = new byte[0];
                }
                else
                {
                    macKey = CryptoEngine.ComputeHash("sha1", StringUtil.EncodeUtf8("putty-private-key-file-mac-key"));
                }
            }

            // The MAC covers algorithm, encryption, comment, public blob and decrypted private
            // blob, each length-prefixed, in this order. It is HMAC-SHA256 for version 3 and
            // HMAC-SHA1 for version 2, and the lowercase hex result is compared case-insensitively
            // with the file's value.
            PacketBuffer macData = new PacketBuffer();
            macData.WriteString(algorithm);
            macData.WriteString(encryption);
            macData.WriteString(comment);
            macData.WriteLengthPrefixed(publicBlob);
            macData.WriteLengthPrefixed(privateBlob);
            string computedMac = StringUtil.ToLowerHex(CryptoEngine.ComputeHmac(
                version == 3 ? "hmacsha256" : "hmacsha1",
                macKey,
                macData.ToArray()));
            if (!StringUtil.EqualsNoCase(mac, computedMac))
            {
                // For encrypted files a MAC mismatch is reported as a wrong password (code 280).
                // For unencrypted files it is reported as a corrupt MAC (code 271).
                if (encryption.Equals("aes256-cbc"))
                {
                    throw new CodecException(280, CertificateIssuer.BadPasswordMessage);
                }
                else
                {
                    throw new CodecException(271, "Cannot open certificate store: Failed to verify PPK MAC.");
                }
            }

            PacketBuffer privateReader = new PacketBuffer(privateBlob);
            PacketBuffer publicReader = new PacketBuffer(publicBlob);

            string keyTypeName = "";
            try
            {
                // The public blob starts with the key type name. That name, not the algorithm
                // header, selects the branch below, and the public reader is left positioned at
                // the first key component.
                keyTypeName = publicReader.ReadString();
            }
            catch (CodecException ex)
            {
                string message = "Cannot open certificate store: Unknown key structure. Please verify that the PEM data is correctly encoded.";
                throw new CodecException(ex, 271, message);
            }

            if (StringUtil.EqualsNoCase(keyTypeName, "ssh-rsa"))
            {
                key.keyType = 1;
                try
                {
                    // RSA: e and n come from the public blob, and d, p, q and iqmp from the
                    // private blob, in that order. DP and DQ are not set.
                    key.RsaParameters.Exponent = publicReader.ReadLengthPrefixed();
                    key.RsaParameters.Modulus = publicReader.ReadLengthPrefixed();
                    key.RsaParameters.D = privateReader.ReadLengthPrefixed();
                    key.RsaParameters.P = privateReader.ReadLengthPrefixed();
                    key.RsaParameters.Q = privateReader.ReadLengthPrefixed();
                    key.RsaParameters.InverseQ = privateReader.ReadLengthPrefixed();
                }
                catch (System.Exception)
                {
                    throw new CodecException(280, CertificateIssuer.BadPasswordMessage);
                }
            }
            else if (StringUtil.EqualsNoCase(keyTypeName, "ssh-dss"))
            {
                key.keyType = 2;
                try
                {
                    // DSA: p, q, g and y come from the public blob, and only x from the private
                    // blob.
                    key.DsaParameters.P = publicReader.ReadLengthPrefixed();
                    key.DsaParameters.Q = publicReader.ReadLengthPrefixed();
                    key.DsaParameters.G = publicReader.ReadLengthPrefixed();
                    key.DsaParameters.Y = publicReader.ReadLengthPrefixed();
                    key.DsaParameters.X = privateReader.ReadLengthPrefixed();
                }
                catch (System.Exception)
                {
                    throw new CodecException(280, CertificateIssuer.BadPasswordMessage);
                }
            }
            else if (StringUtil.EqualsNoCase(keyTypeName, "ssh-ed25519") || StringUtil.EqualsNoCase(keyTypeName, "ssh-ed448"))
            {
                key.keyType = 4;
                byte[] privateBytes, publicBytes;
                try
                {
                    // EdDSA: the first private-blob field is the private value and the next
                    // public-blob field is the public value. Curve id 3 means Ed25519 and 4 means
                    // Ed448.
                    privateBytes = privateReader.ReadLengthPrefixed();
                    publicBytes = publicReader.ReadLengthPrefixed();
                }
                catch (System.Exception)
                {
                    throw new CodecException(280, CertificateIssuer.BadPasswordMessage);
                }

                key.EdDsaParameters.curveId = StringUtil.EqualsNoCase(keyTypeName, "ssh-ed25519") ? 3 : 4;
                key.EdDsaParameters.edPublicValue = publicBytes;
                key.EdDsaParameters.edPrivateValue = privateBytes;
            }
            else if (StringUtil.EqualsNoCase(keyTypeName, "ecdsa-sha2-" + "nistp256") || StringUtil.EqualsNoCase(keyTypeName, "ecdsa-sha2-" + "nistp384") || StringUtil.EqualsNoCase(keyTypeName, "ecdsa-sha2-" + "nistp521"))
            {
                key.keyType = 3;
                try
                {
                    // ECDSA: the curve name string follows the key type in the public blob, then
                    // comes the encoded point. The private blob holds only the scalar.
                    key.EcdsaParameters.curveId = EcKeyData.GetCurveId(publicReader.ReadString());
                    key.EcdsaParameters.SetPublicPoint(publicReader.ReadLengthPrefixed());
                    key.EcdsaParameters.privateValue = privateReader.ReadLengthPrefixed();
                }
                catch (System.Exception)
                {
                    throw new CodecException(280, CertificateIssuer.BadPasswordMessage);
                }
            }
            else
            {
                throw new CodecException(271, "Cannot open certificate store: Unrecognized SSH public key algorithm.");
            }
        }

        /// <summary>
        /// Reads the next line and splits it at the first colon into a trimmed name (field[0]) and
        /// value (field[1]). For example, "Comment: a:b" gives "Comment" and "a:b". A line with no
        /// colon leaves both slots empty, so the caller's FieldEquals check fails and a format
        /// error is raised.
        /// </summary>
        private static int ReadPpkField(string text, int position, string[] field)
        {
            field[0] = "";
            field[1] = "";
            string[] line = new string[] { "" };
            position = CertificateIssuer.ReadLine(text, position, line);
            line[0] = line[0].Trim();
            int colon = line[0].IndexOf(":", System.StringComparison.Ordinal);
            if (colon < 0)
            {
                return position;
            }

            field[0] = StringUtil.Slice(line[0], 0, colon).Trim();
            field[1] = StringUtil.TextFrom(line[0], colon + 1).Trim();
            return position;
        }

        /// <summary>
        /// Reads count lines, trims each one and joins them into data[0]. A count of 0 gives an
        /// empty string. The returned position points just past the last line read.
        /// </summary>
        private static int ReadPpkLines(string text, int position, int count, string[] data)
        {
            string[] line = new string[] { string.Empty };
            data[0] = string.Empty; // data

            // Get the data
            for (int i = 0; i < count; i++)
            {
                position = CertificateIssuer.ReadLine(text, position, line);
                line[0] = line[0].Trim();
                data[0] += line[0];
            }

            return position;
        }

        /// <summary>
        /// The comparison is ordinal and case-sensitive, so "comment:" does not match "Comment".
        /// </summary>
        private static bool FieldEquals(string value, string expected)
        {
            return value.Equals(expected);
        }

        /// <summary>
        /// Loads a JWK from JSON. kty sets keyType: "RSA" gives 1, "EC" gives 3 and "OKP" gives 4.
        /// Each top-level member is then visited: fields relevant to the key type are
        /// base64url-decoded into the KeyStore, and every member's raw value is also stored in
        /// metadata. Afterwards, required RSA and EC fields are checked, and the x5c, nbf and exp
        /// members are turned into certificate-chain and validity metadata.
        /// </summary>
        public static void ParseJwk(KeyStore key, string json)
        {
            JsonCursor reader = new JsonCursor(null, new object());
            reader.SetReadOptionsValue(1);
            reader.SetAllowEmptyValuesOption(true);
            // The DOM option keeps the parsed tree, so the code can move to nodes by path such as
            // "/json/kty" and move between members afterwards.
            reader.SetBuildDomOption(true);
            reader.FeedText(json);
            if (reader.TryMoveToNode("/json/kty"))
            {
                string kty = reader.SelectedNodeValue();
                // kty values are compared case-sensitively. There is no DSA mapping, so a JWK can
                // never produce keyType 2.
                if (kty.Equals("RSA"))
                {
                    key.keyType = 1;
                }
                else if (kty.Equals("EC"))
                {
                    key.keyType = 3;
                }
                else if (kty.Equals("OKP"))
                {
                    key.keyType = 4;
                }
                else
                {
                    throw new CodecException(271, "Unsupported 'kty'.");
                }
            }
            else
            {
                throw new CodecException(271, "No 'kty' found.");
            }

            reader.MoveToNode("/json/");
            // The children of the root object are listed, and each one is reselected by path below
            // so that SelectedNodeValue returns that member's value.
            ObjectList2 members = reader.SelectedNodeInfo();
            for (int i = 0; i < members.Count; i++)
            {
                JsonNode node = (JsonNode)members[i];
                string name = node.R();
                reader.MoveToNode("/json/" + name);
                string value = reader.SelectedNodeValue();
                // Names not listed for the current key type are ignored for key material but are
                // still written to metadata at the end of the loop.
                if (key.keyType == 3)
                {
                    // ECDSA key.
                    if ("crv".Equals(name))
                    {
                        // Each supported curve name maps to a fixed curveId. An unlisted name
                        // aborts with code 271.
                        if ("P-256".Equals(value))
                        {
                            key.EcdsaParameters.curveId = 0;
                        }
                        else if ("P-384".Equals(value))
                        {
                            key.EcdsaParameters.curveId = 1;
                        }
                        else if ("P-521".Equals(value))
                        {
                            key.EcdsaParameters.curveId = 2;
                        }
                        else if ("secp256k1".Equals(value))
                        {
                            key.EcdsaParameters.curveId = 10;
                        }
                        else if ("BP-256".Equals(value))
                        {
                            key.EcdsaParameters.curveId = 14;
                        }
                        else if ("BP-384".Equals(value))
                        {
                            key.EcdsaParameters.curveId = 16;
                        }
                        else if ("BP-512".Equals(value))
                        {
                            key.EcdsaParameters.curveId = 17;
                        }
                        else
                        {
                            throw new CodecException(271, "Unsupported 'crv' value.");
                        }
                    }
                    else if ("x".Equals(name))
                    {
                        key.EcdsaParameters.publicX = StringUtil.DecodeBase64Url(value);
                    }
                    else if ("y".Equals(name))
                    {
                        key.EcdsaParameters.publicY = StringUtil.DecodeBase64Url(value);
                    }
                    else if ("d".Equals(name))
                    {
                        key.EcdsaParameters.privateValue = StringUtil.DecodeBase64Url(value);
                    }
                }

                if (key.keyType == 1)
                {
                    // RSA key.
                    byte[] bytes = StringUtil.DecodeBase64Url(value);
                    if ("n".Equals(name))
                    {
                        key.RsaParameters.Modulus = bytes;
                    }
                    else if ("e".Equals(name))
                    {
                        key.RsaParameters.Exponent = bytes;
                    }
                    else if ("d".Equals(name))
                    {
                        key.RsaParameters.D = bytes;
                    }
                    else if ("p".Equals(name))
                    {
                        key.RsaParameters.P = bytes;
                    }
                    else if ("q".Equals(name))
                    {
                        key.RsaParameters.Q = bytes;
                    }
                    else if ("dp".Equals(name))
                    {
                        key.RsaParameters.DP = bytes;
                    }
                    else if ("dq".Equals(name))
                    {
                        key.RsaParameters.DQ = bytes;
                    }
                    else if ("qi".Equals(name))
                    {
                        key.RsaParameters.InverseQ = bytes;
                    }
                }

                if (key.keyType == 4)
                {
                    // Ed* key.
                    if ("crv".Equals(name))
                    {
                        if ("Ed25519".Equals(value))
                        {
                            key.EdDsaParameters.curveId = 3;
                        }
                        else if ("Ed448".Equals(value))
                        {
                            key.EdDsaParameters.curveId = 4;
                        }
                        else if ("X25519".Equals(value))
                        {
                            key.EdDsaParameters.curveId = 5;
                        }
                        else if ("X448".Equals(value))
                        {
                            key.EdDsaParameters.curveId = 5;
                        }
                        else
                        {
                            throw new CodecException(271, "Unsupported 'crv' value.");
                        }
                    }
                    else if ("x".Equals(name))
                    {
                        // For OKP keys "x" is the public value and "d" the private value. A JWK
                        // without "d" gives a public-only key.
                        key.EdDsaParameters.edPublicValue = StringUtil.DecodeBase64Url(value);
                    }
                    else if ("d".Equals(name))
                    {
                        key.EdDsaParameters.edPrivateValue = StringUtil.DecodeBase64Url(value);
                    }
                }

                // The metadata key combines the reader's TokenStartPosition with the member name.
                // The lookups below look for x5c under position 1 and for nbf and exp under
                // position 3.
                NetHelpers.SyncSet(key.metadata, "JWK_" + reader.TokenStartPosition().ToString() + "_" + name, value);
            }

            // RSA keys must carry n and e, and EC keys must carry x and y. OKP keys are not
            // checked here.
            if (key.keyType == 1)
            {
                if (key.RsaParameters.Modulus == null || key.RsaParameters.Exponent == null)
                {
                    throw new CodecException(271, "RSA's 'n' and/or 'e' header is missing.");
                }
            }

            if (key.keyType == 3)
            {
                if (key.EcdsaParameters.publicX == null || key.EcdsaParameters.publicY == null)
                {
                    throw new CodecException(271, "ECDSA's 'x' and/or 'y' header is missing.");
                }
            }

            // The x5c value is stripped of enclosing brackets, quotes and line breaks, split on
            // commas, and each entry is wrapped in PEM certificate armor. The first certificate's
            // validity period is copied into JWK-NotBefore and JWK-NotAfter.
            if (NetHelpers.SyncContains(key.metadata, "JWK_" + 1.ToString() + "_x5c"))
            {
                string chainText = (string)NetHelpers.SyncGet(key.metadata, "JWK_" + 1.ToString() + "_x5c");
                chainText = StringUtil.TrimEndChars(chainText, new char[] { '[', ']', '"', '\r', '\n' });
                string[] chain = StringUtil.SplitText(chainText, ",", true);
                for (int c = 0; c < chain.Length; c++)
                {
                    chain[c] = "-----BEGIN CERTIFICATE-----\r\n" + StringUtil.TrimEndChars(chain[c], new char[] { ' ', '"' }) + "\r\n-----END CERTIFICATE-----";
                }

                NetHelpers.SyncSet(key.metadata, "JWK-CertChain", chain);

                // first cert in chain
                Certificate2 certificate = new Certificate2(7, chain[0], string.Empty, "*");
                NetHelpers.SyncSet(key.metadata, "JWK-NotBefore", certificate.GetValidFrom());
                NetHelpers.SyncSet(key.metadata, "JWK-NotAfter", certificate.GetValidTo());
            }

            // nbf and exp are in seconds and are multiplied by 1000 to get milliseconds, so nbf 60
            // becomes 60000. These steps run after the x5c block, so their values replace any
            // validity dates taken from the certificate.
            if (NetHelpers.SyncContains(key.metadata, "JWK_" + 3.ToString() + "_nbf"))
            {
                string notBefore = (string)NetHelpers.SyncGet(key.metadata, "JWK_" + 3.ToString() + "_nbf");
                NetHelpers.SyncSet(key.metadata, "JWK-NotBefore", new FlexibleDateTime(StringUtil.ParseLong(notBefore) * 1000L).FormatWithZone("dd-MMM-yyyy HH:mm:ss"));
            }

            if (NetHelpers.SyncContains(key.metadata, "JWK_" + 3.ToString() + "_exp"))
            {
                string notAfter = (string)NetHelpers.SyncGet(key.metadata, "JWK_" + 3.ToString() + "_exp");
                NetHelpers.SyncSet(key.metadata, "JWK-NotAfter", new FlexibleDateTime(StringUtil.ParseLong(notAfter) * 1000L).FormatWithZone("dd-MMM-yyyy HH:mm:ss"));
            }
        }

        /// <summary>
        /// Text containing "PRIVATE KEY" goes to ParseKeyString and anything else to
        /// ParseKeyDocument. In both cases ApplyKeyData resets the store and loads the result.
        /// </summary>
        public static void LoadPem(KeyStore key, string pem)
        {
            KeyDataBase data = null;

            // Private key
            if (pem.Contains("PRIVATE KEY"))
            {
                data = CertificateIssuer.ParseKeyString(pem);
            }
            else
            {
                data = CertificateIssuer.ParseKeyDocument(pem);
            }

            CertificateIssuer.ApplyKeyData(key, data);
        }

        /// <summary>
        /// Decodes a PKCS#8 private key. When encrypted is true, the EncryptedPrivateKeyInfo
        /// wrapper is parsed first and decrypted with either PBES2 (PBKDF2 plus one of three
        /// ciphers) or one of six PBES1 schemes. The decrypted PrivateKeyInfo's algorithm OID then
        /// picks the key type. Every exception, including CodecExceptions raised inside, is
        /// rewrapped with code 271 and this method's message prefix.
        /// </summary>
        public static void DecodePkcs8(KeyStore key, byte[] data, bool normalize, bool encrypted, string password)
        {
            // https://tools.ietf.org/html/rfc5208
            // PrivateKeyInfo ::= SEQUENCE {
            //      version                   Version,
            //      privateKeyAlgorithm       PrivateKeyAlgorithmIdentifier,
            //      privateKey                PrivateKey,
            //      attributes           [0]  IMPLICIT Attributes OPTIONAL 
            //  }

            // EncryptedPrivateKeyInfo ::= SEQUENCE {
            //      encryptionAlgorithm  EncryptionAlgorithmIdentifier,
            //      encryptedData        EncryptedData }
            AsnCodec asn = null;
            try
            {
                if (normalize)
                {
                    // With normalize set, the input is passed through EnsureUnsignedBytes before
                    // any ASN.1 parsing.
                    data = CertificateIssuer.EnsureUnsignedBytes(data);
                }

                if (encrypted)
                {
                    asn = new AsnCodec(data);
                    // data is replaced by the encrypted octet string, the second element of the
                    // outer sequence, before the algorithm parameters are read. The original bytes
                    // are still reachable through asn.
                    data = asn.ReadSubReader(0).ReadBytesAt(1); // Octect string of the privateKey

                    string schemeOid = asn.ReadSubReader(0).ReadSubReader(0).ReadOidString();
                    AsnCodec parameters = null;
                    string hashName = string.Empty;
                    byte[] iv = null;
                    byte[] salt = null;
                    int iterations = 0;
                    string cipherName = string.Empty;

                    // This OID is PBES2. Any other scheme OID is handled by the PBES1 branch or
                    // rejected.
                    if (schemeOid.Equals("1.2.840.113549.1.5.13"))
                    {
                        // PBES2, defined in https://tools.ietf.org/html/rfc8018
                        //  PBES2-params ::= SEQUENCE{
                        //      keyDerivationFunc AlgorithmIdentifier{ { PBES2-KDFs } },
                        //      encryptionScheme AlgorithmIdentifier{ { PBES2-Encs } } }
                        //  PBKDF2-params ::= SEQUENCE {
                        //      salt CHOICE {
                        //          specified OCTET STRING,
                        //          otherSource AlgorithmIdentifier{{PBKDF2-SaltSources}}},
                        //      iterationCount INTEGER(1..MAX,
                        //      keyLength INTEGER(1..MAX) OPTIONAL,
                        //      prf AlgorithmIdentifier{{PBKDF2-PRFs}} DEFAULT algid-hmacWithSHA1 }
                        string kdfOid = asn.ReadSubReader(0).ReadSubReader(0).ReadSubReader(1).ReadSubReader(0).ReadOidString();
                        // From the PBKDF2 parameters, the salt (first element) and iteration count
                        // (second element) are read.
                        parameters = asn.ReadSubReader(0).ReadSubReader(0).ReadSubReader(1).ReadSubReader(0).ReadSubReader(1);
                        salt = parameters.ReadContent(); // octectString
                        iterations = parameters.ReadInteger();

                        // Now this tells us what algorithm has been used for MAC generation.
                        hashName = "hmacsha1";

                        // Check if there's more tags, otherwise don't fail.
                        try
                        {
                            // Only the element at index 2 is checked. If it carries OID
                            // 1.2.840.113549.2.9, hmacsha256 is used. A missing element or any
                            // other OID keeps hmacsha1, and read errors are swallowed.
                            if (parameters.ReadSubReader(2).ReadOidString().Equals("1.2.840.113549.2.9"))
                            {
                                hashName = "hmacsha256";
                            }
                        }
                        catch (System.Exception)
                        {
                            // No need to worry - tags unavailable
                        }

                        // The encryptionScheme identifier provides the cipher OID and, as its
                        // parameter, the IV.
                        AsnCodec cipherInfo = asn.ReadSubReader(0).ReadSubReader(0).ReadSubReader(1).ReadSubReader(1);
                        cipherName = cipherInfo.ReadOidString(); // OID of encryption algorithm used
                        iv = cipherInfo.ReadContent();   // IV for encryption
                        // Only PBKDF2 (1.2.840.113549.1.5.12) is accepted as the key derivation
                        // function.
                        if (!kdfOid.Equals("1.2.840.113549.1.5.12") || !schemeOid.Equals("1.2.840.113549.1.5.13"))
                        {
                            throw new CodecException(271, "Failed to decode PKCS8 private key: Unsupported PBKDF or PBES2 algorithm.");
                        }

                        // Now it's determining layer 2 of PBES2 (i.e. the inner part), what encryption scheme we've used
                        // to generate the key - one of DES-EDE3-CBC, AES-128-CBC or AES-256-CBC.
                        if (cipherName.Equals("1.2.840.113549.3.7"))
                        {
                            // The cipher OIDs are mapped to the names DecryptPrivateKeyCore
                            // expects. Any other OID is rejected and its value included in the
                            // message.
                            cipherName = "DES-EDE3-CBC";
                        }
                        else if (cipherName.Equals("2.16.840.1.101.3.4.1.2"))
                        {
                            cipherName = "AES-128-CBC";
                        }
                        else if (cipherName.Equals("2.16.840.1.101.3.4.1.42"))
                        {
                            cipherName = "AES-256-CBC";
                        }
                        else
                        {
                            throw new CodecException(271, "Failed to decode PKCS8 private key: Unsupported encryption algorithm. (OID: " + cipherName + ")");
                        }
                    }
                    else
                    {
                        // Along with the EncryptionAlgorithmIdentifier we have an:
                        // EncryptedData ::= OCTET STRING
                        parameters = asn.ReadSubReader(0).ReadSubReader(0).ReadSubReader(1);
                        // PBES1 parameters are a salt and an iteration count. iv stays null on
                        // this path.
                        salt = parameters.ReadContent();
                        iterations = parameters.ReadInteger();
                        // Each PBES1 OID fixes a pair of hash and cipher: MD2, MD5 or SHA1
                        // combined with DES-CBC or RC2-CBC.
                        if (schemeOid.Equals("1.2.840.113549.1.5.1"))
                        {
                            hashName = "MD2";
                            cipherName = "DES-CBC";
                        }
                        else if (schemeOid.Equals("1.2.840.113549.1.5.4"))
                        {
                            hashName = "MD2";
                            cipherName = "RC2-CBC";
                        }
                        else if (schemeOid.Equals("1.2.840.113549.1.5.3"))
                        {
                            hashName = "MD5";
                            cipherName = "DES-CBC";
                        }
                        else if (schemeOid.Equals("1.2.840.113549.1.5.6"))
                        {
                            hashName = "MD5";
                            cipherName = "RC2-CBC";
                        }
                        else if (schemeOid.Equals("1.2.840.113549.1.5.10"))
                        {
                            hashName = "SHA1";
                            cipherName = "DES-CBC";
                        }
                        else if (schemeOid.Equals("1.2.840.113549.1.5.11"))
                        {
                            hashName = "SHA1";
                            cipherName = "RC2-CBC";
                        }
                        else
                        {
                            throw new CodecException(271, "Failed to decode PKCS8 private key: Unsupported pbesType oid: " + schemeOid + ".");
                        }
                    }

                    data = CertificateIssuer.DecryptPrivateKeyCore(data, password, cipherName, salt, false, hashName, iterations, iv);
                }

                // The decrypted (or plain) PrivateKeyInfo's algorithm OID is converted to a key
                // type, which then selects how LoadKeyOfType reads the key bytes.
                int keyType = CertificateIssuer.OidToKeyType(CertificateIssuer.ReadPrivateKeyOid(data));
                CertificateIssuer.LoadKeyOfType(key, keyType, data);
            }
            catch (System.Exception ex)
            {
                throw new CodecException(271, "Failed to decode PKCS8 private key: " + CodecException.FormatMessage(ex));
            }
        }

        /// <summary>
        /// Reads "SSH2 ENCRYPTED PRIVATE" data: a fixed header integer, version, key type name,
        /// cipher name and the encrypted key blob. The blob is decrypted with the password, and its
        /// fields are read with ReadBitBytes according to the key type prefix. Read errors inside a
        /// branch are reported as a wrong password (code 280).
        /// </summary>
        public static void DecodeSsh2Encrypted(KeyStore key, byte[] data, string password)
        {
            data = CertificateIssuer.EnsureUnsignedBytes(data);
            PacketBuffer reader = new PacketBuffer(data);
            // The first Int32 must equal this fixed header value, or the data is rejected with
            // code 271.
            if (!(reader.ReadInt32() == 1064303083))
            {
                string message = "Cannot open certificate store: Invalid header in \"SSH2 ENCRYPTED PRIVATE\" data.";
                throw new CodecException(271, message);
            }

            int version = reader.ReadInt32(); // version
            string keyTypeName = reader.ReadString();
            string cipherName = reader.ReadString();
            data = reader.ReadLengthPrefixed();
            data = CertificateIssuer.DecryptPrivateKey(data, password, cipherName, null, true);
            // The key type name is lowercased with the invariant culture before the prefix checks,
            // so the prefixes match regardless of case.
            keyTypeName = keyTypeName.ToLower(System.Globalization.CultureInfo.InvariantCulture);
            PacketBuffer keyReader = new PacketBuffer(data);
            if (keyTypeName.StartsWith("if-modn{sign{rsa", System.StringComparison.Ordinal))
            {
                // Cross-platform rsa private bytes
                try
                {
                    key.keyType = 1;
                    // A leading Int32 is skipped. The RSA fields follow in the order e, d, n,
                    // iqmp, q, p.
                    keyReader.ReadInt32();
                    key.RsaParameters.Exponent = keyReader.ReadBitBytes();
                    key.RsaParameters.D = keyReader.ReadBitBytes();
                    key.RsaParameters.Modulus = keyReader.ReadBitBytes();
                    key.RsaParameters.InverseQ = keyReader.ReadBitBytes();
                    key.RsaParameters.Q = keyReader.ReadBitBytes();
                    key.RsaParameters.P = keyReader.ReadBitBytes();
                }
                catch (Exception)
                {
                    string message = "Error decoding key: Password was incorrect.";
                    throw new CodecException(280, message);
                }
            }
            else if (keyTypeName.StartsWith("dl-modp{sign{dsa", System.StringComparison.Ordinal))
            {
                try
                {
                    key.keyType = 2;
                    // Two leading Int32 values are skipped. The DSA fields follow in the order p,
                    // g, q, y, x.
                    keyReader.ReadInt32();
                    keyReader.ReadInt32();
                    key.DsaParameters.P = keyReader.ReadBitBytes();
                    key.DsaParameters.G = keyReader.ReadBitBytes();
                    key.DsaParameters.Q = keyReader.ReadBitBytes();
                    key.DsaParameters.Y = keyReader.ReadBitBytes();
                    key.DsaParameters.X = keyReader.ReadBitBytes();
                }
                catch (Exception)
                {
                    string message = "Error decoding key: Password was incorrect.";
                    throw new CodecException(280, message);
                }
            }
            else if (keyTypeName.StartsWith("ec-modp", System.StringComparison.Ordinal))
            {
                try
                {
                    key.keyType = 3;
                    keyReader.ReadInt32();
                    keyReader.ReadInt32();
                    // Only the curve name and the private scalar are stored. The curve id must be
                    // set before FieldSize() resizes the scalar and before ComputePublicPoint
                    // rebuilds the public point from it.
                    key.EcdsaParameters.curveId = EcKeyData.GetCurveId(keyReader.ReadString());
                    key.EcdsaParameters.privateValue = EcParams.ResizeBigEndian(keyReader.ReadBitBytes(), key.EcdsaParameters.FieldSize());
                    key.EcdsaParameters.ComputePublicPoint();
                }
                catch (Exception)
                {
                    string message = "Error decoding key: Password was incorrect.";
                    throw new CodecException(280, message);
                }
            }
            else
            {
                throw new CodecException(280, "Unsupported key type.");
            }
        }

        /// <summary>
        /// Parses a one-line OpenSSH public key of the form "type token [comment]". Only the listed
        /// type prefixes, each followed by a space, are accepted. The comment is stored in
        /// metadata, and the token is passed as UTF-8 bytes to ParseSshPublicKeyBlob, where the key
        /// type inside the blob decides how the key is read.
        /// </summary>
        public static void ParsePublicKeyLine(KeyStore key, string line)
        {
            line = line.Trim();

            if (line.StartsWith("ssh-rsa ", System.StringComparison.Ordinal) ||
                line.StartsWith("ssh-dsa ", System.StringComparison.Ordinal) ||
                line.StartsWith("ssh-dss ", System.StringComparison.Ordinal) ||
                line.StartsWith("ssh-ed25519 ", System.StringComparison.Ordinal) ||
                line.StartsWith("ssh-ed448 ", System.StringComparison.Ordinal) ||
                line.StartsWith("ecdsa-sha2-nistp256 ", System.StringComparison.Ordinal) ||
                line.StartsWith("ecdsa-sha2-nistp384 ", System.StringComparison.Ordinal) ||
                line.StartsWith("ecdsa-sha2-nistp521 ", System.StringComparison.Ordinal))
            {
                // Trace for "ssh-rsa AAAA my key": the first space is at 7, so the token starts at
                // 8. The next space is at 12, so the comment is "my key" (everything after that
                // space) and the token is "AAAA".
                int space = line.IndexOf(' ');
                int start = space + 1;
                space = line.IndexOf(' ', start);
                // The comment is stored only when a second space exists and the trimmed remainder
                // is not empty. With no second space the token runs to the end of the line.
                if (space > 0 && StringUtil.Slice(line, space + 1, line.Length).Trim().Length > 0)
                {
                    NetHelpers.SyncSet(key.metadata, "Comment", StringUtil.Slice(line, space + 1, line.Length).Trim());
                }

                line = StringUtil.Slice(line, start, space > 0 ? space : line.Length);
                CertificateIssuer.ParseSshPublicKeyBlob(key, StringUtil.Utf8Bytes(line));
            }
            else
            {
                string message = "Cannot open certificate store: Unrecognized SSH public key algorithm.";
                throw new CodecException(271, message);
            }
        }

        /// <summary>
        /// Reads an SSH public key blob: a key type name followed by public components only. For
        /// RSA, DSA and ECDSA, read errors are wrapped with code 280. An unknown type name gives
        /// code 271.
        /// </summary>
        public static void ParseSshPublicKeyBlob(KeyStore key, byte[] blob)
        {
            blob = CertificateIssuer.EnsureUnsignedBytes(blob);
            PacketBuffer reader = new PacketBuffer(blob);
            string keyTypeName = "";
            try
            {
                keyTypeName = reader.ReadString();
            }
            catch (CodecException ex)
            {
                string message = "Cannot open certificate store: Unknown key structure. Please verify that the PEM data is correctly encoded.";
                throw new CodecException(ex, 271, message);
            }

            if (StringUtil.EqualsNoCase(keyTypeName, "ssh-rsa"))
            {
                try
                {
                    key.keyType = 1;
                    key.RsaParameters.Exponent = reader.ReadLengthPrefixed();
                    key.RsaParameters.Modulus = reader.ReadLengthPrefixed();
                }
                catch (System.Exception)
                {
                    string message = "Error decoding key: Password was incorrect.";
                    throw new CodecException(280, message);
                }
            }
            else if (StringUtil.EqualsNoCase(keyTypeName, "ssh-dss"))
            {
                try
                {
                    key.keyType = 2;
                    key.DsaParameters.P = reader.ReadLengthPrefixed();
                    key.DsaParameters.Q = reader.ReadLengthPrefixed();
                    key.DsaParameters.G = reader.ReadLengthPrefixed();
                    key.DsaParameters.Y = reader.ReadLengthPrefixed();
                }
                catch (System.Exception)
                {
                    string message = "Error decoding key: Password was incorrect.";
                    throw new CodecException(280, message);
                }
            }
            else if (keyTypeName.StartsWith("ecdsa-sha2-", System.StringComparison.Ordinal))
            {
                try
                {
                    key.keyType = 3;
                    key.EcdsaParameters.curveId = EcKeyData.GetCurveId(reader.ReadString());
                    key.EcdsaParameters.SetPublicPoint(reader.ReadLengthPrefixed());
                }
                catch (System.Exception)
                {
                    string message = "Error decoding key: Password was incorrect.";
                    throw new CodecException(280, message);
                }
            }
            else if (StringUtil.EqualsNoCase(keyTypeName, "ssh-ed25519") || StringUtil.EqualsNoCase(keyTypeName, "ssh-ed448"))
            {
                // The Ed branch has no try block, so a read failure here propagates without being
                // rewrapped. edPrivateValue is cleared because a public blob carries no private
                // part.
                key.keyType = 4;
                key.EdDsaParameters.curveId = StringUtil.EqualsNoCase(keyTypeName, "ssh-ed25519") ? 3 : 4;
                key.EdDsaParameters.edPublicValue = reader.ReadLengthPrefixed();
                key.EdDsaParameters.edPrivateValue = null;
            }
            else
            {
                string message = "Cannot open certificate store: Unrecognized SSH public key algorithm.";
                throw new CodecException(271, message);
            }
        }
    }
}
