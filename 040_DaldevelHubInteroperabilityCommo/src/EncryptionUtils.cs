/*
 * Groups the program's symmetric encryption, hashing and random-byte helpers as static methods
 * over some shared state. The string, byte and stream Encrypt and Decrypt methods use TripleDES
 * ECB transforms. Those transforms are keyed with an MD5 of the key text and cached per key in two
 * locked dictionaries, which the Reset and Clear methods evict. The AesWithIV pair puts a fresh
 * 16-byte IV in front of the ciphertext and reads it back. The Gibberish pair writes and reads the
 * OpenSSL-style "Salted__" layout with an MD5-based key and IV derivation, and the WithSalt pair
 * derives a Rijndael key from a pass phrase. Hash helpers keep per-thread MD5 and SHA-512
 * instances, while salts and random bytes come from one shared RNG provider.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Daldevel.Hub.Interoperability.Common
{
    public static class EncryptionUtils
    {
        /// <summary>
        /// Used as the AES IV length, the GenerateSalt length, the IV length from the Gibberish key
        /// derivation, and the "Salted__" header plus salt length (8 + 8 = 16).
        /// </summary>
        private const int SALT_SIZE_IN_BYTES = 16;
        /// <summary>
        /// Maps the raw key text to a TripleDES decryptor built once by GetDecryptorTransform;
        /// access to the dictionary is done under a lock on the dictionary itself.
        /// </summary>
        private static readonly Dictionary<string, ICryptoTransform> decryptorTransforms = new Dictionary<string, ICryptoTransform>();
        private static readonly Dictionary<string, ICryptoTransform> encryptorTransforms = new Dictionary<string, ICryptoTransform>();
        private static readonly byte[] GibberishAesSaltedBytes = { 0x53, 0x61, 0x6c, 0x74, 0x65, 0x64, 0x5f, 0x5f }; //"Salted__" in Ascii
        /// <summary>
        /// Null until IsDPAPISupported first runs its probe, then holds the result for the rest of
        /// the process.
        /// </summary>
        private static bool? isDPAPISupported;
        /// <summary>
        /// Hash instances are ThreadStatic, so each thread lazily gets its own MD5,
        /// MD5CryptoServiceProvider and SHA-512 object and never shares one hashing state with
        /// another thread.
        /// </summary>
        [ThreadStatic]
        private static MD5? md5;
        [ThreadStatic]
        private static MD5CryptoServiceProvider? mdfiveCryptoServiceProvider;
        [ThreadStatic]
        private static SHA512CryptoServiceProvider? sha512;
        private static RNGCryptoServiceProvider? rngProvider;
        /// <summary>
        /// Created on first use and then reused by GetBytes for every salt and random buffer.
        /// </summary>
        private static RNGCryptoServiceProvider RngProvider => rngProvider ?? (rngProvider = new RNGCryptoServiceProvider());

        /// <summary>
        /// Probes file encryption once by creating an empty file under the local application data
        /// folder and calling File.Encrypt on it; success caches true, any exception caches false.
        /// </summary>
        public static bool IsDPAPISupported
        {
            get
            {
                if (isDPAPISupported.HasValue)
                {
                    return isDPAPISupported.Value;
                }

                var folderPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\Daldevel";
                if (!Directory.Exists(folderPath))
                {
                    FileUtils.CreateDirectory(folderPath, false);
                }

                var testPath = FileUtils.Combine(folderPath, "dpapitest");

                if (!File.Exists(testPath))
                {
                    File.Create(testPath).Close();
                }

                // Only File.Encrypt is inside the try; errors while creating the folder or the
                // test file reach the caller and leave the cached value unset.
                try
                {
                    File.Encrypt(testPath);
                    isDPAPISupported = true;
                }
                catch (Exception)
                {
                    isDPAPISupported = false;
                }

                // The probe file is deleted whether or not encryption succeeded, so only the
                // folder remains afterwards.
                File.Delete(testPath);

                return isDPAPISupported.Value;
            }
        }

        private static MD5 MD5
        {
            get
            {
                if (md5 == null)
                {
                    md5 = MD5.Create();
                }

                return md5;
            }
        }

        private static MD5CryptoServiceProvider MD5CryptoServiceProvider
        {
            get
            {
                if (mdfiveCryptoServiceProvider == null)
                {
                    mdfiveCryptoServiceProvider = new MD5CryptoServiceProvider();
                }

                return mdfiveCryptoServiceProvider;
            }
        }

        private static SHA512CryptoServiceProvider SHA512
        {
            get
            {
                if (sha512 == null)
                {
                    sha512 = new SHA512CryptoServiceProvider();
                }

                return sha512;
            }
        }

        /// <summary>
        /// Returns a key of the provider's default size (256 bits, so 32 bytes), or null if the
        /// provider cannot be created.
        /// </summary>
        public static byte[]? AesGenerateKey()
        {
            try
            {
                using (var aesProvider = new AesCryptoServiceProvider())
                {
                    aesProvider.GenerateKey();

                    return aesProvider.Key;
                }
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Expects the layout written by AesWithIVEncrypt: a 16-byte IV followed by CBC ciphertext.
        /// A missing key passes the input through unchanged, mirroring the encrypt side.
        /// </summary>
        public static byte[]? AesWithIVDecrypt(byte[]? encryptedData, byte[]? aesKey)
        {
            if (aesKey == null || aesKey.Length == 0)
            {
                return encryptedData;
            }

            // At least one byte must follow the IV; a 16-byte input or shorter holds no ciphertext
            // and gives null.
            if (encryptedData == null || encryptedData.Length <= SALT_SIZE_IN_BYTES)
            {
                return null;
            }

            // Any failure, such as a key not 16, 24 or 32 bytes long or a padding mismatch from a
            // wrong key, is caught and gives null.
            try
            {
                var iv = new byte[SALT_SIZE_IN_BYTES];
                var data = new byte[encryptedData.Length - SALT_SIZE_IN_BYTES];

                // Start: 0 Length: SALT_SIZE_IN_BYTES
                Array.Copy(encryptedData, iv, iv.Length);

                // Start: SALT_SIZE_IN_BYTES Length: encryptedData.Length - SALT_SIZE_IN_BYTES
                Array.Copy(encryptedData, iv.Length, data, 0, data.Length);

                using (var aesProvider = new AesCryptoServiceProvider())
                {
                    aesProvider.Key = aesKey;
                    aesProvider.IV = iv;

                    using (var aesDecryptor = aesProvider.CreateDecryptor())
                    {
                        using (var msDecrypt = new MemoryStream())
                        {
                            using (var csEncrypt = new CryptoStream(msDecrypt, aesDecryptor, CryptoStreamMode.Write))
                            {
                                csEncrypt.Write(data, 0, data.Length);
                                csEncrypt.FlushFinalBlock();

                                return msDecrypt.ToArray();
                            }
                        }
                    }
                }
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Produces IV || ciphertext with a new random IV per call, so equal inputs give different
        /// outputs. For example, 20 plaintext bytes pad to 32 and the result is 16 + 32 = 48 bytes.
        /// </summary>
        public static byte[]? AesWithIVEncrypt(byte[]? data, byte[]? aesKey)
        {
            if (aesKey == null || aesKey.Length == 0)
            {
                return data;
            }

            if (data == null)
            {
                return null;
            }

            try
            {
                using (var aesProvider = new AesCryptoServiceProvider())
                {
                    aesProvider.Key = aesKey;
                    aesProvider.GenerateIV();

                    using (ICryptoTransform encryptor = aesProvider.CreateEncryptor())
                    {
                        using (var memoryStream = new MemoryStream())
                        {
                            using (var csEncrypt = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write))
                            {
                                csEncrypt.Write(data, 0, data.Length);
                                csEncrypt.FlushFinalBlock();
                                byte[] encryptedData = memoryStream.ToArray();
                                // The result is sized for the IV plus the ciphertext, so
                                // AesWithIVDecrypt can split it back at offset 16.
                                var result = new byte[encryptedData.Length + aesProvider.IV.Length];

                                // IV at the front. coding must decode iv from first 16 bytes
                                Array.Copy(aesProvider.IV, result, aesProvider.IV.Length);
                                Array.Copy(encryptedData, 0, result, aesProvider.IV.Length, encryptedData.Length);

                                return result;
                            }
                        }
                    }
                }
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Drops every cached decryptor, so the next Decrypt for any key builds a new transform.
        /// </summary>
        public static void ClearDecryptorCache()
        {
            lock (decryptorTransforms)
            {
                decryptorTransforms.Clear();
            }
        }

        public static void ClearEncryptorCache()
        {
            lock (encryptorTransforms)
            {
                encryptorTransforms.Clear();
            }
        }

        /// <summary>
        /// Keys the HMAC with the UTF-8 bytes of key and returns the 32-byte MAC as Base64 (44
        /// characters); a null or empty value or key gives an empty string instead.
        /// </summary>
        public static string CreateHMACSHA256Hash(string value, string key)
        {
            if (string.IsNullOrEmpty(value) || string.IsNullOrEmpty(key))
            {
                return string.Empty;
            }

            using (var hmac = new HMACSHA256(Encoding.UTF8.GetBytes(key)))
            {
                return Convert.ToBase64String(hmac.ComputeHash(Encoding.UTF8.GetBytes(value)));
            }
        }

        /// <summary>
        /// Hashes the UTF-8 bytes with this thread's SHA-512 and returns lowercase hex, two
        /// characters per byte, so 64 bytes become 128 characters; null or empty input gives null.
        /// </summary>
        public static string? CreateSHAHash(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return null;
            }

            byte[] textBytes = Encoding.UTF8.GetBytes(text);
            byte[] hash = SHA512.ComputeHash(textBytes);

            // Convert result to a string
            string result = String.Empty;

            foreach (byte b in hash)
            {
                result = result + string.Format("{0:x2}", b);
            }

            return result;
        }

        /// <summary>
        /// Same hash as CreateSHAHash but returns the raw 64 bytes instead of hex.
        /// </summary>
        public static byte[]? CreateSHAHashByte(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return null;
            }

            byte[] textBytes = Encoding.UTF8.GetBytes(text);

            return SHA512.ComputeHash(textBytes);
        }

        /// <summary>
        /// Reverses Encrypt(string): Base64 decode, TripleDES decrypt, then UTF-8 decode. Invalid
        /// Base64 or any other exception gives null, and so does a decrypt that yields nothing.
        /// </summary>
        public static string? Decrypt(string encryptedString, string key)
        {
            if (string.IsNullOrEmpty(encryptedString))
            {
                return encryptedString;
            }

            try
            {
                byte[]? encryptedByte = Convert.FromBase64String(encryptedString);
                encryptedByte = Decrypt(encryptedByte, key);

                if (encryptedByte == null || encryptedByte.Length == 0)
                {
                    return null;
                }

                return Encoding.UTF8.GetString(encryptedByte);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Decrypts with the cached TripleDES transform for key, retrying up to three times in all.
        /// Null or empty data is returned as given.
        /// </summary>
        public static byte[]? Decrypt(byte[]? data, string key)
        {
            if (data == null || data.Length == 0)
            {
                return data;
            }

            byte[]? resultArray;
            var retry = 0;

            while (true)
            {
                try
                {
                    var decryptor = GetDecryptorTransform(key);

                    // The cached transform is shared by every thread using the same key, so calls
                    // on it are serialized by locking the transform object.
                    lock (decryptor)
                    {
                        resultArray = decryptor.TransformFinalBlock(data, 0, data.Length);
                    }

                    break;
                }
                catch
                {
                    // A failed attempt evicts the cached transform so the next pass builds a new
                    // one. Traced: failures raise retry to 1, 2, then 3, and at 3 the loop gives
                    // up with null.
                    retry++;
                    ResetDecryptor(key);

                    if (retry > 2)
                    {
                        resultArray = null;
                        break;
                    }
                }
            }

            return resultArray;
        }

        /// <summary>
        /// Wraps the bytes in memory streams and returns the decrypted contents; the bool result of
        /// the stream overload is not used.
        /// </summary>
        public static byte[]? DecryptWithSalt(byte[] data, string passPhrase, string saltValue, string initVector)
        {
            using (var source = new MemoryStream(data))
            {
                using (var destination = new MemoryStream())
                {
                    EncryptionUtils.DecryptWithSalt(source, destination, passPhrase, saltValue, initVector);

                    return destination.ToArray();
                }
            }
        }

        /// <summary>
        /// Decrypts source into destination with CBC Rijndael, using a key from GetKeyBytes and the
        /// ASCII bytes of initVector as IV. With the default 128-bit block that IV must be 16
        /// bytes, or creating the decryptor throws.
        /// </summary>
        public static bool DecryptWithSalt(Stream source, Stream destination, string passPhrase, string saltValue, string initVector)
        {
            if (destination == null || source == null)
            {
                return false;
            }

            var initVectorBytes = Encoding.ASCII.GetBytes(initVector);
            var saltValueBytes = GetKeyBytes(saltValue, passPhrase);

            using (var provider = new RijndaelManaged())
            {
                provider.Mode = CipherMode.CBC;

                using (var decryptor = provider.CreateDecryptor(saltValueBytes, initVectorBytes))
                {
                    using (var cs = new CryptoStream(source, decryptor, CryptoStreamMode.Read))
                    {
                        StreamUtils.Copy(cs, destination);

                        // Rewinds destination so the caller can read the plaintext at once, which
                        // requires a seekable destination. Disposing the read-mode CryptoStream
                        // also disposes source.
                        destination.Position = 0;

                        return true;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the TripleDES ciphertext as Base64; null or empty input, or an empty result,
        /// gives null.
        /// </summary>
        public static string? Encrypt(byte[] bytes, string key)
        {
            if (bytes == null || bytes.Length == 0)
            {
                return null;
            }

            var bytesToBeEncrypted = EncryptInternal(bytes, key);

            if (bytesToBeEncrypted == null || bytesToBeEncrypted.Length == 0)
            {
                return null;
            }

            return Convert.ToBase64String(bytesToBeEncrypted);
        }

        /// <summary>
        /// Null or empty text is returned as is, so Encrypt(string) and Decrypt(string) both pass
        /// an empty string through unchanged.
        /// </summary>
        public static string? Encrypt(string str, string key)
        {
            if (string.IsNullOrEmpty(str))
            {
                return str;
            }

            var bytes = Encoding.UTF8.GetBytes(str);

            return Encrypt(bytes, key);
        }

        /// <summary>
        /// Reads the whole stream into memory, encrypts it, and returns a new MemoryStream over the
        /// ciphertext positioned at its start; a null or empty result gives null.
        /// </summary>
        public static Stream? Encrypt(Stream stream, string key)
        {
            if (stream == null)
            {
                return null;
            }

            byte[]? result = StreamUtils.ToArray(stream);
            result = EncryptInternal(result, key);

            if (result == null || result.Length == 0)
            {
                return null;
            }

            return new MemoryStream(result);
        }

        /// <summary>
        /// Unlike Decrypt, there is no retry here: exceptions from building or using the transform
        /// reach the caller.
        /// </summary>
        public static byte[]? EncryptInternal(byte[] bytes, string key)
        {
            if (bytes == null || bytes.Length == 0)
            {
                return null;
            }

            var encryptor = GetEncryptorTransform(key);

            // Locks the shared transform for the same reason as Decrypt, because one encryptor
            // object serves every caller using this key.
            lock (encryptor)
            {
                return encryptor.TransformFinalBlock(bytes, 0, bytes.Length);
            }
        }

        /// <summary>
        /// Counterpart of DecryptWithSalt with the same key, IV and mode rules, so output from one
        /// is readable by the other when given the same pass phrase, salt and init vector.
        /// </summary>
        public static bool EncryptWithSalt(Stream source, Stream destination, string passPhrase, string saltValue, string initVector)
        {
            if (destination == null || source == null)
            {
                return false;
            }

            var initVectorBytes = Encoding.ASCII.GetBytes(initVector);
            var saltValueBytes = GetKeyBytes(saltValue, passPhrase);

            using (var provider = new RijndaelManaged())
            {
                provider.Mode = CipherMode.CBC;

                using (var encryptor = provider.CreateEncryptor(saltValueBytes, initVectorBytes))
                {
                    // The ciphertext is first collected in memory so the final padded block is
                    // flushed before anything is copied to destination.
                    var memoryStream = new MemoryStream();

                    using (var cs = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write))
                    {
                        StreamUtils.Copy(source, cs);
                        cs.FlushFinalBlock();

                        // Rewinds the buffer to copy it out; destination is left at its end and,
                        // unlike the decrypt side, is not rewound.
                        memoryStream.Position = 0;
                        StreamUtils.Copy(memoryStream, destination);

                        return true;
                    }
                }
            }
        }

        /// <summary>
        /// Gives 16 random bytes as Base64, which is 24 characters; HashPassword expects a salt in
        /// this form.
        /// </summary>
        public static string GenerateSalt()
        {
            var saltBytes = new byte[SALT_SIZE_IN_BYTES];

            EncryptionUtils.GetBytes(saltBytes);

            // Return base 64 string
            return Convert.ToBase64String(saltBytes);
        }

        public static void GetBytes(byte[] data)
        {
            EncryptionUtils.RngProvider.GetBytes(data);
        }

        /// <summary>
        /// Builds a transform on the first request for a key and reuses it afterwards. Because the
        /// dictionary lock is held while building, two threads never add the same key twice.
        /// </summary>
        public static ICryptoTransform GetDecryptorTransform(string key)
        {
            ICryptoTransform? decryptorTransform;

            lock (decryptorTransforms)
            {
                if (!decryptorTransforms.TryGetValue(key, out decryptorTransform))
                {
                    TripleDESCryptoServiceProvider desCrypto = new TripleDESCryptoServiceProvider();

                    // generate key for encryption/ decryption for .NET C# Code
                    byte[] keyToEncryption = EncryptionUtils.MD5CryptoServiceProvider.ComputeHash(Encoding.ASCII.GetBytes(key));
                    // MD5 gives 16 bytes, which TripleDES accepts as a two-part key; both
                    // transform builders must derive it the same way so encrypt and decrypt match.
                    desCrypto.Key = keyToEncryption;
                    // ECB uses no IV, so one cached transform can serve every call without
                    // per-message state.
                    desCrypto.Mode = CipherMode.ECB;
                    decryptorTransform = desCrypto.CreateDecryptor();

                    decryptorTransforms.Add(key, decryptorTransform);
                }
            }

            return decryptorTransform;
        }

        /// <summary>
        /// Mirror of GetDecryptorTransform for encryption, with the same key derivation and mode,
        /// kept in a separate cache.
        /// </summary>
        public static ICryptoTransform GetEncryptorTransform(string key)
        {
            ICryptoTransform? encryptorTransform;

            lock (encryptorTransforms)
            {
                if (!encryptorTransforms.TryGetValue(key, out encryptorTransform))
                {
                    TripleDESCryptoServiceProvider desCrypto = new TripleDESCryptoServiceProvider();

                    // generate key for encryption/ decryption for .NET C# Code
                    byte[] keyToEncryption = EncryptionUtils.MD5CryptoServiceProvider.ComputeHash(Encoding.ASCII.GetBytes(key));
                    desCrypto.Key = keyToEncryption;
                    desCrypto.Mode = CipherMode.ECB;
                    encryptorTransform = desCrypto.CreateEncryptor();

                    encryptorTransforms.Add(key, encryptorTransform);
                }
            }

            return encryptorTransform;
        }

        /// <summary>
        ///  Aes Encrypt Decrypt Util Functions on C# compatible with Aes Encrypt Decrypt of CryptoJS
        /// </summary>
        public static string? GibberishAesDecrypt(string cypherText, string password)
        {
            // Null or empty text gives null; invalid Base64, a null password or a wrong password
            // lead to exceptions that reach the caller.
            if (string.IsNullOrEmpty(cypherText))
            {
                return null;
            }

            byte[] cypherTextBytesIncludingSaltedBytes = Convert.FromBase64String(cypherText);
            bool hasSaltedBytes = false;
            byte[]? gibberishSaltBytes = null;

            // Input must exceed 16 bytes and begin with the "Salted__" marker to be read as
            // header, salt and ciphertext; the 8 salt bytes sit at offsets 8 to 15.
            if (cypherTextBytesIncludingSaltedBytes.Length > SALT_SIZE_IN_BYTES &&
                IsDataEqual(cypherTextBytesIncludingSaltedBytes, 0, GibberishAesSaltedBytes, 0, 8))
            {
                hasSaltedBytes = true;

                // Copy salt form 9-16
                gibberishSaltBytes = new byte[8];
                Buffer.BlockCopy(cypherTextBytesIncludingSaltedBytes, 8, gibberishSaltBytes, 0, 8);
            }

            byte[] cypherTextBytes;

            if (hasSaltedBytes)
            {
                // Copy cypher from 17 again
                int c = cypherTextBytesIncludingSaltedBytes.Length - SALT_SIZE_IN_BYTES;
                cypherTextBytes = new byte[c];
                Buffer.BlockCopy(cypherTextBytesIncludingSaltedBytes, SALT_SIZE_IN_BYTES, cypherTextBytes, 0, c);
            }
            else
            {
                // Without the header the whole input is ciphertext and the key and IV come from
                // the password alone, with an empty salt.
                gibberishSaltBytes = Array.Empty<byte>();
                cypherTextBytes = cypherTextBytesIncludingSaltedBytes;
            }

            // Returns 256, so the provider below runs AES-256 in CBC with PKCS7 padding and a
            // 128-bit block.
            int keySize = CreateKeyAndIvFromPasswordAndSalt(Encoding.UTF8.GetBytes(password), gibberishSaltBytes!, out var IV, out var Key);

            using (var provider = new RijndaelManaged())
            {
                provider.Mode = CipherMode.CBC;
                provider.Padding = PaddingMode.PKCS7;
                provider.KeySize = keySize;
                provider.BlockSize = 128;
                provider.Key = Key;
                provider.IV = IV;

                using (var decryptor = provider.CreateDecryptor())
                {
                    byte[] resultArray = decryptor.TransformFinalBlock(cypherTextBytes, 0, cypherTextBytes.Length);

                    return Encoding.UTF8.GetString(resultArray);
                }
            }
        }


        /// <summary>
        ///  Aes Encrypt Decrypt Util Functions on C# compatible with Aes Encrypt Decrypt of CryptoJS
        /// </summary>
        public static string? GibberishAesEncrypt(string data, string password)
        {
            // Null or empty data or password gives null rather than throwing.
            if (string.IsNullOrEmpty(data))
            {
                return null;
            }

            if (string.IsNullOrEmpty(password))
            {
                return null;
            }

            // Uses a fresh 8-byte salt each call, so the same text and password produce different
            // output every time.
            byte[] gibberishSaltBytes = GetGibberishAesSalt();

            int keySize = CreateKeyAndIvFromPasswordAndSalt(Encoding.UTF8.GetBytes(password), gibberishSaltBytes, out var iv, out var key);

            using (var provider = new RijndaelManaged())
            {
                provider.Mode = CipherMode.CBC;
                provider.Padding = PaddingMode.PKCS7;
                provider.KeySize = keySize;
                provider.BlockSize = 128;
                provider.Key = key;
                provider.IV = iv;

                using (var encryptor = provider.CreateEncryptor())
                {
                    byte[] byteArrayData = Encoding.UTF8.GetBytes(data);
                    byte[] resultArray = encryptor.TransformFinalBlock(byteArrayData, 0, byteArrayData.Length);

                    // Lays out "Salted__" (8) || salt (8) || ciphertext. For example, 5 UTF-8
                    // bytes pad to 16, giving 32 bytes, which is 44 Base64 characters.
                    byte[] gibberishEncryptedBytes = new byte[resultArray.Length + gibberishSaltBytes.Length + GibberishAesSaltedBytes.Length];
                    Buffer.BlockCopy(GibberishAesSaltedBytes, 0, gibberishEncryptedBytes, 0, GibberishAesSaltedBytes.Length);
                    Buffer.BlockCopy(gibberishSaltBytes, 0, gibberishEncryptedBytes, GibberishAesSaltedBytes.Length, gibberishSaltBytes.Length);
                    Buffer.BlockCopy(resultArray, 0, gibberishEncryptedBytes, GibberishAesSaltedBytes.Length + gibberishSaltBytes.Length, resultArray.Length);

                    return Convert.ToBase64String(gibberishEncryptedBytes);
                }
            }
        }

        /// <summary>
        /// Hashes salt bytes followed by the UTF-16 bytes of password using the algorithm named by
        /// algorithmType. With a 16-byte salt and "abc" (6 bytes), 22 bytes are hashed. An invalid
        /// Base64 salt throws.
        /// </summary>
        public static string? HashPassword(string password, string salt, string algorithmType)
        {
            if (string.IsNullOrEmpty(password))
            {
                return password;
            }

            byte[] passwordBytes = Encoding.Unicode.GetBytes(password);
            byte[] saltBytes = Convert.FromBase64String(salt);
            string result;
            var saltedPasswordBytes = new byte[saltBytes.Length + passwordBytes.Length];

            // Copy the salt into the hashBytes array
            Buffer.BlockCopy(saltBytes, 0, saltedPasswordBytes, 0, saltBytes.Length);

            // Copy the password into the hashBytes array
            Buffer.BlockCopy(passwordBytes, 0, saltedPasswordBytes, saltBytes.Length, passwordBytes.Length);
            // Fully qualified because this class's own HashAlgorithm method would otherwise be
            // found for the name.
            var hashAlgorithm = System.Security.Cryptography.HashAlgorithm.Create(algorithmType);

            // An algorithm name that the platform does not recognize gives null instead of a hash.
            if (hashAlgorithm == null)
            {
                return null;
            }

            result = Convert.ToBase64String(hashAlgorithm.ComputeHash(saltedPasswordBytes));

            return result;
        }

        /// <summary>
        /// A null key is ignored because Dictionary.Remove throws on null; removing a key that is
        /// not cached does nothing.
        /// </summary>
        public static void ResetDecryptor(string key)
        {
            if (key == null)
            {
                return;
            }

            lock (decryptorTransforms)
            {
                decryptorTransforms.Remove(key);
            }
        }

        /// <summary>
        /// Forces the next encrypt with this key to build a new transform.
        /// </summary>
        public static void ResetEncryptor(string key)
        {
            if (key == null)
            {
                return;
            }

            lock (encryptorTransforms)
            {
                encryptorTransforms.Remove(key);
            }
        }

        /// <summary>
        /// Derives the Gibberish key and IV: D0 = MD5(P||S), D1 = MD5(D0||P||S), D2 =
        /// MD5(D1||P||S). The 48 bytes D0||D1||D2 supply a 32-byte key and a 16-byte IV, and the
        /// key size returned is 32 * 8 = 256 bits.
        /// </summary>
        private static int CreateKeyAndIvFromPasswordAndSalt(byte[] passwordBytes, byte[] salt, out byte[] iv, out byte[] key)
        {
            int passwordAndSaltByteCount = passwordBytes.Length + salt.Length;
            byte[] passwordAndSaltBytes = new byte[passwordAndSaltByteCount];
            Buffer.BlockCopy(passwordBytes, 0, passwordAndSaltBytes, 0, passwordBytes.Length);
            Buffer.BlockCopy(salt, 0, passwordAndSaltBytes, passwordBytes.Length, salt.Length);

            // Uses this thread's MD5 instance, so concurrent calls on different threads never
            // share hash state.
            byte[] hashStep0 = MD5.ComputeHash(passwordAndSaltBytes);

            int c = hashStep0.Length + passwordAndSaltByteCount;
            var hashStep1Bytes = new byte[c];
            Buffer.BlockCopy(hashStep0, 0, hashStep1Bytes, 0, hashStep0.Length);
            Buffer.BlockCopy(passwordAndSaltBytes, 0, hashStep1Bytes, hashStep0.Length, passwordAndSaltBytes.Length);

            byte[] hashStep1 = MD5.ComputeHash(hashStep1Bytes);

            // Step 2 input has the same length c as step 1, since both hashes are 16 bytes. For a
            // 5-byte password and 8-byte salt, c = 16 + 13 = 29.
            var hashStep2Bytes = new byte[c];
            Buffer.BlockCopy(hashStep1, 0, hashStep2Bytes, 0, hashStep1.Length);
            Buffer.BlockCopy(passwordAndSaltBytes, 0, hashStep2Bytes, hashStep1.Length, passwordAndSaltBytes.Length);

            byte[] hashStep2 = MD5.ComputeHash(hashStep2Bytes);

            var prelimKeyBytes = new byte[hashStep0.Length + hashStep1.Length + hashStep2.Length];
            Buffer.BlockCopy(hashStep0, 0, prelimKeyBytes, 0, hashStep0.Length);
            Buffer.BlockCopy(hashStep1, 0, prelimKeyBytes, hashStep0.Length, hashStep1.Length);
            Buffer.BlockCopy(hashStep2, 0, prelimKeyBytes, hashStep0.Length + hashStep1.Length, hashStep2.Length);

            // The key takes bytes 0 to 31 and the IV bytes 32 to 47, which uses all 48 bytes
            // exactly.
            key = new byte[32];
            Buffer.BlockCopy(prelimKeyBytes, 0, key, 0, key.Length);
            iv = new byte[SALT_SIZE_IN_BYTES];
            Buffer.BlockCopy(prelimKeyBytes, key.Length, iv, 0, iv.Length);

            return key.Length * 8;
        }

        /// <summary>
        /// Eight random bytes, the salt length of the "Salted__" layout that GibberishAesDecrypt
        /// reads back.
        /// </summary>
        private static byte[] GetGibberishAesSalt()
        {
            var gibberishSaltBytes = new byte[8];

            EncryptionUtils.GetBytes(gibberishSaltBytes);

            return gibberishSaltBytes;
        }

        private static byte[] GetKeyBytes(string saltValue, string passPhrase)
        {
            var saltValueBytes = Encoding.ASCII.GetBytes(saltValue);
            // Derives KeySize() / 8 = 32 key bytes from the pass phrase and ASCII salt, using SHA1
            // with 2 iterations; both WithSalt methods must share these settings.
            return new PasswordDeriveBytes(passPhrase, saltValueBytes, EncryptionUtils.HashAlgorithm(), 2).GetBytes(EncryptionUtils.KeySize() / 8);
        }

        private static string HashAlgorithm()
        {
            return "SHA1";
        }

        /// <summary>
        /// Returns false for a null array or a range running past either array's end, rather than
        /// throwing.
        /// </summary>
        private static bool IsDataEqual(byte[] byte1, int byte1Offset, byte[] byte2, int byte2Offset, int length)
        {
            if (byte1 == null)
            {
                return false;
            }

            if (byte2 == null)
            {
                return false;
            }

            if (byte1Offset + length > byte1.Length)
            {
                return false;
            }

            if (byte2Offset + length > byte2.Length)
            {
                return false;
            }

            var b = true;

            // The loop body is empty: each step compares one byte pair in the iterator and stops
            // at the first mismatch; with length 0 it returns true.
            for (int i = 0; i < length && b; b = byte1[byte1Offset + i] == byte2[byte2Offset + i], i++)
            {
            }

            return b;
        }

        private static int KeySize()
        {
            return 256;
        }
    }
}
