/*
 * Wraps .NET cryptography behind static helpers that pick a concrete algorithm object from a
 * process-wide CryptoProvider and then work on it. Most calls go the same way: ask the default
 * provider (or one built for a given mode number) for an algorithm by name, import or set a key,
 * then hash, sign, verify, encrypt or decrypt. Key material comes in as RSAParameters,
 * DSAParameters or EcCurveInfo, and the helpers choose the matching algorithm from that type. Key
 * fields are left-padded with zeros to fixed sizes before a platform service provider imports
 * them. Separate helpers read and write DER signatures and search for primes with BigNumber3.
 */
using System;
using System.Collections;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text.RegularExpressions;
using System.Globalization;
using System.Windows.Forms;
namespace CloudStorage2 {
/// <summary>
/// Stateless static helpers; the only shared state is the pattern below and the default provider
/// held by CryptoProvider.
/// </summary>
internal sealed class CryptoUtilities
{
  /// <summary>
  /// Recognizes cipher names such as "aes256-cbc": a family name, an optional key-size suffix that
  /// is allowed only after "aes", and an optional "-cbc" or "-ecb" mode.
  /// </summary>
  private static RegexAlgorithmPattern algorithmPattern = new RegexAlgorithmPattern("((?:3|triple)?des|aes-gcm$|aes-ccm$|aes-ocb$|aes|rijndael|rc2|cast5|cast128|(?:blow|two)fish|rc4|chacha20-poly1305|chacha20|idea|salsa20|arcfour|(?:xx|x)?tea)((?<=aes)128|192|256)?((?<=arcfour)[128|256])?(?:(?<=(?:3|triple)des)-ede)?(?:-(cbc|ecb))?", RegexOptions.ExplicitCapture);
  /// <summary>
  /// Logical (zero-filling) right shift on a signed int, done by casting to uint; for example -8
  /// (0xFFFFFFF8) shifted by 1 gives 0x7FFFFFFC, not -4.
  /// </summary>
  public static int UnsignedRightShift(int value1, int value2) {
    return (int) ((uint) value1 >> value2);
  }
  public static long UnsignedRightShiftLong(long value1, int value2) {
    return (long) ((ulong) value1 >> value2);
  }
  public static void SetCipherMode(SymmetricAlgorithm a, CipherMode value2) {
    a.Mode = value2;
  }
  public static void SetPaddingMode(SymmetricAlgorithm a, PaddingMode value2) {
    a.Padding = value2;
  }
  /// <summary>
  /// SymmetricAlgorithmBase instances get the IV through their own SetIV method; any other
  /// algorithm gets it through the standard IV property. SetKey below follows the same split.
  /// </summary>
  public static void SetIV(SymmetricAlgorithm a, byte[] value2) {
    if (a is SymmetricAlgorithmBase)
      ((SymmetricAlgorithmBase) a).SetIV(value2);
    else
      a.IV = value2;
  }
  public static void SetKey(SymmetricAlgorithm a, byte[] value2) {
    if (a is SymmetricAlgorithmBase)
      ((SymmetricAlgorithmBase) a).SetKey(value2);
    else
      a.Key = value2;
  }
  public static byte[] GetKey(SymmetricAlgorithm a) {
    return a.Key;
  }
  public static void SetKeySize(SymmetricAlgorithm a, int value2) {
    a.KeySize = value2;
  }
  public static int GetKeySize(SymmetricAlgorithm a) {
    return a.KeySize;
  }
  public static int GetBlockSize(SymmetricAlgorithm a) {
    return a.BlockSize;
  }
  /// <summary>
  /// For the RSA and DSA service providers the caller's reference is replaced with a new instance
  /// built with the requested size, and the old object's key is dropped. Any other algorithm only
  /// has its KeySize property set.
  /// </summary>
  public static void SetAsymmetricKeySize(ref AsymmetricAlgorithm a, int value2) {
    if (a is RSACryptoServiceProvider) {
      a = new RSACryptoServiceProvider(value2);
    } else if (a is DSACryptoServiceProvider) {
      a = new DSACryptoServiceProvider(value2);
    } else
      a.KeySize = value2;
  }
  /// <summary>
  /// Returns the key parameters in each algorithm's own type, boxed as object, and passes the flag
  /// on unchanged. Any algorithm type not listed here throws.
  /// </summary>
  public static object ExportAsymmetricParameters(AsymmetricAlgorithm a, bool value2) {
    if (a is RSACryptoServiceProvider)
      return ((RSACryptoServiceProvider) a).ExportParameters(value2);
    if (a is DSACryptoServiceProvider)
      return ((DSACryptoServiceProvider) a).ExportParameters(value2);
    if (a is CngEccAlgorithm)
      return ((CngEccAlgorithm) a).BuildParameters(value2);
    if (a is ManagedRsa)
      return ((ManagedRsa) a).ExportParameters(value2);
    if (a is ManagedDsa)
      return ((ManagedDsa) a).ExportParameters(value2);
    if (a is ElGamalAlgorithm)
      return ((ElGamalAlgorithm) a).Tg(value2);
    if (a is EccAlgorithm)
      return ((EccAlgorithm) a).CopyKey(value2);
    throw new CryptographicException("Invalid asymmetric algorithm");
  }
  public static int GetOutputBlockSize(ICryptoTransform a) {
    return a.OutputBlockSize;
  }
  public static int GetInputBlockSize(ICryptoTransform a) {
    return a.InputBlockSize;
  }
  public static int GetHashSize(HashAlgorithm a) {
    return a.HashSize;
  }
  /// <summary>
  /// Maps a hash or HMAC name, in any letter case (lowercased with the invariant culture), to its
  /// output size in bits. Unknown names return -1, so callers must check for it.
  /// </summary>
  public static int GetDigestBitLength(string name) {
    name = name.ToLower(CultureInfo.InvariantCulture);
    if (name.Equals("sha1"))
      return 160;
    if (name.Equals("sha256") || name.Equals("sha-256"))
      return 256;
    if (name.Equals("sha224") || name.Equals("sha-224"))
      return 224;
    if (name.Equals("sha384") || name.Equals("sha-384"))
      return 384;
    if (name.Equals("sha512") || name.Equals("sha-512"))
      return 512;
    if (name.Equals("sha512_224"))
      return 224;
    if (name.Equals("sha512_256"))
      return 256;
    if (name.Equals("md2") || name.Equals("md4") || name.Equals("md5"))
      return 128;
    if (name.Equals("ripemd160") || name.Equals("hmacripemd160"))
      return 160;
    // 288 is the sum of an MD5 digest (128 bits) and a SHA-1 digest (160 bits).
    if (name.Equals("md5sha1"))
      return 288;
    if (name.Equals("hmacmd5"))
      return 128;
    if (name.Equals("hmacsha1"))
      return 160;
    if (name.Equals("hmacsha256"))
      return 256;
    if (name.Equals("hmacsha384"))
      return 384;
    if (name.Equals("hmacsha512"))
      return 512;
    if (name.Equals("hmacsha224"))
      return 224;
    if (name.Equals("sha3_224"))
      return 224;
    if (name.Equals("sha3_256"))
      return 256;
    if (name.Equals("sha3_384"))
      return 384;
    if (name.Equals("sha3_512"))
      return 512;
    return -1;
  }
  public static byte[] GetHashValue(HashAlgorithm a) {
    return a.Hash;
  }
  public static void SetHashKey(KeyedHashAlgorithm a, byte[] value2) {
    a.Key = value2;
  }
  /// <summary>
  /// Only names the pattern accepts reach the provider, and the provider receives Group(1) of the
  /// match rather than the full input string; a name that does not match throws.
  /// </summary>
  public static SymmetricAlgorithm CreateSymmetricAlgorithm(string name) {
    ParsedAlgorithmSpec cipherInfo = algorithmPattern.MatchAll(name);
    if (cipherInfo.HasMatch()) {
      CryptoProvider provider1 = CryptoProvider.GetDefaultProvider();
      return provider1.CreateSymmetricAlgorithmByName(cipherInfo.Group(1));
    } else
      throw new CryptographicException("Symmetric algorithm \"" + name + "\" is not supported.");
  }
  /// <summary>
  /// Same as CreateSymmetricAlgorithm, but builds a fresh provider for the given mode number
  /// instead of using the shared default.
  /// </summary>
  public static SymmetricAlgorithm CreateSymmetricAlgorithmWithKeySize(string name, int fipsModeState) {
    ParsedAlgorithmSpec cipherInfo = algorithmPattern.MatchAll(name);
    if (cipherInfo.HasMatch()) {
      CryptoProvider provider1 = CryptoProvider.CreateProvider(fipsModeState);
      return provider1.CreateSymmetricAlgorithmByName(cipherInfo.Group(1));
    } else
      throw new CryptographicException("Symmetric algorithm \"" + name + "\" is not supported.");
  }
  /// <summary>
  /// CryptoBase.RngAlgorithm == 2 selects the "hash_drbg" generator; any other value asks for
  /// "RNG".
  /// </summary>
  public static RandomNumberGenerator CreateRandomNumberGenerator() {
    CryptoProvider provider = CryptoProvider.GetDefaultProvider();
    return provider.CreateRandomNumberGeneratorByName((CryptoBase.RngAlgorithm == 2
      ? "hash_drbg" : "RNG"));
  }
  /// <summary>
  /// Returns null instead of throwing when the provider raises CryptographicException, so callers
  /// must be ready for a null generator.
  /// </summary>
  public static RandomNumberGenerator TryCreateRandomNumberGenerator() {
    RandomNumberGenerator gen = null;
    try {
      gen = CryptoUtilities.CreateRandomNumberGenerator();
    } catch (CryptographicException)
      { }
    return gen;
  }
  public static HashAlgorithm CreateHashAlgorithm(string name) {
    CryptoProvider provider1 = CryptoProvider.GetDefaultProvider();
    return provider1.CreateHashAlgorithmByName(name);
  }
  public static HashAlgorithm CreateHashAlgorithmWithKeySize(string name, int fipsModeState) {
    CryptoProvider provider1 = CryptoProvider.CreateProvider(fipsModeState);
    return provider1.CreateHashAlgorithmByName(name);
  }
  public static HashAlgorithm CreateHashAlgorithmFromProvider(string name) {
    CryptoProvider provider1 = CryptoProvider.GetDefaultProvider();
    return provider1.CreateHashAlgorithmByProviderName(name);
  }
  /// <summary>
  /// Creates a new hash object on every call and hashes value4 bytes of value2, starting at offset.
  /// </summary>
  public static byte[] ComputeHashRange(string name, byte[] value2, int offset, int value4) {
    HashAlgorithm hashAlgorithm1 = CryptoUtilities.CreateHashAlgorithm(name);
    return hashAlgorithm1.ComputeHash(value2, offset, value4);
  }
  public static byte[] ComputeHash2(string name, byte[] value2) {
    return CryptoUtilities.ComputeHashRange(name, value2, 0, (int) value2.Length);
  }
  public static KeyedHashAlgorithm CreateKeyedHashAlgorithm(string name) {
    CryptoProvider provider1 = CryptoProvider.GetDefaultProvider();
    return provider1.CreateKeyedHashAlgorithmByName(name);
  }
  /// <summary>
  /// true maps to mode 2 (the FIPS provider in CreateProvider) and false maps to mode 1, which
  /// CreateProvider turns into the default provider.
  /// </summary>
  public static KeyedHashAlgorithm CreateKeyedHashAlgorithmByMode(string name, bool isFipsMode) {
    CryptoProvider provider1 = CryptoProvider.CreateProvider(isFipsMode ? 2 : 1);
    return provider1.CreateKeyedHashAlgorithmByName(name);
  }
  /// <summary>
  /// value2 is the HMAC key and value3 is the data; the whole of value3 is authenticated.
  /// </summary>
  public static byte[] ComputeHmac(string name, byte[] value2, byte[] value3) {
    return CryptoUtilities.ComputeHmacRange(name, value2, value3, 0, (int) value3.Length);
  }
  public static byte[] ComputeHmacRange(string name, byte[] value2, byte[] value3, int offset, int value5) {
    KeyedHashAlgorithm mac = CryptoUtilities.CreateKeyedHashAlgorithm(name);
    CryptoUtilities.SetHashKey(mac, value2);
    return mac.ComputeHash(value3, offset, value5);
  }
  public static AsymmetricAlgorithm CreateAsymmetricAlgorithm(string name) {
    CryptoProvider provider1 = CryptoProvider.GetDefaultProvider();
    return provider1.CreateAsymmetricAlgorithmByName(name);
  }
  public static byte[] GenerateRandomBytes(int length) {
    byte[] data = new byte[length];
    CryptoUtilities.FillRandomRange(data, 0, length);
    return data;
  }
  public static void FillRandomBytes(byte[] data) {
    CryptoUtilities.FillRandomRange(data, 0, (int) data.Length);
  }
  public static void FillRandomBuffer(RandomNumberGenerator rng, byte[] data) {
    CryptoUtilities.CopyNonZeroRandomBytes(rng, data, 0, (int) data.Length);
  }
  /// <summary>
  /// Uses a newly created generator on each call, taken from the default provider.
  /// </summary>
  public static void FillRandomRange(byte[] data, int offset, int length) {
    CryptoUtilities.CopyNonZeroRandomBytes(CryptoUtilities.TryCreateRandomNumberGenerator(), data, offset, length);
  }
  /// <summary>
  /// Fills data[offset..offset+length) with random bytes that are never zero, because
  /// GetNonZeroBytes is used.
  /// </summary>
  public static void CopyNonZeroRandomBytes(RandomNumberGenerator rng, byte[] data, int offset, int length) {
    // Clamps the request to the room left after offset; for example data.Length 10, offset 4 and
    // length 8 give 6 bytes.
    length = Math.Min(length, (int) (data.Length - offset));
    byte[] x1 = new byte[length];
    rng.GetNonZeroBytes(x1);
    Array.Copy(x1, 0, data, offset, (int) length);
  }
  public static byte[] SignData(object key, byte[] value2, string hashAlgorithmName) {
    return CryptoUtilities.SignDataInternal(key, value2, hashAlgorithmName, false);
  }
  /// <summary>
  /// With an EdDSA key and an empty hash name, the raw message is signed directly. Every other case
  /// hashes value2 with hashAlgorithmName first and signs the digest through SignHashWithFlag.
  /// </summary>
  public static byte[] SignDataInternal(object key, byte[] value2, string hashAlgorithmName, bool getMsg) {
    if (key is EcCurveInfo) {
      EcCurveInfo eKey = (EcCurveInfo) key;
      // A CNG provider cannot do this path and raises CryptoException, not CryptographicException.
      if (eKey.IsEdDsa() && ByteArrayHelper.IsEmptyText(hashAlgorithmName)) {
        AsymmetricAlgorithm a = CreateAsymmetricAlgorithm("EdDSA");
        if (a is CngEccAlgorithm)
          throw new CryptoException("EdDSA is not available in CNG.");
        EccAlgorithm d = (EccAlgorithm) a;
        d.TakeKey(eKey);
        return d.SignMessage(value2);
      }
    }
    HashAlgorithm h = CreateHashAlgorithm(hashAlgorithmName);
    byte[] hash = h.ComputeHash(value2);
    return CryptoUtilities.SignHashWithFlag(key, hash, hashAlgorithmName, getMsg);
  }
  public static byte[] SignHashData(object key, byte[] value2, string hashAlgorithmName) {
    return CryptoUtilities.SignHashWithFlag(key, value2, hashAlgorithmName, false);
  }
  /// <summary>
  /// Uses the signing hash name as the MGF hash name and salt length -1, and passes true as the
  /// final flag so the RSA path goes through ManagedRsa.SignHash.
  /// </summary>
  public static byte[] SignHashWithFlag(object key, byte[] value2, string hashAlgorithmName, bool getMsg) {
    return CryptoUtilities.SignHashCore(key, value2, hashAlgorithmName, getMsg, hashAlgorithmName, -1, false, true);
  }
  public static byte[] SignHashWithParameters(object key, byte[] value2, string hashAlgorithmName, bool getMsg, string mgfHashAlgorithmName, int saltLen, bool mgf1Vsdm) {
    return CryptoUtilities.SignHashCore(key, value2, hashAlgorithmName, getMsg, mgfHashAlgorithmName, saltLen, mgf1Vsdm, true);
  }
  /// <summary>
  /// Picks the signer from the runtime type of key: RSAParameters, DSAParameters or EcCurveInfo.
  /// value2 is the digest already computed. Any other key type throws. Both SignHash wrappers in
  /// this class pass vsdm true.
  /// </summary>
  public static byte[] SignHashCore(object key, byte[] value2, string hashAlgorithmName, bool getMsg, string mgfHashAlgorithmName, int saltLen, bool mgf1Vsdm, bool vsdm) {
    if (key is RSAParameters) {
      AsymmetricAlgorithm signer = CreateAsymmetricAlgorithm("RSA");
      if (signer is RSACryptoServiceProvider) {
        // In FIPS mode a modulus shorter than 2048 bits is refused; for example a 128-byte modulus
        // is 1024 bits and throws.
        if (CryptoProvider.IsFipsModeEnabled() && (((RSAParameters) key).Modulus.Length * 8 < 2048))
          throw new CryptographicException("Could not generate signature: FIPS mode requires that the RSA modulus size for signature generation must be 2048 bits or more, but the size is only " + (((RSAParameters) key).Modulus.Length * 8) + " bits.");
        RSACryptoServiceProvider p = (RSACryptoServiceProvider) signer;
        RSAParameters w = (RSAParameters) key;
        // Pads the key fields to the fixed lengths that ImportParameters on the service provider
        // expects, working on a copy of the struct.
        CryptoUtilities.NormalizeRsaParameters(ref w);
        p.ImportParameters(w);
        return p.SignHash(value2, hashAlgorithmName);
      }
      ManagedRsa r = (ManagedRsa) signer;
      r.ImportParameters((RSAParameters) key);
      // With vsdm false, ManagedRsa signs through SignDataPss, and that call does not take
      // hashAlgorithmName.
      if (vsdm)
        return r.SignHash(value2, hashAlgorithmName, getMsg, mgfHashAlgorithmName, saltLen);
      else
        return r.SignDataPss(value2, getMsg, mgfHashAlgorithmName, saltLen);
    }
    if (key is DSAParameters) {
      AsymmetricAlgorithm signer = CreateAsymmetricAlgorithm("DSA");
      if (signer is DSACryptoServiceProvider) {
        DSACryptoServiceProvider p = (DSACryptoServiceProvider) signer;
        DSAParameters w = (DSAParameters) key;
        CryptoUtilities.NormalizeDsaParameters(ref w);
        p.ImportParameters(w);
        return p.SignHash(value2, hashAlgorithmName);
      } else {
        ManagedDsa a = (ManagedDsa) signer;
        a.ImportParameters((DSAParameters) key);
        // mgf1Vsdm switches the managed DSA signer to signature format 1 before signing; the EC
        // branches below do the same through SetContextLength or SetSignatureFormat.
        if (mgf1Vsdm)
          a.SetSignatureFormat(1);
        return a.SignData(value2, hashAlgorithmName);
      }
    }
    if (key is EcCurveInfo) {
      EcCurveInfo p = (EcCurveInfo) key;
      AsymmetricAlgorithm signer;
      if (p.IsEdDsa())
        signer = CreateAsymmetricAlgorithm("EdDSA");
      else
        signer = CreateAsymmetricAlgorithm("ECDSA");
      // EdDSA curves are sent to the "EdDSA" algorithm and all other curves to "ECDSA"; either one
      // may come back as the CNG class or as the managed EccAlgorithm.
      if (signer is CngEccAlgorithm) {
        CngEccAlgorithm ecDsa = (CngEccAlgorithm) signer;
        ecDsa.CreateKeyFromParameters(p);
        if (mgf1Vsdm)
          ecDsa.SetContextLength(1);
        return ecDsa.SignHashInternal(value2);
      } else {
        EccAlgorithm ecDsa = (EccAlgorithm) signer;
        ecDsa.TakeKey(p);
        if (mgf1Vsdm)
          ecDsa.SetSignatureFormat(1);
        return ecDsa.SignHash(value2);
      }
    }
    // Uses the key's ToString() in the message, so a null key fails here with
    // NullReferenceException instead.
    throw new CryptographicException("Cannot use \"" + key.ToString() + "\" algorithm for data signing.");
  }
  public static bool VerifyData(object key, byte[] value2, byte[] value3, string hashAlgorithmName) {
    return CryptoUtilities.VerifyDataInternal(key, value2, value3, hashAlgorithmName, false);
  }
  /// <summary>
  /// value2 is the signature and value3 is the message. The EdDSA raw-message case mirrors
  /// SignDataInternal; every other case hashes value3 and checks the digest.
  /// </summary>
  public static bool VerifyDataInternal(object key, byte[] value2, byte[] value3, string hashAlgorithmName, bool getMsg) {
    try {
      if (key is EcCurveInfo) {
        EcCurveInfo eKey = (EcCurveInfo) key;
        if (eKey.IsEdDsa() && ByteArrayHelper.IsEmptyText(hashAlgorithmName)) {
          AsymmetricAlgorithm a = CreateAsymmetricAlgorithm("EdDSA");
          if (a is CngEccAlgorithm)
            throw new CryptoException("EdDSA is not available in CNG.");
          EccAlgorithm d = (EccAlgorithm) a;
          d.TakeKey(eKey);
          return d.VerifyMessage(value3, value2);
        }
      }
      HashAlgorithm x2 = CreateHashAlgorithm(hashAlgorithmName);
      byte[] hash = x2.ComputeHash(value3);
      return CryptoUtilities.VerifySignatureWithParameters(key, value2, hash, hashAlgorithmName, getMsg, hashAlgorithmName, -1);
    } catch (CryptographicException) {
      return false;
    }
  }
  public static bool VerifySignature(object key, byte[] value2, byte[] value3, string hashAlgorithmName) {
    return CryptoUtilities.VerifySignatureCore(key, value2, value3, hashAlgorithmName, false, hashAlgorithmName, -1, true);
  }
  public static bool VerifySignatureWithParameters(object key, byte[] value2, byte[] value3, string hashAlgorithmName, bool getMsg, string mgfHashAlgorithmName, int saltLen) {
    return CryptoUtilities.VerifySignatureCore(key, value2, value3, hashAlgorithmName, getMsg, mgfHashAlgorithmName, saltLen, true);
  }
  /// <summary>
  /// value3 is the digest and value2 is the signature. Keys that are neither RSAParameters nor
  /// EcCurveInfo take the DSA branch at the end.
  /// </summary>
  public static bool VerifySignatureCore(object key, byte[] value2, byte[] value3, string hashAlgorithmName, bool getMsg, string mgfHashAlgorithmName, int saltLen, bool mgf1Vsdm) {
    try {
      if (key is RSAParameters) {
        AsymmetricAlgorithm verifier = CreateAsymmetricAlgorithm("RSA");
        if (verifier is RSACryptoServiceProvider) {
          RSACryptoServiceProvider p = (RSACryptoServiceProvider) verifier;
          RSAParameters w = (RSAParameters) key;
          CryptoUtilities.NormalizeRsaParameters(ref w);
          p.ImportParameters(w);
          // Left-pads the signature to the modulus length, so a signature whose leading zero bytes
          // were dropped still has the length the service provider checks.
          byte[] tmpSig = CryptoUtilities.PadToLength(w.Modulus.Length, value2);
          return p.VerifyHash(value3, hashAlgorithmName, tmpSig);
        }
        ManagedRsa r = (ManagedRsa) verifier;
        r.ImportParameters((RSAParameters) key);
        return r.VerifySignature(value3, hashAlgorithmName, value2, getMsg, mgfHashAlgorithmName, saltLen, mgf1Vsdm);
      }
      if (key is EcCurveInfo) {
        AsymmetricAlgorithm verifier = CreateAsymmetricAlgorithm("ECDSA");
        if (verifier is CngEccAlgorithm) {
          CngEccAlgorithm p = (CngEccAlgorithm) verifier;
          p.CreateKeyFromParameters((EcCurveInfo) key);
          return p.VerifyHashInternal(value3, value2);
        } else {
          EccAlgorithm r = (EccAlgorithm) verifier;
          r.TakeKey((EcCurveInfo) key);
          return r.VerifyHash(value3, value2);
        }
      }
      // The key is cast to DSAParameters here, so any other key type fails at this cast.
      AsymmetricAlgorithm tmp = CreateAsymmetricAlgorithm("DSA");
      if (tmp is DSACryptoServiceProvider) {
        DSACryptoServiceProvider p = (DSACryptoServiceProvider) tmp;
        DSAParameters w = (DSAParameters) key;
        CryptoUtilities.NormalizeDsaParameters(ref w);
        p.ImportParameters(w);
        // A DSA signature for the service provider is r and s placed side by side, each as long as
        // Q, so the expected length is twice Q's length.
        byte[] tmpSig = CryptoUtilities.PadToLength((int) w.Q.Length * 2, value2);
        return p.VerifyHash(value3, hashAlgorithmName, tmpSig);
      }
      ManagedDsa verifier2 = (ManagedDsa) tmp;
      verifier2.ImportParameters((DSAParameters) key);
      return verifier2.VerifyData(value3, hashAlgorithmName, value2);
    } catch (CryptographicException) {
      return false;
    }
  }
  public static byte[] EncryptPublicKey(object key, byte[] exchangeData, bool asymetric) {
    return CryptoUtilities.EncryptPublicKeyCore(key, exchangeData, asymetric, null, null, null);
  }
  /// <summary>
  /// Only RSA keys can encrypt. A DSA key throws with "DSA" in the message and any other key throws
  /// with "UNKNOWN". For the service provider, asymetric is passed as the OAEP flag of Encrypt. The
  /// managed path also receives p, hashSize and algo.
  /// </summary>
  public static byte[] EncryptPublicKeyCore(object key, byte[] exchangeData, bool asymetric, byte[] p, object hashSize, string algo) {
    string algoName = "UNKNOWN";
    if (key is RSAParameters) {
      algoName = "RSA";
      AsymmetricAlgorithm tmp = CreateAsymmetricAlgorithm(algoName);
      if (tmp is RSACryptoServiceProvider) {
        RSACryptoServiceProvider a = (RSACryptoServiceProvider) tmp;
        RSAParameters x1 = (RSAParameters) key;
        CryptoUtilities.NormalizeRsaParameters(ref x1);
        a.ImportParameters(x1);
        return a.Encrypt(exchangeData, asymetric);
      }
      ManagedRsa a2 = (ManagedRsa) tmp;
      a2.ImportParameters((RSAParameters) key);
      return a2.EncryptWithPadding(exchangeData, asymetric, p, hashSize, algo);
    }
    // Only sets the name used in the exception message; DSA keys still throw.
    if (key is DSAParameters)
      algoName = ((string) "DSA");
    throw new CryptographicException(("Algorithm \"" + (((string) algoName) + "\" cannot be used to for public-key data encryption.")));
  }
  public static byte[] DecryptPublicKey(object key, byte[] exchangeData, bool asymetric) {
    return CryptoUtilities.DecryptPublicKeyCore(key, exchangeData, asymetric, null, null, null);
  }
  /// <summary>
  /// Mirror of EncryptPublicKeyCore that uses Decrypt or DecryptWithPadding, with the same RSA-only
  /// rule.
  /// </summary>
  public static byte[] DecryptPublicKeyCore(object key, byte[] exchangeData, bool asymetric, byte[] p, object hashSize, string algo) {
    string algoName = "UNKNOWN";
    if (key is RSAParameters) {
      algoName = "RSA";
      AsymmetricAlgorithm tmp = CreateAsymmetricAlgorithm(algoName);
      if (tmp is RSACryptoServiceProvider) {
        RSACryptoServiceProvider a = (RSACryptoServiceProvider) tmp;
        RSAParameters x1 = (RSAParameters) key;
        CryptoUtilities.NormalizeRsaParameters(ref x1);
        a.ImportParameters(x1);
        return a.Decrypt(exchangeData, asymetric);
      }
      ManagedRsa a2 = (ManagedRsa) tmp;
      a2.ImportParameters((RSAParameters) key);
      return a2.DecryptWithPadding(exchangeData, asymetric, p, hashSize, algo);
    }
    if (key is DSAParameters)
      algoName = ((string) "DSA");
    throw new CryptographicException(("Algorithm \"" + (((string) algoName) + "\" cannot be used to for public-key data decryption.")));
  }
  /// <summary>
  /// Hashes the three arrays one after another (mac, then with, then p) with the algorithm chosen
  /// by id: 0 to 6 are plain digests, 7 to 11 are HMACs keyed with key, and any other id falls back
  /// to SHA1.
  /// </summary>
  public static byte[] ComputeDigestByMode(int id, byte[] mac, byte[] with, byte[] p, byte[] key) {
    HashAlgorithm hash;
    switch (id) {
      case 0:
        hash = CryptoUtilities.CreateHashAlgorithm("SHA1");
        break;
      case 7:
        hash = CryptoUtilities.CreateKeyedHashAlgorithm("HMACSHA1");
        break;
      case 1:
        hash = CryptoUtilities.CreateHashAlgorithm("SHA256");
        break;
      case 8:
        hash = CryptoUtilities.CreateKeyedHashAlgorithm("HMACSHA256");
        break;
      case 2:
        hash = CryptoUtilities.CreateHashAlgorithm("SHA384");
        break;
      case 9:
        hash = CryptoUtilities.CreateKeyedHashAlgorithm("HMACSHA384");
        break;
      case 3:
        hash = CryptoUtilities.CreateHashAlgorithm("SHA512");
        break;
      case 10:
        hash = CryptoUtilities.CreateKeyedHashAlgorithm("HMACSHA512");
        break;
      case 4:
        hash = CryptoUtilities.CreateHashAlgorithm("MD2");
        break;
      case 5:
        hash = CryptoUtilities.CreateHashAlgorithm("MD4");
        break;
      case 6:
        hash = CryptoUtilities.CreateHashAlgorithm("MD5");
        break;
      case 11:
        hash = CryptoUtilities.CreateKeyedHashAlgorithm("HMACMD5");
        break;
      default:
        hash = CryptoUtilities.CreateHashAlgorithm("SHA1");
        break;
    }

    // Only the HMAC ids use key; for plain digests it is ignored.
    if (id >= 7 && id <= 11) {
      ((KeyedHashAlgorithm) hash).Key = key;
    }

    // TransformBlock writes its input back to the same array, so mac and with stay unchanged while
    // their bytes go into the running hash.
    hash.TransformBlock(mac, 0, mac.Length, mac, 0);
    hash.TransformBlock(with, 0, with.Length, with, 0);
    hash.TransformFinalBlock(p, 0, p.Length);
    return CryptoUtilities.GetHashValue(hash);
  }
  /// <summary>
  /// myKey must hold the private part and both keys must share curveId, or the method throws before
  /// any computation.
  /// </summary>
  public static byte[] ComputeSharedSecret(EcCurveInfo myKey, EcCurveInfo theirKey) {
    if (myKey == null)
      throw new CryptographicException("Private key is missing. Should not happen.");
    if (!(myKey.curveId == theirKey.curveId))
      throw new CryptographicException("Not on the same curve. Should not happen.");
    // With the FIPS-compliant API flag set, the secret comes from a CNG object loaded with myKey.
    // Otherwise the managed routine receives a clone of myKey rather than the caller's instance.
    if (CryptoBase.UseFipsCompliantApi) {
      CngEccAlgorithm ecdh = new CngEccAlgorithm();
      ecdh.CreateKeyFromParameters(myKey);
      return ecdh.SealData(theirKey, 99, null, null, null);
    } else
      return EccAlgorithm.SharedSecretOf(myKey.Clone(), theirKey, false);
  }
  /// <summary>
  /// keyLength is passed through as the curve selector. The new key is exported with the flag set
  /// to true and returned boxed, in the provider's own parameter type.
  /// </summary>
  public static object GenerateEcdhKey(int keyLength) {
    AsymmetricAlgorithm tmp = CreateAsymmetricAlgorithm("ecdh");
    if (tmp is CngEccAlgorithm) {
      CngEccAlgorithm ecdh = (CngEccAlgorithm) tmp;
      ecdh.SetCurveId(keyLength);
      return ecdh.BuildParameters(true);
    } else {
      EccAlgorithm ecdh = (EccAlgorithm) tmp;
      ecdh.GenerateKeyOnCurve(keyLength);
      return ecdh.CopyKey(true);
    }
  }
  /// <summary>
  /// Drops the single sign byte that signed encodings add, for example {0x00, 0x80} becomes {0x80}.
  /// </summary>
  public static byte[] ToUnsignedBytes(BigNumber3 value2) {
    return CryptoUtilities.StripLeadingZero(value2.ToSignedBytes());
  }
  /// <summary>
  /// Removes at most one leading zero byte. An empty array fails on p[0].
  /// </summary>
  public static byte[] StripLeadingZero(byte[] p) {
    if (p[0] == 0) {
      byte[] tmp = new byte[(int) (p.Length - 1)];
      Array.Copy(p, 1, tmp, 0, tmp.Length);
      p = tmp;
    }
    return p;
  }
  /// <summary>
  /// Resizes every DSA field in place: Y, G and P to the modulus length, and Q and X to the length
  /// of Q.
  /// </summary>
  public static void NormalizeDsaParameters(ref DSAParameters p) {
    const int maxModulusSizeBits = 3072;
    const int maxQSizeBytes = 256 / 8;
    // Rounds the bit length of P, plus 8, down to a multiple of 64, which absorbs one leading zero
    // byte. For example, both 128 and 129 bytes of P give 1024 bits.
    int modulusSizeBits = (p.P.Length * 8 + 8) / 64 * 64;
    p.Y = CryptoUtilities.PadToLength((int) (modulusSizeBits / 8), p.Y);
    p.G = CryptoUtilities.PadToLength((int) (modulusSizeBits / 8), p.G);
    p.P = CryptoUtilities.PadToLength((int) (modulusSizeBits / 8), p.P);
    int qSizeBits;
    // Moduli under 2048 bits use a 160-bit Q. Moduli from 2048 up to 3071 bits use a 256-bit Q
    // when Q is 31 to 33 bytes and a 224-bit Q otherwise. Moduli of 3072 bits or more use a
    // 256-bit Q.
    if (modulusSizeBits < 2048) {
      qSizeBits = 160;
    } else if (modulusSizeBits < maxModulusSizeBits) {
      if (p.Q.Length <= maxQSizeBytes + 1 && p.Q.Length >= maxQSizeBytes - 1) {
        qSizeBits = 256;
      } else {
        qSizeBits = 224;
      }
    } else {
      qSizeBits = 256;
    }
    // PadToLength either adds or drops leading bytes, so Q and X end up exactly qSizeBits/8 bytes
    // long.
    p.Q = CryptoUtilities.PadToLength((int) (qSizeBits / 8), p.Q);
    p.X = CryptoUtilities.PadToLength((int) (qSizeBits / 8), p.X);
  }
  /// <summary>
  /// Keys without a modulus are left untouched. Fields that are null stay null because PadToLength
  /// returns null, so public-only keys keep D and the CRT values absent.
  /// </summary>
  public static void NormalizeRsaParameters(ref RSAParameters p) {
    if (p.Modulus == null)
      return;
    int modulusSize = CryptoEngine2.GetRsaModulusBits(p);
    const int hexSize = 8;
    // Modulus and D are padded to the modulus size in bytes; for 2048 bits that is 256.
    p.Modulus = CryptoUtilities.PadToLength((int) (modulusSize / hexSize), p.Modulus);
    p.D = CryptoUtilities.PadToLength((int) (modulusSize / hexSize), p.D);
    // P, Q and the CRT values are padded to half that size, for example 128 bytes for a 2048-bit
    // key.
    p.P = CryptoUtilities.PadToLength((int) (modulusSize / (hexSize * 2)), p.P);
    p.Q = CryptoUtilities.PadToLength((int) (modulusSize / (hexSize * 2)), p.Q);
    p.DQ = CryptoUtilities.PadToLength((int) (modulusSize / (hexSize * 2)), p.DQ);
    p.InverseQ = CryptoUtilities.PadToLength((int) (modulusSize / (hexSize * 2)), p.InverseQ);
    p.DP = CryptoUtilities.PadToLength((int) (modulusSize / (hexSize * 2)), p.DP);
  }
  /// <summary>
  /// Returns an array of exactly len bytes: it left-pads with zeros, or it drops leading bytes when
  /// p is longer. For example, len 4 and {1,2} give {0,0,1,2}, and len 2 and {0,1,2} give {1,2}.
  /// Returns null for null and returns p itself when the length already matches.
  /// </summary>
  public static byte[] PadToLength(int len, byte[] p) {
    if (p == null)
      return null;
    int paddingLen = len - p.Length;
    if (paddingLen != 0) {
      byte[] tmp = new byte[p.Length + paddingLen];
      if (paddingLen > 0) {
        Array.Copy(p, 0, tmp, paddingLen, (int) p.Length);
      } else {
        // paddingLen is negative here, so -paddingLen leading bytes are skipped.
        Array.Copy(p, -paddingLen, tmp, 0, (int) tmp.Length);
      }
      return tmp;
    }
    return p;
  }
  /// <summary>
  /// Searches from c up to p for a value congruent to x modulo q that passes a probable-prime test
  /// with certainty 20, and returns null when none is found.
  /// </summary>
  private static BigNumber3 FindSquareRoot(BigNumber3 c, BigNumber3 p, BigNumber3 x, BigNumber3 q) {
    BigNumber3 a = x.Gcd(q);
    BigNumber3 two = BigNumber3.ValueOf(2L);
    // When x and q share a factor a, only a itself is considered: it is returned if c <= a <= p,
    // and no prime test is done on it.
    if (!a.Equals(BigNumber3.One)) {
      if (c.CompareTo(a) <= 0 && 0 >= a.CompareTo(p)) {
        return a;
      }
      return null;
    }
    // For odd q, the call recurses with x made odd and q doubled. Every later candidate then
    // matches an odd x modulo an even q, which makes each candidate odd.
    if (q.TestBit(0)) {
      return CryptoUtilities.FindSquareRoot(c, p, (((BigNumber3.One.Subtract(x)).Multiply(q)).Mod(two)).Add(x), q.Multiply(two));
    }
    // Moves c to the next value at or above c that is congruent to x modulo q; for example c=10,
    // x=3 and q=4 give 11.
    c = ((x.Subtract(c)).Mod(q)).Add(c);
    // If the first candidate is already past p, there is nothing to search.
    if (c.CompareTo(p) == 1)
      return null;
    // Walks the candidates that SquareRootCandidates yields from c, p and q, and returns the first
    // probable prime.
    SquareRootCandidates x1 = new SquareRootCandidates(c, p, q);
    for (c = x1.Next(); c != null; c = x1.Next()) {
      if (c.IsProbablePrime(20))
        return c;
    }
    return null;
  }
  /// <summary>
  /// Retries random starting points in [c, p] and searches a window above each one with
  /// FindSquareRoot until one finds a value. On the 16th pass it also tries a search from c itself.
  /// </summary>
  public static BigNumber3 ModularSqrtRandom(BigNumber3 c, BigNumber3 p, BigNumber3 x, BigNumber3 q, RandomSource pH) {
    int i = 0;
    BigNumber3 d;
    while (true) {
      // The counter equals 16 only once. At that point a null from c means null is returned. A
      // result r is returned only when a second search starting at r finds nothing; otherwise the
      // random search goes on.
      if (++i == 16) {
        BigNumber3 s = c;
        BigNumber3 r = CryptoUtilities.FindSquareRoot(s, p, x, q);
        if (r != null) {
          if (CryptoUtilities.FindSquareRoot(r, p, x, q) == null)
            return r;
        } else {
          return null;
        }
      }
      // Draws values of ceil's bit length from pH until one is at most ceil, so d + c lies in [c,
      // p].
      BigNumber3 ceil = p.Subtract(c);
      do {
        d = new BigNumber3(ceil.BitLength(), pH);
      } while (d.CompareTo(ceil) > 0);
      d = (d.Add(c));
      // The search window spans q times p's bit length above d, capped at p; for example, a
      // 512-bit p gives a width of 512*q.
      BigNumber3 xq = d.Add(q.Multiply(BigNumber3.ValueOf((long) p.BitLength())));
      if (xq.CompareTo(p) > 0)
        xq = p;
      d = CryptoUtilities.FindSquareRoot(d, xq, x, q);
      if (d != null)
        return d;
    }
  }
  /// <summary>
  /// Parses a DER SEQUENCE of two INTEGERs into h.B and h.H and returns false instead of throwing
  /// on short or malformed input. Anything after the second integer is ignored.
  /// </summary>
  public static bool TryParseDerSignature(byte[] p, DsaSignatureValues h) {
    int l = p == null ? 0 : (int) p.Length;
    if (l < 6)
      return false;
    int i = 0;
    int ii, j = 0;
    // 48 (0x30) is the DER SEQUENCE tag.
    if (p[i++] != 48)
      return false;
    // A length byte with the high bit set holds a count of up to 4 length bytes that follow;
    // otherwise the byte is the length itself.
    ii = p[i++] & 0xff;
    if ((ii & 0x80) > 0) {
      ii &= 0x7f;
      if (ii > 4)
        return false;
      for (int w = 0; w < ii; w++) {
        if (i >= l)
          return false;
        j = (j << 8) | (p[i++] & 0xff);
      }
    } else {
      j = ii;
    }
    // The declared SEQUENCE length must fit inside the input.
    if (i + j > l)
      return false;
    // 2 is the DER INTEGER tag. Each integer uses a single length byte, so integers over 127 bytes
    // are not read correctly.
    if (p[i++] != 2)
      return false;
    ii = p[i++] & 0xff;
    if (i + ii > l)
      return false;
    h.B = new byte[ii];
    Array.Copy(p, i, h.B, 0, ii);
    i += ii;
    // At least a tag byte and a length byte must remain for the second integer.
    if (!(i + 1 < l))
      return false;
    if (p[i++] != 2)
      return false;
    ii = p[i++] & 0xff;
    if (i + ii > l)
      return false;
    h.H = new byte[ii];
    Array.Copy(p, i, h.H, 0, ii);
    return true;
  }
  /// <summary>
  /// Shapes a big-endian magnitude into DER INTEGER content.
  /// </summary>
  public static byte[] EncodeDerInteger(byte[] X) {
    byte[] x = X;
    int length = (int) X.Length;
    // A high first byte would read as negative, so a zero byte is put in front; for example {0x80,
    // 0x01} becomes {0x00, 0x80, 0x01}. A single-byte input is not prefixed.
    bool makePositive = length > 1 && (X[0] & 255) >= 128;
    if (makePositive) {
      x = new byte[length + 1];
      Array.Copy(X, (int) 0, x, 1, length);
      return x;
    }
    // Drops leading zeros while the next byte is below 0x80 and more than two bytes remain. For
    // example {0, 0, 5} becomes {0, 5}, because the loop stops at two bytes.
    int extraZeros = 0;
    while (length - extraZeros > 2 && X[extraZeros] == 0
      && (X[extraZeros + 1] & 255) < 128) {
      extraZeros++;
    }
    if (extraZeros > 0) {
      x = new byte[length - extraZeros];
      Array.Copy(X, extraZeros, x, 0, (int) x.Length);
    }
    return x;
  }
  /// <summary>
  /// Builds SEQUENCE { INTEGER x, INTEGER v } with single-byte integer lengths.
  /// </summary>
  public static byte[] EncodeDerSignature(byte[] x, byte[] v) {
    int i = 0;
    byte[] temp;
    x = CryptoUtilities.EncodeDerInteger(x);
    v = CryptoUtilities.EncodeDerInteger(v);
    // Adds 4 for the two integer headers; for example two 32-byte integers give 68 content bytes
    // and a 70-byte result.
    int len = (int) x.Length + (int) v.Length + 4;
    // Content of 128 to 255 bytes needs the long form 0x81 followed by one length byte; for
    // example two 65-byte integers give 134 and a 137-byte result.
    if ((len & 0x80) > 0) {
      temp = new byte[len + 3];
      temp[i++] = 48;
      temp[i++] = unchecked((byte) 0x81);
    } else {
      temp = new byte[len + 2];
      temp[i++] = 48;
    }
    temp[i++] = unchecked((byte) (len & 0xff));
    // Write x
    temp[i++] = 2;
    temp[i++] = unchecked((byte) ((int) x.Length & 0xff));
    Array.Copy(x, 0, temp, i, (int) x.Length);
    i += (int) x.Length;
    // Write v
    temp[i++] = 2;
    temp[i++] = unchecked((byte) ((int) v.Length & 0xff));
    Array.Copy(v, 0, temp, i, (int) v.Length);
    return temp;
  }
  public static bool IsOakleyGroup1(byte[] p) {
    return CryptoUtilities.MatchOakleyGroup1(p, 0);
  }
  /// <summary>
  /// Returns true when the 8 bytes of p starting at index q equal any row of the table. p must have
  /// at least q+8 bytes.
  /// </summary>
  public static bool MatchOakleyGroup1(byte[] p, int q) {
    byte[][] weakKeys1 = new byte[][] {
      new byte[] {0x01, (byte) 0xFE, 0x01, (byte) 0xFE, 0x01, (byte) 0xFE,
        0x01, (byte) 0xFE}, new byte[] {(byte) 0xFE, 0x01, (byte) 0xFE,
        0x01, (byte) 0xFE, 0x01, (byte) 0xFE, 0x01},
      new byte[] {0x1F, (byte) 0xE0, 0x1F, (byte) 0xE0, 0x0E, (byte) 0xF1,
        0x0E, (byte) 0xF1}, new byte[] {(byte) 0xE0, 0x1F, (byte) 0xE0,
          0x1F, (byte) 0xF1, 0x0E, (byte) 0xF1, 0x0E},
      new byte[] {0x01, (byte) 0xE0, 0x01, (byte) 0xE0, 0x01, (byte) 0xF1,
        0x01, (byte) 0xF1}, new byte[] {(byte) 0xE0, 0x01, (byte) 0xE0,
          0x01, (byte) 0xF1, 0x01, (byte) 0xF1, 0x01},
      new byte[] {0x1F, (byte) 0xFE, 0x1F, (byte) 0xFE, 0x0E, (byte) 0xFE,
        0x0E, (byte) 0xFE}, new byte[] {(byte) 0xFE, 0x1F, (byte) 0xFE,
          0x1F, (byte) 0xFE, 0x0E, (byte) 0xFE, 0x0E},
      new byte[] {0x01, 0x1F, 0x01, 0x1F, 0x01, 0x0E, 0x01, 0x0E},
      new byte[] {0x1F, 0x01, 0x1F, 0x01, 0x0E, 0x01, 0x0E, 0x01},
      new byte[] {(byte) 0xE0, (byte) 0xFE, (byte) 0xE0, (byte) 0xFE,
        (byte) 0xF1, (byte) 0xFE, (byte) 0xF1, (byte) 0xFE},
      new byte[] {(byte) 0xFE, (byte) 0xE0, (byte) 0xFE, (byte) 0xE0,
        (byte) 0xFE, (byte) 0xF1, (byte) 0xFE, (byte) 0xF1}};
    for (int i = 0, j = 0; i < weakKeys1.Length; i++) {
      j = 0;
      for (; j < 8; j++) {
        if (weakKeys1[i][j] != p[j + q]) {
          break;
        }
      }
      // j reaches 8 only when every byte of that row matched.
      if (j == 8) {
        return true;
      }
    }
    return false;
  }
  public static bool IsOakleyGroup2(byte[] p) {
    return CryptoUtilities.MatchOakleyGroup2(p, 0);
  }
  /// <summary>
  /// Same 8-byte match as MatchOakleyGroup1, but against a smaller table.
  /// </summary>
  public static bool MatchOakleyGroup2(byte[] p, int q) {
    byte[][] weakKeys2 = new byte[][] {new byte[] {0x01, 0x01, 0x01, 0x01,
      0x01, 0x01, 0x01, 0x01}, new byte[] {(byte) 0xFE, (byte) 0xFE,
        (byte) 0xFE, (byte) 0xFE, (byte) 0xFE, (byte) 0xFE, (byte) 0xFE,
        (byte) 0xFE}, new byte[] {0x1F, 0x1F, 0x1F, 0x1F, 0x0E, 0x0E,
          0x0E, 0x0E},
      new byte[] {(byte) 0xE0, (byte) 0xE0, (byte) 0xE0, (byte) 0xE0,
        (byte) 0xF1, (byte) 0xF1, (byte) 0xF1, (byte) 0xF1}};
    byte[][] weakKeys1 = weakKeys2;
    for (int i = 0, j = 0; i < weakKeys1.Length; i++) {
      j = 0;
      for (; j < 8; j++) {
        if (weakKeys1[i][j] != p[j + q]) {
          break;
        }
      }
      if (j == 8) {
        return true;
      }
    }
    return false;
  }
}
internal abstract partial class CryptoProvider
{
  /// <summary>
  /// One default provider is shared by the whole process. Every static helper that uses
  /// GetDefaultProvider sees changes made by SetFipsMode or SetDefaultProvider.
  /// </summary>
  private static CryptoProvider defaultProvider = new DefaultCryptoProvider();
  public static object CreateInstanceOfType(Type a) {
    return Activator.CreateInstance(a);
  }
  /// <summary>
  /// true installs a new FIPS provider (mode 2) and false installs a new default provider (mode 1).
  /// </summary>
  public static void SetFipsMode(bool value2) {
    CryptoProvider.SetDefaultProvider(CryptoProvider.CreateProvider((value2 ? 2 : 1)));
  }
  /// <summary>
  /// Is true only while the shared default is a FipsCryptoProvider, for example after
  /// SetFipsMode(true).
  /// </summary>
  public static bool IsFipsModeEnabled() {
    return CryptoProvider.defaultProvider is FipsCryptoProvider;
  }
  /// <summary>
  /// Accepts a CryptoProvider instance or a provider name string. Any other argument type leaves
  /// the default unchanged.
  /// </summary>
  public static void SetDefaultProvider(object value2) {
    if (value2 is CryptoProvider) {
      CryptoProvider.defaultProvider = ((CryptoProvider) value2);
    }
    else if (value2 is string) {
      string provID = (string) value2;
      // Empty strings and the default name, compared without regard to case, select the built-in
      // default provider; the second built-in name selects the FIPS provider.
      if (provID == null || provID.Length == 0 || ByteArrayHelper.SameIgnoringCase(provID, "/n software Default Crypto Provider"))
        CryptoProvider.defaultProvider = new DefaultCryptoProvider();
      else if (ByteArrayHelper.SameIgnoringCase(provID, "/n software Default FIPS-Compliant Crypto Provider"))
        CryptoProvider.defaultProvider = new FipsCryptoProvider();
      else {
        // Any other string is treated as a provider identifier and loaded through
        // ReflectionCryptoProvider. A failure is wrapped in CryptoException with code 202, and the
        // previous default stays in place.
        try {
          CryptoProvider.defaultProvider = new ReflectionCryptoProvider(provID);
        } catch (Exception x2) {
          throw new CryptoException(x2, 202, "Could not set default crypto provider: " + CryptoException.ExceptionMessage(x2));
        }
      }
    }
  }
  public static CryptoProvider GetDefaultProvider() {
    return CryptoProvider.defaultProvider;
  }
  /// <summary>
  /// Mode 2 gives FIPS, 3 gives Platform, 4 gives CNG, and every other value gives Default.
  /// </summary>
  public static CryptoProvider CreateProvider(int fipsModeState) {
    // Modes 2 and 4 throw on anything other than Windows; mode 3 is not checked here.
    if (!CryptoBase.IsWindowsPlatform()) {
      if ((2 == fipsModeState))
        throw new CryptographicException("FIPS mode is supported for Windows only.");
      if ((4 == fipsModeState))
        throw new CryptographicException("CNG is supported for Windows only.");
    }
    if ((2 == fipsModeState))
      return new FipsCryptoProvider();
    else if ((3 == fipsModeState))
      return new PlatformCryptoProvider();
    else if ((4 == fipsModeState))
      return new CngCryptoProvider();
    else
      return new DefaultCryptoProvider();
  }
  /// <summary>
  /// Subclasses create algorithms by name and list the names they support; the static helpers above
  /// call only these members.
  /// </summary>
  public abstract HashAlgorithm CreateHashAlgorithmByName(string name);
  public abstract HashAlgorithm CreateHashAlgorithmByProviderName(string name);
  public abstract KeyedHashAlgorithm CreateKeyedHashAlgorithmByName(string name);
  public abstract RandomNumberGenerator CreateRandomNumberGeneratorByName(string name);
  public abstract AsymmetricAlgorithm CreateAsymmetricAlgorithmByName(string name);
  public abstract SymmetricAlgorithm CreateSymmetricAlgorithmByName(string name);
  public abstract string GetProviderName();
  public abstract System.Collections.IList GetSymmetricAlgorithmNames();
  public abstract System.Collections.IList GetHashAlgorithmNames();
  public abstract System.Collections.IList GetKeyedHashAlgorithmNames();
  public abstract System.Collections.IList GetRandomNames();
  public abstract System.Collections.IList GetAsymmetricAlgorithmNames();
  public abstract System.Collections.IList GetSignatureNames();
}
}
