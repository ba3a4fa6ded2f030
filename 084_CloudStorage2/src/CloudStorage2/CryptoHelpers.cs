using System;
using System.Globalization;
using System.Security.Cryptography;
using System.Threading.Tasks;

namespace CloudStorage2
{
    /// <summary>
    /// Platform abstraction layer - internal class.  
    /// Contains all wrappers for crypto operations
    /// </summary>    
    internal sealed class CryptoHelpers
    {
        /// <summary>
        /// A pattern that describes various symmetric algorithms
        /// </summary>
        private static PatternMatcher symmetricAlgorithmPattern = new PatternMatcher(@"((?:3|triple)?des|aes-gcm$|aes-ccm$|aes-ocb$|aes|rijndael|rc2|cast5|cast128|(?:blow|two)fish|rc4|chacha20-poly1305|chacha20|idea|salsa20|arcfour|(?:xx|x)?tea)((?<=aes)128|192|256)?((?<=arcfour)[128|256])?(?:(?<=(?:3|triple)des)-ede)?(?:-(cbc|ecb))?", 4);

        /// <summary>
        /// Unsigned right shift of an int value
        /// </summary>
        public static int ShiftRightUnsignedInt(int value, int count)
        {
            // Casting to an unsigned type first shifts zeros in from the left, not copies of the
            // sign bit. For example, -1 shifted by 28 gives 15.
            return (int)((uint)value >> count);
        }

        /// <summary>
        /// Unsigned right shift of a long value
        /// </summary>
        public static long ShiftRightUnsignedLong(long value, int count)
        {
            return (long)((ulong)value >> count);
        }

        #region Symmetric Encryption

        /// <summary>
        /// Set block mode via property
        /// </summary>
        /// <param name="algorithm">Instance of symmetric algorithm to set into</param>
        /// <param name="mode">Value to set</param>
        public static void SetCipherMode(SymmetricAlgorithm algorithm, CipherMode mode)
        {
            algorithm.Mode = mode;
        }

        /// <summary>
        /// Set padding mode via property
        /// </summary>
        /// <param name="algorithm">Instance of symmetric algorithm to set into</param>
        /// <param name="padding">Value to set</param>
        public static void SetCipherPadding(SymmetricAlgorithm algorithm, PaddingMode padding)
        {
            algorithm.Padding = padding;
        }

        /// <summary>
        /// Set initialization vector via property
        /// </summary>
        /// <param name="algorithm">Instance of symmetric algorithm to set into</param>
        /// <param name="iv">Value to set</param>
        public static void SetCipherIv(SymmetricAlgorithm algorithm, byte[] iv)
        {
            if (algorithm is CipherBase)
            {
                ((CipherBase)algorithm).SetIV(iv);
            }
            else
            {
                algorithm.IV = iv;
            }
        }

        /// <summary>
        /// Set key via property
        /// </summary>
        /// <param name="algorithm">Instance of symmetric algorithm to set into</param>
        /// <param name="key">Value to set</param>
        public static void SetCipherKey(SymmetricAlgorithm algorithm, byte[] key)
        {
            if (algorithm is CipherBase)
            {
                ((CipherBase)algorithm).SetKey(key);
            }
            else
            {
                algorithm.Key = key;
            }
        }

        /// <summary>
        /// Get key from the parametrized vector via property
        /// </summary>
        /// <param name="algorithm">Instance of symmetric algorithm to attract key from</param>
        /// <returns>Key</returns>
        public static byte[] GetCipherKey(SymmetricAlgorithm algorithm)
        {
            return algorithm.Key;
        }

        /// <summary>
        /// Set key size in bits via property
        /// </summary>
        /// <param name="algorithm">Instance of symmetric algorithm to set into</param>
        /// <param name="keySize">Value to set</param>
        public static void SetCipherKeySize(SymmetricAlgorithm algorithm, int keySize)
        {
            algorithm.KeySize = keySize;
        }

        /// <summary>
        /// Return key size in bits via property
        /// </summary>
        /// <param name="algorithm">Instance of symmetric algorithm to query</param>
        /// <returns></returns>
        public static int GetCipherKeySize(SymmetricAlgorithm algorithm)
        {
            return algorithm.KeySize;
        }

        /// <summary>
        /// Return block size in bits via property
        /// </summary>
        /// <param name="algorithm">Instance of symmetric algorithm to query</param>
        /// <returns></returns>
        public static int GetCipherBlockSize(SymmetricAlgorithm algorithm)
        {
            return algorithm.BlockSize;
        }

        /// <summary>
        /// Key size assignment
        /// </summary>
        /// <param name="algorithm">Reference to asymmetric algorithm instance. Will be replaced if key size changes implementation</param>
        /// <param name="keySize">Key size in bits</param>
        public static void SetAsymmetricKeySize(ref AsymmetricAlgorithm algorithm, int keySize)
        {
            // A CSP's key size cannot be changed after it is created, so a new instance is made
            // with the requested size and handed back through the ref parameter. Any key in the
            // old instance is dropped.
            if (algorithm is RSACryptoServiceProvider)
            {
                algorithm = new RSACryptoServiceProvider(keySize);
            }
            else if (algorithm is DSACryptoServiceProvider)
            {
                algorithm = new DSACryptoServiceProvider(keySize);
            }
            else
                algorithm.KeySize = keySize;
        }

        /// <summary>
        /// Export parameters from an asymmetric algorithm
        /// </summary>
        /// <param name="algorithm">Instance of asymmetric algorithm to export parameters from</param>
        /// <param name="includePrivate">True to include private key, false to export only public key</param>
        /// <returns>Exported parameters</returns>
        public static object ExportKeyParameters(AsymmetricAlgorithm algorithm, bool includePrivate)
        {
            // The order matters where these types overlap, since the first matching type decides
            // the export format. The result is a different object type for each algorithm.
            if (algorithm is RSACryptoServiceProvider)
            {
                return ((RSACryptoServiceProvider)algorithm).ExportParameters(includePrivate);
            }
            else if (algorithm is DSACryptoServiceProvider)
            {
                return ((DSACryptoServiceProvider)algorithm).ExportParameters(includePrivate);
            }
            else if (algorithm is EcDsaCngKey)
            {
                return ((EcDsaCngKey)algorithm).DuplicateKey(includePrivate);
            }
            else if (algorithm is RsaProvider)
                return ((RsaProvider)algorithm).ExportParameters(includePrivate);
            else if (algorithm is DsaSignatureAlgorithm)
                return ((DsaSignatureAlgorithm)algorithm).ExportParameters(includePrivate);
            else if (algorithm is ExportableKeyAlgorithm)
                return ((ExportableKeyAlgorithm)algorithm).ExportKeyParameters(includePrivate);
            else if (algorithm is EdDsaCore)
                return ((EdDsaCore)algorithm).ExportKey(includePrivate);
            else throw new CryptographicException("Invalid asymmetric algorithm");
        }

        /// <summary>
        /// Get output block size of a symmetric transform.  In .NET, the transform is a Cipher.
        /// </summary>
        /// <param name="transform">Transform object</param>
        /// <returns>Output block size</returns>
        public static int GetTransformOutputBlockSize(ICryptoTransform transform)
        {
            return transform.OutputBlockSize;
        }

        /// <summary>
        /// Get input block size of a symmetric transform.  In .NET, the transform is a Cipher.
        /// </summary>
        /// <param name="transform">Transform object</param>
        /// <returns>Input block size</returns>
        public static int GetTransformInputBlockSize(ICryptoTransform transform)
        {
            return transform.InputBlockSize;
        }

        #endregion Symmetric Encryption

        #region Cryptographic Hash

        /// <summary>
        /// Return hash size (in bits) of a hash object
        /// </summary>
        /// <param name="hash">Hash object</param>
        /// <returns>Size in bits</returns>
        public static int GetHashSizeBits(HashAlgorithm hash)
        {
            return hash.HashSize;
        }

        /// <summary>
        /// Get size (in bits) of a named hash algorithm
        /// </summary>
        /// <param name="name">Algorithm name</param>
        /// <returns>Size in bits</returns>
        public static int GetHashDigestBits(string name)
        {
            // Names are matched in lower case. An unknown name returns -1 and does not throw, and
            // a null name throws.
            name = name.ToLower(CultureInfo.InvariantCulture);
            if (name.Equals("sha1"))
                return 160;
            else if (name.Equals("sha256") || name.Equals("sha-256"))
                return 256;
            else if (name.Equals("sha224") || name.Equals("sha-224"))
                return 224;
            else if (name.Equals("sha384") || name.Equals("sha-384"))
                return 384;
            else if (name.Equals("sha512") || name.Equals("sha-512"))
                return 512;
            else if (name.Equals("sha512_224"))
                return 224;
            else if (name.Equals("sha512_256"))
                return 256;
            else if (name.Equals("md2") || name.Equals("md4") || name.Equals("md5"))
                return 128;
            else if (name.Equals("ripemd160") || name.Equals("hmacripemd160"))
                return 160;
            else if (name.Equals("md5sha1"))
                return 288;
            else if (name.Equals("hmacmd5"))
                return 128;
            else if (name.Equals("hmacsha1"))
                return 160;
            else if (name.Equals("hmacsha256"))
                return 256;
            else if (name.Equals("hmacsha384"))
                return 384;
            else if (name.Equals("hmacsha512"))
                return 512;
            else if (name.Equals("hmacsha224"))
                return 224;
            else if (name.Equals("sha3_224"))
                return 224;
            else if (name.Equals("sha3_256"))
                return 256;
            else if (name.Equals("sha3_384"))
                return 384;
            else if (name.Equals("sha3_512"))
                return 512;
            else
                return -1;
        }

        /// <summary>
        /// Return the hash value of a hash object
        /// </summary>
        /// <param name="hash">Hash object</param>
        /// <returns>Value</returns>
        public static byte[] GetHashValue(HashAlgorithm hash)
        {
            return hash.Hash;
        }

        /// <summary>
        /// Key assignment to a keyed hash algorithm
        /// </summary>
        /// <param name="hmac">Instance of a keyed hash algorithm</param>
        /// <param name="key">Instance of a value</param>
        public static void SetHmacKey(KeyedHashAlgorithm hmac, byte[] key)
        {
            hmac.Key = key;
        }

        #endregion Cryptographic Hash

        #region Provider-driven object creators

        /// <summary>
        /// Create a named symmetric algorithm - without replacing the implementation
        /// </summary>
        /// <param name="name">Algorithm name</param>
        /// <returns>Algorithm instance</returns>
        public static SymmetricAlgorithm CreateSymmetricAlgorithm(string name)
        {
            // Only group 1 of the match, the base algorithm name, is passed on. A key size or mode
            // suffix such as -cbc is matched but ignored here.
            RegexReplacer match = symmetricAlgorithmPattern.MatchAll(name);
            if (match.HasCurrent())
            {
                return CryptoProviderFactory.DefaultProvider().SymmetricAlgorithmFor(match.GetGroup(1));
            }
            else
            {
                throw new CryptographicException("Symmetric algorithm \"" + name + "\" is not supported.");
            }
        }

        /// <summary>
        /// Create a named symmetric algorithm that is AlgorithmSuiteInfo-specific - without replacing the implementation
        /// </summary>
        /// <param name="name">Algorithm name</param>
        /// <param name="provider">Algorithm suite descriptor implemented as an integer</param>
        /// <returns>Algorithm instance</returns>
        public static SymmetricAlgorithm CreateSymmetricAlgorithmForProvider(string name, int provider)
        {
            RegexReplacer match = symmetricAlgorithmPattern.MatchAll(name);
            if (match.HasCurrent())
            {
                return CryptoProviderFactory.CreateProviderOfKind(provider).SymmetricAlgorithmFor(match.GetGroup(1));
            }
            else
            {
                throw new CryptographicException("Symmetric algorithm \"" + name + "\" is not supported.");
            }
        }

        /// <summary>
        /// Create a random number generator instance using a provider-specified implementation
        /// </summary>
        /// <returns>RandomNumberGenerator instance</returns>
        public static RandomNumberGenerator CreateRandomGenerator() 
        {
            // rngAlgorithm 2 selects the hash_drbg generator, and any other value selects the
            // default RNG.
            return CryptoProviderFactory.DefaultProvider().RandomNumberGeneratorFor(CryptoProviderBase.rngAlgorithm == 2 ? "hash_drbg" : "RNG");
        }

        /// <summary>
        /// Returns null in place of throwing when the provider cannot create the generator. Other
        /// exception types still propagate.
        /// </summary>
        public static RandomNumberGenerator TryCreateRandomGenerator()
        {
            RandomNumberGenerator generator = null;
            try
            {
                generator = CreateRandomGenerator();
            }
            catch (CryptographicException)
            {
            }
            return generator;
        }

        /// <summary>
        /// Create a hash algorithm instance using a specified name and the current provider
        /// </summary>
        /// <param name="name">Algorithm name</param>
        /// <returns>HashAlgorithm instance</returns>
        public static HashAlgorithm CreateHashAlgorithm(string name)
        {
            return CryptoProviderFactory.DefaultProvider().HashAlgorithmFor(name);
        }

        public static HashAlgorithm CreateHashAlgorithmForProvider(string name, int provider)
        {
            return CryptoProviderFactory.CreateProviderOfKind(provider).HashAlgorithmFor(name);
        }

        /// <summary>
        /// Create a keyed hash algorithm instance using a specified name and the current provider
        /// </summary>
        /// <param name="name">Algorithm name</param>
        /// <returns>KeyedHashAlgorithm instance</returns>
        public static KeyedHashAlgorithm CreateKeyedHash(string name)
        {
            return CryptoProviderFactory.DefaultProvider().KeyedHashAlgorithmFor(name);
        }

        /// <summary>
        /// One-shot method for a named hash
        /// </summary>
        /// <param name="name">Algorithm name</param>
        /// <param name="data">Value to hash</param>
        /// <param name="offset">Source offset</param>
        /// <param name="count">source length</param>
        /// <returns>Hash value</returns>
        public static byte[] ComputeHashSegment(string name, byte[] data, int offset, int count)
        {
            return CreateHashAlgorithm(name).ComputeHash(data, offset, count);
        }

        #endregion Provider-driven object creators

        #region Provider-independent object creators

        /// <summary>
        /// One-shot method for a named hash
        /// </summary>
        /// <param name="name">Algorithm name</param>
        /// <param name="data">Value to hash</param>
        /// <returns>Hash value</returns>
        public static byte[] ComputeHashOf(string name, byte[] data)
        {
            return ComputeHashSegment(name, data, 0, data.Length);
        }

        public static HashAlgorithm CreateHashInstance(string name)
        {
            return CryptoProviderFactory.DefaultProvider().HashAlgorithmForProvider(name);
        }

        public static KeyedHashAlgorithm CreateKeyedHashForProvider(string name, bool alternateProvider)
        {
            // The alternateProvider flag maps to provider 2 when set and to provider 1 otherwise.
            return CryptoProviderFactory.CreateProviderOfKind(alternateProvider ? 2 : 1).KeyedHashAlgorithmFor(name);
        }

        /// <summary>
        /// Compute HMAC value using a new keyed hash algorithm with a specified key and data value
        /// </summary>
        /// <param name="name">Hash name</param>
        /// <param name="key">HMAC key</param>
        /// <param name="data">Value to hash</param>
        /// <returns>HMAC value</returns>
        public static byte[] ComputeHmac(string name, byte[] key, byte[] data) 
        {
            return ComputeHmacSegment(name, key, data, 0, data.Length); 
        }

        /// <summary>
        /// Compute HMAC value using a new keyed hash algorithm with a specified key and data value
        /// </summary>
        /// <param name="name">Hash name</param>
        /// <param name="key">HMAC key</param>
        /// <param name="data">Value to hash</param>
        /// <param name="offset">Offset to hash</param>
        /// <param name="count">Length to hash</param>
        /// <returns>HMAC value</returns>
        public static byte[] ComputeHmacSegment(string name, byte[] key, byte[] data, int offset, int count)
        {
            KeyedHashAlgorithm hmac = CreateKeyedHash(name);
            SetHmacKey(hmac, key);
            return hmac.ComputeHash(data, offset, count);
        }

        #endregion Provider-independent object creators

        #region Asymmetric algorithm creators

        public static AsymmetricAlgorithm CreateAsymmetricAlgorithm(string name) 
        {
            return CryptoProviderFactory.DefaultProvider().AsymmetricAlgorithmFor(name);
        }

        #endregion Asymmetric algorithm creators

        #region Random number

        /// <summary>
        /// Return a specified number of random data bytes
        /// </summary>
        /// <param name="count">Number of bytes to return</param>
        /// <returns>Byte array of random data</returns>
        public static byte[] GenerateRandomBytes(int count)
        {
            byte[] result = new byte[count];
            FillRandomSegment(result, 0, count);
            return result;
        }

        /// <summary>
        /// Fill input byte array with random non-zero values
        /// </summary>
        /// <param name="buffer">Destination array</param>
        public static void FillRandomBytes(byte[] buffer)
        {
            FillRandomSegment(buffer, 0, buffer.Length);
        }

        /// <summary>
        /// Fill input byte array with random non-zero values
        /// </summary>
        /// <param name="generator">Random number generator</param>
        /// <param name="buffer">Destination array</param>
        public static void FillRandom(RandomNumberGenerator generator, byte[] buffer)
        {
            CopyNonZeroRandom(generator, buffer, 0, buffer.Length);
        }

        /// <summary>
        /// Fill input byte array with random non-zero values
        /// </summary>
        /// <param name="buffer">Destination array</param>
        /// <param name="offset">Source offset</param>
        /// <param name="count">Length</param>
        public static void FillRandomSegment(byte[] buffer, int offset, int count)
        {
            // If no generator can be created, TryCreateRandomGenerator returns null, and the call
            // below then throws NullReferenceException.
            CopyNonZeroRandom(TryCreateRandomGenerator(), buffer, offset, count);
        }

        /// <summary>
        /// Fill input byte array with random non-zero values
        /// </summary>
        /// <param name="generator">Random number generator</param>
        /// <param name="buffer">Destination array</param>
        /// <param name="offset">Source offset</param>
        /// <param name="count">Length</param>
        public static void CopyNonZeroRandom(RandomNumberGenerator generator, byte[] buffer, int offset, int count)
        {
            // The count is clamped so that the copy never writes past the end of the buffer. An
            // offset beyond the buffer makes the count negative, and the allocation then throws.
            count = Math.Min(count, buffer.Length - offset);
            byte[] random = new byte[count];
            // GetNonZeroBytes never produces 0x00, so each byte takes one of 255 values, not 256.
            generator.GetNonZeroBytes(random);
            Array.Copy(random, 0, buffer, offset, count);
        }
        #endregion Random number

        #region Deterministic signatures and MACs

        public static byte[] SignHashData(object key, byte[] data, string hashName)
        {
            return SignDataChecked(key, data, hashName, false);
        }

        public static byte[] SignDataChecked(object key, byte[] data, string hashName, bool useOaep)
        {
            // An EdDSA key combined with a hash name that passes IsEmpty is signed over the raw data.
            // Every other case hashes the data first and signs the digest.
            if (key is EcParams && ((EcParams)key).IsEdwards() && StringUtil.IsEmpty(hashName))
            {
                AsymmetricAlgorithm algorithm = CreateAsymmetricAlgorithm("EdDSA");
                if (algorithm is EcDsaCngKey)
                {
                    throw new CodecException("EdDSA is not available in CNG.");
                }
                else
                {
                    EdDsaCore edDsa = (EdDsaCore)algorithm;
                    edDsa.SetKey((EcParams)key);
                    return edDsa.SignPure(data);
                }
            }
            else
            {
                // For ECDSA, according to https://tools.ietf.org/html/rfc6979#section-3.2, if tlen > qlen, then the hash is truncated, 
                // in other words, we compute the hash first, then truncate it to the curve size, and only then send it out.
                return SignDataWithOptions(key, CreateHashAlgorithm(hashName).ComputeHash(data), hashName, useOaep);
            }
        }

        public static byte[] SignDataDefault(object key, byte[] hash, string hashName)
        {
            return SignDataWithOptions(key, hash, hashName, false);
        }

        public static byte[] SignDataWithOptions(object key, byte[] hash, string hashName, bool useOaep)
        {
            return SignDataCore(key, hash, hashName, useOaep, hashName, -1, false, true);
        }

        public static byte[] SignDataWithParameters(object key, byte[] hash, string hashName, bool useOaep, string pssHashName, int context, bool alternateFormat)
        {
            return SignDataCore(key, hash, hashName, useOaep, pssHashName, context, alternateFormat, true);
        }

        /// <summary>
        /// Signs a hash value with the supplied key
        /// </summary>
        /// <param name="key">DSAParameters, RSAParameters, or EcParams</param>
        /// <param name="hash">Hash value to sign</param>
        /// <param name="hashName">Hash algorithm name corresponding to hash</param>
        /// <param name="useOaep">For RSA, true to use OAEP padding</param>
        /// <returns>The signature</returns>
        public static byte[] SignDataCore(object key, byte[] hash, string hashName, bool useOaep, string pssHashName, int context, bool alternateFormat, bool useHashName)
        {
            if (key is RSAParameters)
            {
                AsymmetricAlgorithm algorithm = CreateAsymmetricAlgorithm("RSA");
                if (algorithm is RSACryptoServiceProvider)
                {
                    // In FIPS mode, signing with an RSA modulus under 2048 bits is refused. The
                    // size is counted from the modulus byte length, so a modulus with an extra
                    // leading zero byte counts 8 bits more.
                    if (CryptoProviderFactory.IsFipsMode() && ((RSAParameters)key).Modulus.Length * 8 < 2048)
                    {
                        throw new CryptographicException("Could not generate signature: FIPS mode requires that the RSA modulus size for signature generation must be 2048 bits or more, but the size is only " + (((RSAParameters)key).Modulus.Length * 8).ToString() + " bits.");
                    }
                    RSACryptoServiceProvider rsa = (RSACryptoServiceProvider)algorithm;
                    RSAParameters parameters = (RSAParameters)key;
                    // The parameters are padded to the fixed lengths the CSP import needs before
                    // they are imported.
                    NormalizeRsaParameters(ref parameters);
                    rsa.ImportParameters(parameters);
                    return rsa.SignHash(hash, hashName);
                }
                else
                {
                    RsaProvider provider = (RsaProvider)algorithm;
                    provider.ImportParameters((RSAParameters)key);
                    if (useHashName)
                        return provider.SignHashByName(hash, hashName, useOaep, pssHashName, context);
                    else
                        return provider.SignRawHash(hash, useOaep, pssHashName, context);
                }
            }
            else if (key is DSAParameters)
            {
                AsymmetricAlgorithm algorithm = CreateAsymmetricAlgorithm("DSA");
                if (algorithm is DSACryptoServiceProvider)
                {
                    DSACryptoServiceProvider dsa = (DSACryptoServiceProvider)algorithm;
                    DSAParameters parameters = (DSAParameters)key;
                    NormalizeDsaParameters(ref parameters);
                    dsa.ImportParameters(parameters);
                    return dsa.SignHash(hash, hashName);
                }
                else
                {
                    DsaSignatureAlgorithm signer = (DsaSignatureAlgorithm)algorithm;
                    signer.ImportParameters((DSAParameters)key);
                    if (alternateFormat)
                        signer.SetSignatureFormat(1);
                    return signer.SignData(hash, hashName);
                }
            }
            else if (key is EcParams)
            {
                EcParams ecKey = (EcParams)key;
                AsymmetricAlgorithm algorithm;
                // D() on the key chooses whether an EdDSA or an ECDSA instance is created for
                // signing.
                if (ecKey.IsEdwards())
                {
                    algorithm = CreateAsymmetricAlgorithm("EdDSA");
                }
                else
                {
                    algorithm = CreateAsymmetricAlgorithm("ECDSA");
                }
                if (algorithm is EcDsaCngKey)
                {
                    EcDsaCngKey cngKey = (EcDsaCngKey)algorithm;
                    cngKey.ApplyKeyParameters(ecKey);
                    if (alternateFormat)
                        cngKey.SetContextLength(1);
                    return cngKey.SignHashCore(hash);
                }
                else
                {
                    EdDsaCore core = (EdDsaCore)algorithm;
                    core.SetKey(ecKey);
                    if (alternateFormat)
                        core.SetSignatureForm(1);
                    return core.SignHashOrMessage(hash);
                }
            }
            else
            {
                throw new CryptographicException("Cannot use \"" + key.ToString() + "\" algorithm for data signing.");
            }
        }

        public static bool VerifyHashData(object key, byte[] signature, byte[] data, string hashName)
        {
            return VerifyHashDataChecked(key, signature, data, hashName, false);
        }

        public static bool VerifyHashDataChecked(object key, byte[] signature, byte[] data, string hashName, bool useOaep)
        {
            try
            {
                if (key is EcParams && ((EcParams)key).IsEdwards() && StringUtil.IsEmpty(hashName))
                {
                    AsymmetricAlgorithm algorithm = CreateAsymmetricAlgorithm("EdDSA");
                    if (algorithm is EcDsaCngKey)
                    {
                        throw new CodecException("EdDSA is not available in CNG.");
                    }
                    else
                    {
                        EdDsaCore edDsa = (EdDsaCore)algorithm;
                        edDsa.SetKey((EcParams)key);
                        return (edDsa.VerifyPure(data, signature));
                    }
                }
                else
                {
                    // For ECDSA, according to https://tools.ietf.org/html/rfc6979#section-3.2, if tlen > qlen, then the hash is truncated, 
                    // in other words, we compute the hash first, then truncate it to the curve size, and only then verify with it.
                    HashAlgorithm hash = CreateHashAlgorithm(hashName);
                    return VerifySignatureWithOptions(key, signature, hash.ComputeHash(data), hashName, useOaep, hashName, -1);
                }
            }
            catch (CryptographicException)
            {
            }
            return false;
        }

        public static bool VerifySignature(object key, byte[] signature, byte[] hash, string hashName)
        {
            return VerifySignatureCore(key, signature, hash, hashName, false, hashName, -1, true);
        }

        public static bool VerifySignatureWithOptions(object key, byte[] signature, byte[] hash, string hashName, bool useOaep, string pssHashName, int context)
        {
            return VerifySignatureCore(key, signature, hash, hashName, useOaep, pssHashName, context, true);
        }

        /// <summary>
        /// This method wraps around the two important methods of the IDsa.
        /// </summary>
        /// <param name="key">Signer, a DSAParameters, RSAParameters or EcParams object</param>
        /// <param name="signature">Signature value</param>
        /// <param name="hash">Signed hash value</param>
        /// <param name="hashName">Hash algorithm name</param>
        /// <param name="pssHashName">The name of the hash that in PSS is directly embedded into the hash function</param>
        /// <param name="useOaep">Whether to use OAEP padding instead of PKCS#V1.5 padding</param>
        /// <param name="context">Hash context</param>
        /// <returns></returns>
        public static bool VerifySignatureCore(object key, byte[] signature, byte[] hash, string hashName, bool useOaep, string pssHashName, int context, bool useHashName)
        {
            try
            {
                if (key is RSAParameters)
                {
                    AsymmetricAlgorithm algorithm = CreateAsymmetricAlgorithm("RSA");
                    if (algorithm is RSACryptoServiceProvider)
                    {
                        RSACryptoServiceProvider rsa = (RSACryptoServiceProvider)algorithm;
                        RSAParameters parameters = (RSAParameters)key;
                        NormalizeRsaParameters(ref parameters);
                        rsa.ImportParameters(parameters);
                        // The CSP verifier needs the signature to be exactly as long as the
                        // modulus, so a signature that lost its leading zero bytes is padded back
                        // out.
                        byte[] paddedSignature = PadToLength(parameters.Modulus.Length, signature);
                        return rsa.VerifyHash(hash, hashName, paddedSignature);
                    }
                    else
                    {
                        RsaProvider provider = (RsaProvider)algorithm;
                        provider.ImportParameters((RSAParameters)key);
                        return provider.VerifyHash(hash, hashName, signature, useOaep, pssHashName, context, useHashName);
                    }
                }
                else if (key is EcParams)
                {
                    // Verification always asks for "ECDSA" here, even for keys where D() is true,
                    // which signing would route to EdDSA.
                    AsymmetricAlgorithm algorithm = CreateAsymmetricAlgorithm("ECDSA");
                    if (algorithm is EcDsaCngKey)
                    {
                        EcDsaCngKey cngKey = (EcDsaCngKey)algorithm;
                        cngKey.ApplyKeyParameters((EcParams)key);
                        return cngKey.VerifyHashCore(hash, signature);
                    }
                    else
                    {
                        EdDsaCore core = (EdDsaCore)algorithm;
                        core.SetKey((EcParams)key);
                        return core.VerifyHashOrMessage(hash, signature);
                    }
                }
                else
                {
                    AsymmetricAlgorithm algorithm = CreateAsymmetricAlgorithm("DSA");
                    if (algorithm is DSACryptoServiceProvider)
                    {
                        DSACryptoServiceProvider dsa = (DSACryptoServiceProvider)algorithm;
                        DSAParameters parameters = (DSAParameters)key;
                        NormalizeDsaParameters(ref parameters);
                        dsa.ImportParameters(parameters);
                        // A CSP DSA signature is r followed by s, each as long as Q, so the
                        // expected length is twice Q's length.
                        byte[] paddedSignature = PadToLength(parameters.Q.Length * 2, signature);
                        return dsa.VerifyHash(hash, hashName, paddedSignature);
                    }
                    else
                    {
                        DsaSignatureAlgorithm verifier = (DsaSignatureAlgorithm)algorithm;
                        verifier.ImportParameters((DSAParameters)key);
                        return verifier.VerifyData(hash, hashName, signature);
                    }
                }
            }
            catch (CryptographicException)
            {
            }
            return false;
        }

        #endregion Deterministic signatures and MACs

        #region Public-key encryption

        public static byte[] EncryptData(object key, byte[] data, bool useOaep)
        {
            return EncryptDataCore(key, data, useOaep, null, null, null);
        }

        public static byte[] EncryptDataCore(object key, byte[] data, bool useOaep, byte[] label, object options, string hashName)
        {
            string algorithmName = "UNKNOWN";
            if (key is RSAParameters)
            {
                algorithmName = "RSA";
                AsymmetricAlgorithm algorithm = CreateAsymmetricAlgorithm(algorithmName);
                if (algorithm is RSACryptoServiceProvider)
                {
                    RSACryptoServiceProvider rsa = (RSACryptoServiceProvider)algorithm;
                    RSAParameters parameters = (RSAParameters)key;
                    NormalizeRsaParameters(ref parameters);
                    rsa.ImportParameters(parameters);
                    return rsa.Encrypt(data, useOaep);
                }
                else
                {
                    RsaProvider provider = (RsaProvider)algorithm;
                    provider.ImportParameters((RSAParameters)key);
                    return provider.Encrypt(data, useOaep, label, options, hashName);
                }
            }
            else
            {
                if (key is DSAParameters)
                    algorithmName = "DSA";
                throw new CryptographicException("Algorithm \"" + algorithmName + "\" cannot be used to for public-key data encryption.");
            }
        }

        public static byte[] DecryptData(object key, byte[] data, bool useOaep)
        {
            return DecryptDataCore(key, data, useOaep, null, null, null);
        }

        public static byte[] DecryptDataCore(object key, byte[] data, bool useOaep, byte[] label, object options, string hashName)
        {
            string algorithmName = "UNKNOWN";
            if (key is RSAParameters)
            {
                algorithmName = "RSA";
                AsymmetricAlgorithm algorithm = CreateAsymmetricAlgorithm(algorithmName);
                if (algorithm is RSACryptoServiceProvider)
                {
                    RSACryptoServiceProvider rsa = (RSACryptoServiceProvider)algorithm;
                    RSAParameters parameters = (RSAParameters)key;
                    NormalizeRsaParameters(ref parameters);
                    rsa.ImportParameters(parameters);
                    return rsa.Decrypt(data, useOaep);
                }
                else
                {
                    RsaProvider provider = (RsaProvider)algorithm;
                    provider.ImportParameters((RSAParameters)key);
                    return provider.Decrypt(data, useOaep, label, options, hashName);
                }
            }
            else
            {
                if (key is DSAParameters)
                    algorithmName = "DSA";
                throw new CryptographicException("Algorithm \"" + algorithmName + "\" cannot be used to for public-key data decryption.");
            }
        }

        #endregion Public-key encryption 

        public static byte[] ComputeDigestByCode(int algorithm, byte[] first, byte[] second, byte[] last, byte[] key)
        {
            HashAlgorithm hash;
            switch (algorithm)
            {
                case 0:
                    hash = CreateHashAlgorithm("SHA1");
                    break;
                case 7:
                    hash = CreateKeyedHash("HMACSHA1");
                    break;
                case 1:
                    hash = CreateHashAlgorithm("SHA256");
                    break;
                case 8:
                    hash = CreateKeyedHash("HMACSHA256");
                    break;
                case 2:
                    hash = CreateHashAlgorithm("SHA384");
                    break;
                case 9:
                    hash = CreateKeyedHash("HMACSHA384");
                    break;
                case 3:
                    hash = CreateHashAlgorithm("SHA512");
                    break;
                case 10:
                    hash = CreateKeyedHash("HMACSHA512");
                    break;
                case 4:
                    hash = CreateHashAlgorithm("MD2");
                    break;
                case 5:
                    hash = CreateHashAlgorithm("MD4");
                    break;
                case 6:
                    hash = CreateHashAlgorithm("MD5");
                    break;
                case 11:
                    hash = CreateKeyedHash("HMACMD5");
                    break;
                default:
                    hash = CreateHashAlgorithm("SHA1");
                    break;
            }

            // Codes 7 to 11 are the keyed HMAC variants, and only these take the key. Any code not
            // listed falls back to plain SHA1.
            if (algorithm >= 7 && algorithm <= 11)
            {
                ((KeyedHashAlgorithm)hash).Key = key;
            }

            // The first two parts are hashed in place with their output ignored, and the last part
            // finishes the hash. None of the three arrays may be null.
            hash.TransformBlock(first, 0, first.Length, first, 0);
            hash.TransformBlock(second, 0, second.Length, second, 0);
            hash.TransformFinalBlock(last, 0, last.Length);

            return GetHashValue(hash);
        }

        #region Deterministic Key Exchange

        public static byte[] ComputeEcdhSecret(EcParams privateKey, EcParams publicKey)
        {
            if (privateKey == null)
            {
                throw new CryptographicException("Private key is missing. Should not happen.");
            }
            // Both keys have to be on the same curve, which is compared through curveId. A null
            // publicKey throws NullReferenceException here, not CryptographicException.
            if (privateKey.curveId != publicKey.curveId)
            {
                throw new CryptographicException("Not on the same curve. Should not happen.");
            }
            // The FIPS-compliant path derives the secret through the CNG key. Otherwise the pure
            // managed routine is used.
            if (CryptoProviderBase.useFipsCompliant)
            {
                EcDsaCngKey cngKey = new EcDsaCngKey();
                cngKey.ApplyKeyParameters(privateKey);
                return cngKey.SignWithKey(publicKey, 99, null, null, null);
            }
            else
            {
                return EdDsaCore.SharedSecret(privateKey.Clone(), publicKey, false);
            }
        }

        public static object GenerateEcdhKeyPair(int curve)
        {
            AsymmetricAlgorithm algorithm = CreateAsymmetricAlgorithm("ecdh");
            if (algorithm is EcDsaCngKey)
            {
                EcDsaCngKey cngKey = (EcDsaCngKey)algorithm;
                cngKey.SetCurveKind(curve);
                return cngKey.DuplicateKey(true);
            }
            else
            {
                EdDsaCore core = (EdDsaCore)algorithm;
                core.GenerateKeyPair(curve);
                return core.ExportKey(true);
            }
        }

        public static byte[] GetSecretBytes(BigNumber4 value)
        {
            return TrimLeadingZero(value.ToSignedBytes());
        }

        /// <summary>
        /// Remove prepended zero if any
        /// </summary>
        /// <param name="value">Value to check for prepended zero</param>
        /// <returns>Value with zero removed if any</returns>
        public static byte[] TrimLeadingZero(byte[] value)
        {
            // Test if the first octet is a zero, and if so, remove it
            if (value[0] == 0)
            {
                byte[] trimmed = new byte[value.Length - 1];
                Array.Copy(value, 1, trimmed, 0, trimmed.Length);
                value = trimmed;
            }
            return value;
        }

        #endregion Deterministic Key Exchange

        #region Parameter Validation

        /// <summary>
        /// Pad the DSA parameters so that they match the FIPS-186-4 padding scheme
        /// </summary>
        /// <param name="parameters"></param>
        public static void NormalizeDsaParameters(ref DSAParameters parameters) 
        {
            // The size is P's bit length plus 8, rounded down to a multiple of 64. This absorbs an
            // extra sign byte or a missing leading zero. For example, 129 bytes gives (1032 + 8) /
            // 64 * 64 = 1024 bits.
            int size = (parameters.P.Length * 8 + 8) / 64 * 64;

            parameters.Y = PadToLength(size / 8, parameters.Y);
            parameters.G = PadToLength(size / 8, parameters.G);
            parameters.P = PadToLength(size / 8, parameters.P);

            int qBits;
            if (size < 2048)
            {
                qBits = 160;
            }
            else if (size < 3072)
            {
                // For sizes from 2048 up to 3072 bits, Q of 224 or 256 bits is allowed. A Q of 31
                // to 33 bytes, which allows for sign or leading-zero bytes, is taken as 256 bits,
                // and anything else as 224 bits.
                if (parameters.Q.Length <= 33 && parameters.Q.Length >= 31) 
                {
                    qBits = 256;
                }
                else
                {
                    qBits = 224;
                }
            }
            else
            {
                qBits = 256;
            }
            // X is padded to Q's size. Y, G and P were padded to P's size above.
            parameters.Q = PadToLength(qBits / 8, parameters.Q);
            parameters.X = PadToLength(qBits / 8, parameters.X);
        }

        public static void NormalizeRsaParameters(ref RSAParameters parameters)
        {
            // Parameters with no modulus are left as they are and passed on without change.
            if (parameters.Modulus == null)
                return;
            int keySize = CryptoEngine.GetRsaKeySize(parameters);

            // The CSP import expects fixed lengths: the modulus and D at the full key size, and
            // the CRT values at half of it. For example, a 2048-bit key gives 256 and 128 bytes.
            parameters.Modulus = PadToLength(keySize / 8, parameters.Modulus);
            parameters.D = PadToLength(keySize / 8, parameters.D);
            parameters.P = PadToLength(keySize / 16, parameters.P);
            parameters.Q = PadToLength(keySize / 16, parameters.Q);
            parameters.DQ = PadToLength(keySize / 16, parameters.DQ);
            parameters.InverseQ = PadToLength(keySize / 16, parameters.InverseQ);
            parameters.DP = PadToLength(keySize / 16, parameters.DP);
        }

        #endregion Parameter Validation

        #region Padding

        /// <summary>
        /// Pad a value to the given length
        /// </summary>
        /// <param name="length">Length to pad to</param>
        /// <param name="value">Value to pad</param>
        /// <returns>Padded value</returns>
        public static byte[] PadToLength(int length, byte[] value)
        {
            if (value == null)
                return null;
            // Leading zeros are added when the value is shorter than length. When it is longer,
            // the leading bytes are cut off, which keeps the low-order bytes of a big-endian
            // number. A null value stays null.
            int difference = length - value.Length;
            if (difference != 0)
            {
                byte[] padded = new byte[value.Length + difference];
                if (difference > 0)
                {
                    Array.Copy(value, 0, padded, difference, value.Length);
                }
                else
                {
                    Array.Copy(value, -difference, padded, 0, padded.Length);
                }
                return padded;
            }
            else
                return value;
        }

        #endregion Padding

        #region TransformBlock<->Task<int> conversion methods

        /// <summary>
        /// Call ICryptoTransform.TransformBlock asynchronously
        /// </summary>
        /// <param name="transform">Transform</param>
        /// <param name="input">Input stream</param>
        /// <param name="output">Output stream</param>
        /// <returns>Number of bytes processed</returns>
        public static async Task<int> TransformAsync(ICryptoTransform transform, ContentStream input, ContentStream output)
        {
            byte[] buffer;
            byte[] block;
            int blockSize = CryptoHelpers.GetTransformInputBlockSize(transform);
            buffer = new byte[blockSize * 1000];
            block = new byte[blockSize];
            bool pending = false;
            int read = 0;
            int total = 0;
            int offset = 0;
            int transformed;

            int blockFill = block.Length;
            // Each read is appended after any unconsumed bytes kept at the front of the buffer, so
            // a read can return at most buffer.Length - offset bytes and the buffer never
            // overflows.
            while ((read = await input.ReadIntoAsync(buffer, offset, buffer.Length - offset)) > 0)
            {
                // Available counts the carried-over bytes plus the new read. Offset is reset here
                // because it now means where untransformed data begins for this pass.
                int available = offset + read;
                offset = 0;
                // The block held back on the previous pass was not final after all, because more
                // input arrived. It is filled up to a whole block if possible and then pushed
                // through TransformBlock instead of TransformFinalBlock.
                if (pending)
                {
                    if (blockFill < blockSize)
                    {
                        // Add bytes to the working block
                        int toCopy = Math.Min(available, blockSize - blockFill);
                        Array.Copy(buffer, 0, block, blockFill, toCopy);
                        available -= toCopy;
                        blockFill += toCopy;
                        // If the new bytes only topped up the held block, nothing else is left to
                        // handle, so the block stays pending for the next read or for the final
                        // call.
                        if (available == 0)
                        {
                            continue;
                        }
                        // The bytes just copied into the held block are skipped when the rest of
                        // the buffer is transformed below.
                        offset = toCopy;
                    }
                    transformed = transform.TransformBlock(block, 0, blockFill, block, 0);
                    await output.WriteBytesAsync(block, 0, transformed);
                    total += transformed;
                    pending = false;
                }
                // The tail of the data is always held back so that TransformFinalBlock receives
                // the last bytes. With block size 16 and 40 bytes available, 8 bytes are held and
                // 32 are transformed; with 32 available, a whole 16-byte block is held.
                blockFill = available % blockSize;
                if (blockFill == 0)
                {
                    // When the data is an exact multiple of the block size, one full block is held
                    // back rather than none, so that a final block always exists for padding or
                    // removing padding. With 0 available, nothing is held.
                    blockFill = Math.Min(available, block.Length);
                }
                Array.Copy(buffer, offset + available - blockFill, block, 0, blockFill);
                available -= blockFill;
                pending = true;
                // The transform writes its output back into the same buffer starting at index 0.
                // This step relies on the output for the whole-block input being no larger than
                // that input.
                transformed = transform.TransformBlock(buffer, offset, available, buffer, 0);
                await output.WriteBytesAsync(buffer, 0, transformed);
                total += transformed;
                // Any input the transform did not use is moved to the front of the buffer, and
                // offset marks where the next read has to start.
                Array.Copy(buffer, offset + available - transformed, buffer, 0, available - transformed);
                offset = available - transformed;
            }
            // The held-back tail goes through TransformFinalBlock exactly once. If input was empty
            // from the start, pending stays false and no final block is produced.
            if (pending)
            {
                byte[] finalBlock = transform.TransformFinalBlock(block, 0, blockFill);
                await output.WriteBytesAsync(finalBlock, 0, finalBlock.Length);
                total += finalBlock.Length;
                finalBlock = null;
            }
            return total;
        }

        #endregion TransformBlock<->Task<int> conversion methods

        #region Random candidate search

        /// <summary>
        /// Find a candidate value within the given boundaries
        /// </summary>
        /// <param name="lower">Lower boundary</param>
        /// <param name="upper">Upper boundary</param>
        /// <param name="value">Source</param>
        /// <param name="modulus">Modulus</param>
        /// <returns>Number, or null if none was found</returns>
        private static BigNumber4 TrySqrtInRange(BigNumber4 lower, BigNumber4 upper, BigNumber4 value, BigNumber4 modulus)
        {
            // The value is reduced modulo the modulus. If the result is nonzero, it is the only
            // candidate, and it is accepted only when it lies within [lower, upper].
            BigNumber4 root = value.Gcd(modulus);
            BigNumber4 two = BigNumber4.ValueOf(2L);
            if (!root.Equals(BigNumber4.ValueOne))
            {
                if ((lower.CompareTo(root) > 0) || (root.CompareTo(upper) > 0))
                {
                    return null;
                }
                return root;
            }
            // When the zero bit of the modulus holds, the search goes on with the modulus halved
            // and the value rebuilt from the negated value and the original value, as in this
            // line.
            if (modulus.TestBit(0))
            {
                return TrySqrtInRange(lower, upper, BigNumber4.ValueOne.Minus(value).Multiply(modulus).Modulo(two).Add(value), modulus.Multiply(two));
            }
            // Lower is moved to the first number that matches the value under the modulus. If that
            // is already past upper, the range has no candidate.
            lower = value.Minus(lower).Modulo(modulus).Add(lower);
            if (lower.CompareTo(upper) == 1)
            {
                return null;
            }
            SqrtSequence sequence = new SqrtSequence(lower, upper, modulus);
            lower = sequence.Next();
            while (lower != null)
            {
                // Each candidate from the sequence has to pass X(20) before it is returned.
                if (lower.IsProbablePrime(20))
                    return lower;
                lower = sequence.Next();
            }
            return null;
        }

        /// <summary>
        /// Search for a candidate value starting from random points between the given boundaries
        /// </summary>
        /// <param name="lower">Lower boundary</param>
        /// <param name="upper">Upper boundary</param>
        /// <param name="value">Source</param>
        /// <param name="modulus">Modulus</param>
        /// <param name="random">Random number generator</param>
        /// <returns>Number</returns>
        public static BigNumber4 SqrtModuloWithRandom(BigNumber4 lower, BigNumber4 upper, BigNumber4 value, BigNumber4 modulus, CryptoRandom random)
        {
            BigNumber4 candidate;
            int attempts = 0;
            while (true)
            {
                // After 15 random tries, one deterministic search is made from the lower bound. If
                // it finds nothing, the method gives up and returns null. The result is returned
                // only if a second search starting from that result finds nothing. Otherwise the
                // random tries go on.
                if (++attempts == 16)
                {
                    BigNumber4 start = lower;
                    candidate = TrySqrtInRange(start, upper, value, modulus);
                    if (candidate != null)
                    {
                        if (TrySqrtInRange(candidate, upper, value, modulus) == null)
                            return candidate;
                    }
                    else
                    {
                        return null;
                    }
                }
                BigNumber4 range = upper.Minus(lower);
                // Rejection sampling: random numbers with the bit length of the range are drawn
                // again until they do not exceed the range, which keeps the offset within [0,
                // upper - lower].
                do
                {
                    candidate = new BigNumber4(range.GetBitLength(), random);
                } while (candidate.CompareTo(range) > 0);
                candidate = candidate.Add(lower);
                // Each random try only searches a window starting at the candidate, and the window
                // is clipped to upper.
                BigNumber4 limit = candidate.Add(modulus.Multiply(BigNumber4.ValueOf(upper.GetBitLength())));
                if (limit.CompareTo(upper) > 0)
                    limit = upper;
                candidate = TrySqrtInRange(candidate, limit, value, modulus);
                if (candidate != null)
                    return candidate;
            }
        }
        #endregion Random candidate search

        #region DSA value DER encoder/decoder

        public static bool TryParseSignatureSequence(byte[] encoded, SignatureComponents components)
        {
            int length = encoded == null ? 0 : encoded.Length;
            if (length < 6)
                return false;
            int position = 0;
            int itemLength;
            int sequenceLength = 0;

            // Verify the ASN.1 sequence
            if (!(encoded[position++] == 48))
                return false;
            itemLength = encoded[position++] & 255;
            // With the high bit set, the low 7 bits give how many length bytes follow (long form).
            // More than 4 would overflow an int, so such input is rejected.
            if ((itemLength & 128) > 0)
            {
                itemLength &= -129;
                if (itemLength > 4) return false;
                for (int i = 0; i < itemLength; i++)
                {
                    if (!(position < length))
                        return false;
                    sequenceLength = sequenceLength << 8 | (encoded[position++] & 255);
                }
            }
            else
            {
                sequenceLength = itemLength;
            }
            // The declared sequence length has to fit in the buffer. The INTEGER reads below also
            // check their own bounds.
            if (position + sequenceLength > length)
                return false;

            // This is the location of the R value
            if (!(encoded[position++] == 2))
                return false;
            itemLength = encoded[position++] & 255;
            if (position + itemLength > length)
                return false;
            components.b = new byte[itemLength];
            Array.Copy(encoded, position, components.b, 0, itemLength);
            position += itemLength;

            // This is the location of the S value
            if (!(position < length))
                return false;
            if (!(encoded[position++] == 2))
                return false;
            itemLength = encoded[position++] & 255;
            if (position + itemLength > length)
                return false;
            components.g = new byte[itemLength];
            Array.Copy(encoded, position, components.g, 0, itemLength);
            return true;
        }

        /// <summary>
        /// Normalize an integer value for DER encoding
        /// </summary>
        /// <param name="value">Value to normalize</param>
        /// <returns>Normalized value</returns>
        public static byte[] EnsurePositiveInteger(byte[] value)
        {
            byte[] result = value;
            int length = value.Length;
            // A leading byte of 0x80 or more would read as negative in DER, so a zero byte is put
            // in front. For example, {0x80,0x01} becomes {0x00,0x80,0x01}. A single-byte value is
            // never padded.
            bool needsPadding = length > 1 && !(((value[0] & 0xFF) < 0x80));
            if (needsPadding)
            {
                result = new byte[length + 1];
                Array.Copy(value, 0, result, 1, length);
                return result;
            }

            int skip = 0;
            // Redundant leading zeros are dropped, but one is kept when the next byte has its top
            // bit set, and at least two bytes always remain. For example, {0,0,0x05,0x10} becomes
            // {0x05,0x10}, while {0,0x90,0x10} stays as it is.
            while (length - skip > 2 && value[skip] == 0 && (value[skip + 1] & 0xFF) < 0x80)
            {
                skip++;
            }

            if (skip > 0)
            {
                result = new byte[length - skip];
                Array.Copy(value, skip, result, 0, result.Length);
            }
            return result;
        }

        /// <summary>
        /// Encode signature values into byte array
        /// </summary>
        /// <param name="r">R</param>
        /// <param name="s">S</param>
        /// <returns>DER-encoded byte array</returns>
        public static byte[] EncodeSignatureSequence(byte[] r, byte[] s)
        {
            byte[] result;
            int position = 0;

            r = EnsurePositiveInteger(r);
            s = EnsurePositiveInteger(s);
            // The content is both INTEGERs plus a 2-byte tag and length header for each.
            int contentLength = r.Length + s.Length + 2 + 2;
            // Content of 128 bytes or more needs the long length form 0x81 followed by one length
            // byte. This layout only covers content under 256 bytes.
            if ((contentLength & 0x80) > 0)
            {
                result = new byte[contentLength + 3];
                result[position++] = 48;
                result[position++] = 129;
            }
            else
            {
                result = new byte[contentLength + 2];
                result[position++] = 48;
            }
            result[position++] = (byte)(contentLength & 255);
            result[position++] = 2;
            result[position++] = (byte)(r.Length & 255);
            Array.Copy(r, 0, result, position, r.Length);
            position += r.Length;
            result[position++] = 2;
            result[position++] = (byte)(s.Length & 255);
            Array.Copy(s, 0, result, position, s.Length);

            return result;
        }

        #endregion DSA value DER encoder/decoder

        #region Weak Key detection

        public static bool IsWeakDesKey(byte[] key)
        {
            return MatchesWeakDesKey(key, 0);
        }

        /// <summary>
        /// Weak keys as defined by the FIPS74 standard
        /// </summary>
        /// <param name="key">The DES key (K) to test</param>        
        /// <param name="offset">Offset</param>        
        /// <returns></returns>
        public static bool MatchesWeakDesKey(byte[] key, int offset)
        {
            byte[][] keys = new byte[][] {
                new byte[] { 0x01, 0x01, 0x01, 0x01, 0x01, 0x01, 0x01, 0x01 },
                new byte[] { 0xFE, 0xFE, 0xFE, 0xFE, 0xFE, 0xFE, 0xFE, 0xFE },
                new byte[] { 0x1F, 0x1F, 0x1F, 0x1F, 0x0E, 0x0E, 0x0E, 0x0E },
                new byte[] { 0xE0, 0xE0, 0xE0, 0xE0, 0xF1, 0xF1, 0xF1, 0xF1 }
                };

            // j is reset for each table entry, and a full run of 8 matching bytes means the key
            // matches that entry.
            for (int i = 0, j = 0; i < keys.Length; i++)
            {
                j = 0;
                for (; j < 8; j++)
                {
                    // The key must have at least offset + 8 bytes. Parity bits count in the
                    // comparison, so a key that differs from an entry only in its parity bits does
                    // not match.
                    if (keys[i][j] != key[j + offset])
                    {
                        break;
                    }
                }
                if (j == 8)
                {
                    return true;
                }
            }
            return false;
        }

        public static bool HasSemiWeakDesPattern(byte[] key)
        {
            return MatchesSemiWeakDesKey(key, 0);
        }

        public static bool MatchesSemiWeakDesKey(byte[] key, int offset)
        {
            // These twelve entries are tested in the same way. HasSemiWeakDesPattern uses this
            // table, which holds the six semi-weak key pairs.
            byte[][] keys = new byte[][] {
                new byte[] { 0x01, 0xFE, 0x01, 0xFE, 0x01, 0xFE, 0x01, 0xFE },
                new byte[] { 0xFE, 0x01, 0xFE, 0x01, 0xFE, 0x01, 0xFE, 0x01 },
                new byte[] { 0x1F, 0xE0, 0x1F, 0xE0, 0x0E, 0xF1, 0x0E, 0xF1 },
                new byte[] { 0xE0, 0x1F, 0xE0, 0x1F, 0xF1, 0x0E, 0xF1, 0x0E },
                new byte[] { 0x01, 0xE0, 0x01, 0xE0, 0x01, 0xF1, 0x01, 0xF1 },
                new byte[] { 0xE0, 0x01, 0xE0, 0x01, 0xF1, 0x01, 0xF1, 0x01 },
                new byte[] { 0x1F, 0xFE, 0x1F, 0xFE, 0x0E, 0xFE, 0x0E, 0xFE },
                new byte[] { 0xFE, 0x1F, 0xFE, 0x1F, 0xFE, 0x0E, 0xFE, 0x0E },
                new byte[] { 0x01, 0x1F, 0x01, 0x1F, 0x01, 0x0E, 0x01, 0x0E },
                new byte[] { 0x1F, 0x01, 0x1F, 0x01, 0x0E, 0x01, 0x0E, 0x01 },
                new byte[] { 0xE0, 0xFE, 0xE0, 0xFE, 0xF1, 0xFE, 0xF1, 0xFE },
                new byte[] { 0xFE, 0xE0, 0xFE, 0xE0, 0xFE, 0xF1, 0xFE, 0xF1 } };

            for (int i = 0, j = 0; i < keys.Length; i++)
            {
                j = 0;
                for (; j < 8; j++)
                {
                    if (keys[i][j] != key[j + offset])
                    {
                        break;
                    }
                }
                if (j == 8)
                {
                    return true;
                }
            }
            return false;
        }

        #endregion Weak Key detection
    }
}
