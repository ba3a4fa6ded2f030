/*
 * Implements RSA encryption, decryption, signing and verification over BigNumber4 arithmetic, with
 * the key held in eight fields of the instance. Each padding routine (OAEP and PKCS#1 v1.5 for
 * encryption, PKCS#1 v1.5 and PSS for signatures) builds or checks an encoded block and passes it
 * through PublicTransform or PrivateTransform. The public Encrypt, Decrypt, Sign and Verify entry
 * points pick a padding by a flag and resolve the hash from a name or an instance. The key comes
 * from ImportParameters, or is generated on first export when the modulus is null; ResetKey clears
 * it.
 */
using System;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Threading.Tasks;
namespace CloudStorage2 {
internal sealed class RsaProvider : RSA {
/// <summary>
/// Only declares legal sizes of 384 to 4096 bits in steps of 8, with 2048 as the default; no key is
/// built here, because ExportParameters generates one lazily.
/// </summary>
public RsaProvider() {
 LegalKeySizesValue = new KeySizes[] { new KeySizes(384, 4096, 8) };
 KeySizeValue = 2048;
}
/// <summary>
/// The OAEP label hash used when the label is null or empty, picked by hash length in bytes; any
/// length without a table falls back to emptySha1Hash.
/// </summary>
private static byte[] emptySha1Hash = new byte[] { 218, 57, 163, 238, 94, 107, 75, 13, 50, 85, 191, 239, 149, 96, 24, 144, 175, 216, 7, 9 };
private static byte[] emptySha224Hash = new byte[] { 209, 74, 2, 140, 42, 58, 43, 201, 71, 97, 2, 187, 40, 130, 52, 196, 21, 162, 176, 31, 130, 142, 166, 42, 197, 179, 228, 47 };
private static byte[] emptySha256Hash = new byte[] { 227, 176, 196, 66, 152, 252, 28, 20, 154, 251, 244, 200, 153, 111, 185, 36, 39, 174, 65, 228, 100, 155, 147, 76, 164, 149, 153, 27, 120, 82, 184, 85 };
private static byte[] emptySha384Hash = new byte[] { 56, 176, 96, 167, 81, 172, 150, 56, 76, 217, 50, 126, 177, 177, 227, 106, 33, 253, 183, 17, 20, 190, 7, 67, 76, 12, 199, 191, 99, 246, 225, 218, 39, 78, 222, 191, 231, 111, 101, 251, 213, 26, 210, 241, 72, 152, 185, 91 };
private static byte[] emptySha512Hash = new byte[] { 207, 131, 225, 53, 126, 239, 184, 189, 241, 84, 40, 80, 214, 109, 128, 7, 214, 32, 228, 5, 11, 87, 21, 220, 131, 244, 169, 33, 211, 108, 233, 206, 71, 208, 209, 60, 93, 133, 242, 176, 255, 131, 24, 210, 135, 126, 236, 47, 99, 185, 49, 189, 71, 65, 122, 129, 165, 56, 50, 122, 249, 39, 218, 62 };
/// <summary>
/// Prefix tables returned by the two lookup methods; SignPkcs1Hash and VerifyPkcs1 place them
/// before the hash and read each table's last byte as the required hash length.
/// </summary>
private static byte[] md2Prefix = new byte[] { 48, 32, 48, 12, 6, 8, 42, 134, 72, 134, 247, 13, 2, 2, 5, 0, 4, 16 };
private static byte[] md5Prefix = new byte[] { 48, 32, 48, 12, 6, 8, 42, 134, 72, 134, 247, 13, 2, 5, 5, 0, 4, 16 };
private static byte[] sha1Prefix = new byte[] { 48, 33, 48, 9, 6, 5, 43, 14, 3, 2, 26, 5, 0, 4, 20 };
private static byte[] sha256Prefix = new byte[] { 48, 49, 48, 13, 6, 9, 96, 134, 72, 1, 101, 3, 4, 2, 1, 5, 0, 4, 32 };
private static byte[] sha384Prefix = new byte[] { 48, 65, 48, 13, 6, 9, 96, 134, 72, 1, 101, 3, 4, 2, 2, 5, 0, 4, 48 };
private static byte[] sha512Prefix = new byte[] { 48, 81, 48, 13, 6, 9, 96, 134, 72, 1, 101, 3, 4, 2, 3, 5, 0, 4, 64 };
private static byte[] sha224Prefix = new byte[] { 48, 45, 48, 13, 6, 9, 96, 134, 72, 1, 101, 3, 4, 2, 4, 5, 0, 4, 28 };
private static byte[] ripemd160Prefix = new byte[] { 48, 33, 48, 9, 6, 5, 43, 36, 3, 2, 1, 5, 0, 4, 20 };
/// <summary>
/// Compared by reference, not by content, to select the branch that writes the hash with no prefix;
/// by the last-byte length rule it demands a 36-byte hash.
/// </summary>
private static byte[] md5Sha1Marker = new byte[] { 36 };
/// <summary>
/// Used by SignRawHash: the hash is padded with no prefix, and because the array is empty the
/// hash-length check in SignPkcs1Hash is skipped.
/// </summary>
private static byte[] noPrefix = new byte[] { };
/// <summary>
/// The type tests run top to bottom and the first match wins, so if one of these hash types derives
/// from another, reordering them changes the result; any other type throws.
/// </summary>
private static byte[] GetDigestInfoPrefix(HashAlgorithm a) {
 if (a is Md5Digest) {
  return md5Prefix;
 } else if (a is Md2HashAlgorithm) {
  return md2Prefix;
 } else if (a is Sha1Hash) {
  return sha1Prefix;
 } else if (a is Sha224Hash) {
  return sha224Prefix;
 } else if (a is Sha256Hash) {
  return sha256Prefix;
 } else if (a is Sha384Hash) {
  return sha384Prefix;
 } else if (a is HashBase) {
  return sha512Prefix;
 } else if (a is DualHashAlgorithm) {
  return md5Sha1Marker;
 } else if (a is Digest160) {
  return ripemd160Prefix;
 } else {
  throw (new CryptographicException("Unsupported hash."));
 }
}
/// <summary>
/// Matching ignores case through an invariant upper-casing, and null maps to SHA1; both spellings
/// of RIPEMD-160 are accepted.
/// </summary>
private static byte[] GetDigestInfoPrefixByName(string a) {
 if (a != null) {
  a = a.ToUpper(CultureInfo.InvariantCulture);
 }
 if ((a == null) || (a.Equals("SHA1"))) {
  return sha1Prefix;
 } else if (a.Equals("MD5")) {
  return md5Prefix;
 } else if (a.Equals("MD2")) {
  return md2Prefix;
 } else if (a.Equals("SHA256")) {
  return sha256Prefix;
 } else if (a.Equals("SHA384")) {
  return sha384Prefix;
 } else if (a.Equals("SHA512")) {
  return sha512Prefix;
 } else if (a.Equals("SHA224")) {
  return sha224Prefix;
 } else if (a.Equals("RIPEMD160") || a.Equals("RIPEMD-160")) {
  return ripemd160Prefix;
 } else if (a.Equals("MD5SHA1")) {
  return md5Sha1Marker;
 } else {
  throw (new CryptographicException("Unsupported hash."));
 }
}
/// <summary>
/// Returns a copy two bytes shorter: bytes 1 and 3 are each lowered by 2, and the bytes at Length-4
/// and Length-3 are dropped. For a 15-byte prefix that gives 13 bytes. VerifyPkcs1 uses it when the
/// FF run is two bytes longer than expected.
/// </summary>
private static byte[] StripNullParameters(byte[] a) {
 ByteBuffer3 c = new ByteBuffer3();
 for (int e = 0; (e < a.Length); e++) {
  if ((e == 1) || (e == 3)) {
   c.AppendByte((byte)((a[e] - 2)));
  } else if ((e != (a.Length - 4)) && (e != (a.Length - 3))) {
   c.AppendByte(a[e]);
  }
 }
 return c.ToBytes();
}
/// <summary>
/// A string is turned into a new algorithm by CryptoHelpers.CreateHashAlgorithm, while a
/// HashAlgorithm instance is returned as the same object, so hashing later changes the caller's
/// instance; any other type throws ArgumentException.
/// </summary>
private static HashAlgorithm ResolveHashAlgorithm(object a) {
 if (a == null) {
  throw (new ArgumentNullException("halg"));
 }
 HashAlgorithm c;
 if (a is System.String) {
  c = CryptoHelpers.CreateHashAlgorithm((string)a);
 } else if (a is HashAlgorithm) {
  c = (HashAlgorithm)a;
 } else {
  throw (new System.ArgumentException("RSA requires a hash."));
 }
 return c;
}
/// <summary>
/// The key starts fully null. Public operations need modulus and exponent; private operations need
/// either D with the modulus or P, Q and InverseQ.
/// </summary>
private BigNumber4 modulus = null;
private BigNumber4 exponent = null;
private BigNumber4 privateExponent = null;
private BigNumber4 primeP = null;
private BigNumber4 primeQ = null;
private BigNumber4 inverseQ = null;
private BigNumber4 exponentP = null;
private BigNumber4 exponentQ = null;
/// <summary>
/// Computes input^exponent mod modulus and left-pads the result to KeySizeValue/8 bytes; for
/// example, a 255-byte result under a 2048-bit key gains one leading zero to reach 256.
/// </summary>
private byte[] PublicTransform(byte[] a) {
 if ((modulus == null) || (exponent == null)) {
  throw (new CryptographicException("RSA parameters not set (public key data missing)."));
 }
 BigNumber4 c = new BigNumber4(1, a);
 byte[] e = CryptoHelpers.GetSecretBytes(c.ModPower(exponent, modulus));
 if (e.Length < (KeySizeValue / 8)) {
  byte[] f = new byte[KeySizeValue / 8];
  NetHelpers.CopyBytes(e, 0, f, (f.Length - e.Length), e.Length);
  e = f;
 }
 return e;
}
private byte[] PrivateTransform(byte[] a) {
 // Throws only when both private routes are incomplete: D or the modulus is missing, and P, Q or
 // InverseQ is missing as well.
 if (((privateExponent == null) || (modulus == null)) && (!((primeP != null) && (primeQ != null)) || (inverseQ == null))) {
  throw (new CryptographicException("RSA parameters not set (private key data missing)."));
 }
 BigNumber4 c = new BigNumber4(1, a);
 byte[] e = null;
 // Chinese remainder path, used only when all five CRT values exist: h = (m1 - m2) * InverseQ mod
 // P, then the result is m2 + Q*h. Otherwise it falls back to the plain D exponent.
 if ((exponentP != null) && (exponentQ != null) && (primeP != null) && (primeQ != null) && (inverseQ != null)) {
  BigNumber4 r = c.ModPower(exponentP, primeP);
  BigNumber4 i = c.ModPower(exponentQ, primeQ);
  BigNumber4 k = r.Minus(i);
  BigNumber4 q = k.Multiply(inverseQ).Modulo(primeP);
  BigNumber4 z = primeQ.Multiply(q);
  BigNumber4 t = i.Add(z);
  e = t.ToSignedBytes();
 } else if ((privateExponent != null) && (modulus != null)) {
  e = c.ModPower(privateExponent, modulus).ToSignedBytes();
 } else {
  throw (new CryptographicException("RSA parameters not set (private key data missing)."));
 }
 // ToSignedBytes can add a leading zero sign byte, and one such byte is removed. The result may be
 // shorter than the modulus, so callers left-pad it.
 if (e[0] == 0) {
  byte[] f = new byte[e.Length - 1];
  System.Array.Copy(e, 1, f, 0, f.Length);
  e = f;
 }
 return e;
}
/// <summary>
/// Arguments: a is the cipher text, c the label, e the hash name or instance, and f the MGF hash
/// name. Without e the hash length defaults to 20 and no hash object exists.
/// </summary>
internal byte[] DecryptOaep(byte[] a, byte[] c, object e, string f) {
 if (a == null) {
  throw (new ArgumentNullException("rgb"));
 }
 if (modulus == null) {
  throw (new CryptographicException("RSA parameters not set."));
 }
 int l = 20;
 HashAlgorithm i = null;
 if (e != null) {
  i = ResolveHashAlgorithm(e);
  l = (CryptoHelpers.GetHashSizeBits(i) / 8);
 }
 // k is the modulus length in bytes and must be at least 2l+2; for example, a 2048-bit key with
 // SHA-256 gives k=256 against a minimum of 66.
 int k = ((modulus.GetBitLength() + 7) / 8);
 if (k < ((2 * l) + 2)) {
  throw (new CryptographicException("RSA key too short."));
 }
 byte[] q = PrivateTransform(a);
 if (q.Length > k) {
  throw (new CryptographicException("Invalid cipher text length."));
 }
 // Right-aligns the decrypted value in k bytes, so that r[0] is the leading byte and the seed
 // starts at r[1].
 byte[] r = new byte[k];
 System.Array.Copy(q, 0, r, (k - q.Length), q.Length);
 MaskGenerator z = new MaskGenerator();
 if (!StringUtil.IsEmpty(f)) {
  try {
   z.SetHashAlgorithm(f);
  } catch (Exception ex) {
   throw (new CryptographicException(ex.Message));
  }
 }
 // t holds the masked DB, r[l+1..k-1]. The seed r[1..l] is unmasked with MGF(t), and then t is
 // unmasked with MGF(seed).
 byte[] t = new byte[k - l - 1];
 System.Array.Copy(r, l + 1, t, 0, k - l - 1);
 byte[] aa = z.GenerateMask(t, l);
 byte[] ab = new byte[l];
 for (int ac = 0; (ac < l); ac++) {
  ab[ac] = ((byte)((r[ac + 1] ^ aa[ac])));
 }
 byte[] ad = z.GenerateMask(ab, t.Length);
 for (int ae = 0; (ae < t.Length); ae++) {
  t[ae] ^= ad[ae];
 }
 // af collects every failure into a single value: the leading byte, any difference from the label
 // hash and a wrong separator byte. Because of this, one exception with one message covers all of
 // these causes.
 int af = r[0];
 byte[] ag = null;
 // An empty label takes the precomputed table matching l. A non-empty label is hashed with i, or
 // gets emptySha1Hash when no hash was given.
 if ((c == null) || (c.Length == 0)) {
  if (l == 20) {
   ag = emptySha1Hash;
  } else if (l == 28) {
   ag = emptySha224Hash;
  } else if (l == 32) {
   ag = emptySha256Hash;
  } else if (l == 48) {
   ag = emptySha384Hash;
  } else if (l == 64) {
   ag = emptySha512Hash;
  } else {
   ag = emptySha1Hash;
  }
 } else {
  if (i != null) {
   ag = i.ComputeHash(c);
  } else {
   ag = emptySha1Hash;
  }
 }
 for (int ah = 0; (ah < l); ah++) {
  af |= (t[ah] ^ ag[ah]);
 }
 int ai;
 // Skips the zero padding after the label hash and stops at the first nonzero byte or at the last
 // byte (k-l-2); that byte must then equal 1.
 for (ai = l; (ai < (k - l) - 2); ai++) {
  if (t[ai] != 0) {
   break;
  }
 }
 af |= (t[ai] ^ 1);
 if (af != 0) {
  throw (new CryptographicException("Invalid cipher text length."));
 }
 // The message starts right after the 1 separator.
 ai++;
 byte[] aj = new byte[t.Length - ai];
 System.Array.Copy(t, ai, aj, 0, t.Length - ai);
 return aj;
}
internal byte[] DecryptPkcs1(byte[] a) {
 if (a == null) {
  throw (new ArgumentNullException("rgb"));
 }
 if (modulus == null) {
  throw (new CryptographicException("RSA parameters not set."));
 }
 // c is the modulus byte length; 11 covers the 00 02 header, eight padding bytes and the zero
 // separator.
 int c = ((modulus.GetBitLength() + 7) / 8);
 if (c < 11) {
  throw (new CryptographicException("RSA key too short to decrypt message."));
 }
 byte[] e = PrivateTransform(a);
 if (e.Length > c) {
  throw (new CryptographicException("Invalid cipher text length."));
 }
 // The block must read 00 02 PS 00 M. bad gets a nonzero value when em[0] is nonzero or em[1] is
 // not 2.
 byte[] em = LeftPad(e, c);
 int bad = em[0] | (em[1] ^ 2);
 int f = 0;
 int found = 0;
 for (int i = 2; i < c; i++) {
  // isZero is 1 for a zero byte and 0 otherwise, since b | -b is negative for any b from 1 to 255
  // and >>31 gives -1. Only the first zero sets f, through the mask -take, and the loop still
  // visits every byte.
  int isZero = ((em[i] | -em[i]) >> 31) + 1;
  int take = isZero & (found ^ 1);
  f |= (i & -take);
  found |= isZero;
 }
 // The block is rejected if no zero separator exists or if it sits before index 10, which means
 // fewer than eight padding bytes. For example, with c=128 and the zero at index 10, a 117-byte
 // message is returned.
 bad |= (found ^ 1);
 bad |= (((f - 10) >> 31) & 1);
 if (bad != 0) {
  throw (new CryptographicException("Invalid cipher text. The data may not have been encrypted with the public key corresponding to the specified private key data."));
 }
 byte[] l = new byte[(c - f - 1)];
 System.Array.Copy(em, f + 1, l, 0, l.Length);
 return l;
}
/// <summary>
/// With c true, OAEP is used with label e, hash f and MGF name l; otherwise PKCS#1 v1.5.
/// </summary>
public byte[] Decrypt(byte[] a, bool c, byte[] e, object f, string l) {
 if (c) {
  return DecryptOaep(a, e, f, l);
 } else {
  return (DecryptPkcs1(a));
 }
}
public override byte[] DecryptValue(byte[] a) {
 return (DecryptPkcs1(a));
}
/// <summary>
/// Arguments: a is the message, c optional bytes copied into the padding gap, e the label, f the
/// hash, and l the MGF name. Encrypt passes null for c, so the gap stays zero.
/// </summary>
internal byte[] EncryptOaep(byte[] a, byte[] c, byte[] e, object f, string l) {
 if (a == null) {
  throw (new ArgumentNullException("rgb"));
 }
 if (modulus == null) {
  throw (new CryptographicException("RSA parameters not set."));
 }
 int q = 20;
 HashAlgorithm s = null;
 if (f != null) {
  s = ResolveHashAlgorithm(f);
  q = (CryptoHelpers.GetHashSizeBits(s) / 8);
 }
 int i = ((modulus.GetBitLength() + 7) / 8);
 // The largest message is i-2q-2 bytes; for example, 214 bytes for i=256 and q=20.
 if (a.Length > ((i - (2 * q)) - 2)) {
  throw (new CryptographicException("Message too long."));
 }
 // k is the DB of i-q-1 bytes: the label hash, aa gap bytes, 0x01, then the message. For example,
 // with i=256, q=20 and a 10-byte message: aa=204 and 20+204+1+10=235=k.Length.
 byte[] k = new byte[i - q - 1];
 byte[] z = null;
 if ((e == null) || (e.Length == 0)) {
  if (q == 20) {
   z = emptySha1Hash;
  } else if (q == 28) {
   z = emptySha224Hash;
  } else if (q == 32) {
   z = emptySha256Hash;
  } else if (q == 48) {
   z = emptySha384Hash;
  } else if (q == 64) {
   z = emptySha512Hash;
  } else {
   z = emptySha1Hash;
  }
 } else {
  if (s != null) {
   z = s.ComputeHash(e);
  } else {
   z = emptySha1Hash;
  }
 }
 int t = 0;
 System.Array.Copy(z, 0, k, t, z.Length);
 t += q;
 int aa = (((i - a.Length) - (2 * q)) - 2);
 if ((aa > 0) && (c != null)) {
  if (!(c.Length > aa)) {
   System.Array.Copy(c, 0, k, t, c.Length);
  } else {
   System.Array.Copy(c, 0, k, t, aa);
  }
 }
 t += aa;
 k[t++] = 1;
 System.Array.Copy(a, 0, k, t, a.Length);
 MaskGenerator ab = new MaskGenerator();
 if (!StringUtil.IsEmpty(l)) {
  try {
   ab.SetHashAlgorithm(l);
  } catch (Exception ex) {
   throw (new CryptographicException(ex.Message));
  }
 }
 // A random seed of q bytes masks the DB through MGF(seed), then the masked DB masks the seed; the
 // block is 0 || maskedSeed || maskedDB, i bytes long.
 byte[] ac = CryptoHelpers.GenerateRandomBytes(q);
 byte[] ad = ab.GenerateMask(ac, k.Length);
 for (int ae = 0; (ae < k.Length); ae++) {
  k[ae] ^= ad[ae];
 }
 byte[] af = ab.GenerateMask(k, q);
 for (int ag = 0; (ag < q); ag++) {
  ac[ag] ^= af[ag];
 }
 byte[] ah = new byte[i];
 System.Array.Copy(ac, 0, ah, 1, q);
 System.Array.Copy(k, 0, ah, (1 + q), k.Length);
 return PublicTransform(ah);
}
internal byte[] EncryptPkcs1(byte[] a) {
 if (a == null) {
  throw (new ArgumentNullException("rgb"));
 }
 if (modulus == null) {
  throw (new CryptographicException("RSA parameters not set."));
 }
 int c = ((modulus.GetBitLength() + 7) / 8);
 if (a.Length > (c - 11)) {
  throw (new CryptographicException("Message too long."));
 }
 // Builds 00 02 PS 00 M. Indices 2 through c-len-2 are filled with random bytes, and any zero
 // among them is replaced by 1 so the first zero is the separator at c-len-1. For example, with
 // c=128 and a 5-byte message, PS takes indices 2 to 121, the zero sits at 122 and the message
 // starts at 123.
 byte[] e = new byte[c];
 e[1] = 2;
 CryptoHelpers.FillRandomSegment(e, 2, c - a.Length - 3);
 for (int f = 2; f < c - a.Length - 1; f++) {
  if (e[f] == 0) {
   e[f] = 1;
  }
 }
 System.Array.Copy(a, 0, e, (c - a.Length), a.Length);
 return PublicTransform(e);
}
public byte[] Encrypt(byte[] a, bool c, byte[] e, object f, string l) {
 if (c) {
  return EncryptOaep(a, null, e, f, l);
 } else {
  return (EncryptPkcs1(a));
 }
}
public override byte[] EncryptValue(byte[] a) {
 return (EncryptPkcs1(a));
}
/// <summary>
/// When the key is empty, c false generates a key through GenerateKeyFromRange first, while c true
/// leaves generation to ExportParameters, which uses GenerateKeyPair.
/// </summary>
public RSAParameters GetKeyParameters(bool a, bool c) {
 if ((modulus == null) && !c) {
  GenerateKeyFromRange();
 }
 return (ExportParameters(a));
}
/// <summary>
/// Generates a key if none exists; private fields are exported only when a is true.
/// </summary>
public override RSAParameters ExportParameters(bool a) {
 if (modulus == null) {
  GenerateKeyPair();
 }
 RSAParameters c;
 c = new RSAParameters();
 c.Modulus = modulus.ToSignedBytes();
 c.Exponent = CryptoHelpers.GetSecretBytes(exponent);
 if (a) {
  c.P = CryptoHelpers.GetSecretBytes(primeP);
  c.Q = CryptoHelpers.GetSecretBytes(primeQ);
  c.DP = CryptoHelpers.GetSecretBytes(exponentP);
  c.DQ = CryptoHelpers.GetSecretBytes(exponentQ);
  c.InverseQ = CryptoHelpers.GetSecretBytes(inverseQ);
  c.D = CryptoHelpers.GetSecretBytes(privateExponent);
 }
 return (c);
}
/// <summary>
/// The modulus must be present and nonzero, and at least one of Exponent or D must be present and
/// nonzero. Every CRT field is cleared before reassignment so no value of an earlier key survives.
/// Missing DP and DQ are derived as D mod (P-1) and D mod (Q-1), and a missing InverseQ as Q^-1 mod
/// P. For P through InverseQ an empty array counts as absent.
/// </summary>
public override void ImportParameters(RSAParameters a) {
 BigNumber4 c = null;
 BigNumber4 e = null;
 BigNumber4 f = null;
 if (a.Modulus == null) {
  throw (new CryptographicException("Missing RSA parameter: Modulus."));
 }
 c = (new BigNumber4(1, a.Modulus));
 if (c.Equals(BigNumber4.Zero)) {
  throw (new CryptographicException("Invalid RSA parameter: Modulus cannot be zero."));
 }
 if (a.Exponent == null && a.D == null) {
  throw (new CryptographicException("Missing RSA parameters: Public or Private exponent must be present."));
 }
 if (a.Exponent != null) {
  e = new BigNumber4(1, a.Exponent);
  if (e.Equals(BigNumber4.Zero)) {
   throw (new CryptographicException("Invalid RSA parameter: Exponent cannot be zero."));
  }
 }
 if (a.D != null) {
  f = new BigNumber4(1, a.D);
  if (f.Equals(BigNumber4.Zero)) {
   throw (new CryptographicException("Invalid RSA paramete: D cannot be zero."));
  }
 }
 KeySizeValue = c.GetBitLength();
 modulus = c;
 exponent = e;
 privateExponent = f;
 primeP = null;
 primeQ = null;
 exponentP = null;
 exponentQ = null;
 inverseQ = null;
 if (a.P != null && a.P.Length != 0) {
  primeP = (new BigNumber4(1, a.P));
 }
 if (a.Q != null && a.Q.Length != 0) {
  primeQ = (new BigNumber4(1, a.Q));
 }
 if (a.DP != null && a.DP.Length != 0) {
  exponentP = (new BigNumber4(1, a.DP));
 } else if (privateExponent != null && primeP != null) {
  exponentP = privateExponent.Modulo(primeP.Minus(BigNumber4.ValueOne));
 }
 if (a.DQ != null && a.DQ.Length != 0) {
  exponentQ = (new BigNumber4(1, a.DQ));
 } else if (privateExponent != null && primeQ != null) {
  exponentQ = privateExponent.Modulo(primeQ.Minus(BigNumber4.ValueOne));
 }
 if (a.InverseQ != null && a.InverseQ.Length != 0) {
  inverseQ = (new BigNumber4(1, a.InverseQ));
 } else if (primeP != null && primeQ != null) {
  inverseQ = primeQ.InverseMod(primeP);
 }
}
public override string SignatureAlgorithm {
 get {
  return "http://www.w3.org/2000/09/xmldsig#rsa-sha1";
 }
}
public override string KeyExchangeAlgorithm {
 get {
  return "RSA-PKCS1-KeyEx";
 }
}
byte[] SignPkcs1Hash(byte[] rgbHash, byte[] rgbOID) {
 if (rgbHash == null) {
  throw new ArgumentNullException("rgbHash");
 }
 // The hash length must equal the prefix's last byte; this check is skipped for an empty prefix.
 if (rgbOID.Length != 0 && rgbHash.Length != rgbOID[rgbOID.Length - 1]) {
  throw new CryptographicException("Hash size invalid.");
 }
 if (modulus == null) {
  throw new CryptographicException("RSA parameters not set.");
 }
 int modulusLength = (modulus.GetBitLength() + 7) / 8;
 if (modulusLength < rgbOID.Length + rgbHash.Length + 11) {
  throw new CryptographicException("RSA key too short to sign message.");
 }
 // The block is 00 01 FF...FF 00, then the prefix, then the hash. For example, 2048-bit with a
 // 19-byte prefix and a 32-byte hash: offset 205, FF at 2..203, zero at 204, prefix at 205..223,
 // hash at 224..255.
 byte[] encodedMessage = new byte[modulusLength];
 encodedMessage[1] = 1;
 if (rgbOID != md5Sha1Marker) {
  int digestInfoOffset = modulusLength - rgbOID.Length - rgbHash.Length;
  for (int j = 2; j < digestInfoOffset - 1; j++) {
   encodedMessage[j] = byte.MaxValue;
  }
  Array.Copy(rgbOID, 0, encodedMessage, digestInfoOffset, rgbOID.Length);
  Array.Copy(rgbHash, 0, encodedMessage, digestInfoOffset + rgbOID.Length, rgbHash.Length);
 } else {
  // Without a prefix, the FF run fills 2..paddingLength+1 and the hash follows one zero byte; for
  // example, with 256 bytes and a 36-byte hash, FF runs to 218, zero at 219, hash from 220.
  int paddingLength = modulusLength - rgbHash.Length - 3;
  for (int k = 2; k < paddingLength + 2; k++) {
   encodedMessage[k] = byte.MaxValue;
  }
  Array.Copy(rgbHash, 0, encodedMessage, paddingLength + 3, rgbHash.Length);
 }
 byte[] signature = PrivateTransform(encodedMessage);
 return LeftPad(signature, modulusLength);
}
/// <summary>
/// Returns the same array when it is already long enough; a longer array is not trimmed.
/// </summary>
byte[] LeftPad(byte[] data, int length) {
 if (data.Length < length) {
  byte[] padded = new byte[length];
  Array.Copy(data, 0, padded, length - data.Length, data.Length);
  data = padded;
 }
 return data;
}
byte[] SignPss(byte[] rgbHash, object hashAlgorithm, string mgfHashName, int saltLength) {
 if (mgfHashName == null || mgfHashName.Length == 0) {
  throw new ArgumentNullException("mgf1HashAlg");
 }
 if (rgbHash == null) {
  throw new ArgumentNullException("rgbHash");
 }
 if (modulus == null) {
  throw new CryptographicException("RSA parameters not set.");
 }
 byte[] encodedMessage = EncodePss(rgbHash, hashAlgorithm, mgfHashName, modulus.GetBitLength() - 1, saltLength);
 byte[] signature = PrivateTransform(encodedMessage);
 int modulusLength = (modulus.GetBitLength() + 7) / 8;
 return LeftPad(signature, modulusLength);
}
/// <summary>
/// A negative salt length means the salt is as long as the hash. H = Hash(8 zero bytes || rgbHash
/// || salt); halg is not re-initialized first, and TransformBlock only uses messageHash as scratch
/// before it is replaced by halg.Hash.
/// </summary>
byte[] EncodePss(byte[] rgbHash, object hashAlgorithm, string mgfHashName, int emBits, int saltLength) {
 HashAlgorithm halg = ResolveHashAlgorithm(hashAlgorithm);
 int emLength = (emBits + 7) / 8;
 if (saltLength < 0) {
  saltLength = CryptoHelpers.GetHashSizeBits(halg) / 8;
 }
 if (emLength < rgbHash.Length + saltLength + 2) {
  throw new CryptographicException("RSA key too short to sign message.");
 }
 byte[] salt = new byte[0];
 if (saltLength > 0) {
  salt = CryptoHelpers.GenerateRandomBytes(saltLength);
 }
 byte[] messageHash = new byte[rgbHash.Length];
 byte[] zeroPrefix = new byte[8];
 halg.TransformBlock(zeroPrefix, 0, zeroPrefix.Length, messageHash, 0);
 halg.TransformBlock(rgbHash, 0, rgbHash.Length, messageHash, 0);
 halg.TransformFinalBlock(salt, 0, salt.Length);
 messageHash = halg.Hash;
 // DB is zeros, then 0x01, then the salt, XOR-masked by MGF(H), and dbLength uses rgbHash.Length
 // as the hash size.
 int dbLength = emLength - rgbHash.Length - 1;
 MaskGenerator maskGenerator = new MaskGenerator();
 try {
  maskGenerator.SetHashAlgorithm(mgfHashName);
 } catch (Exception ex) {
  throw new CryptographicException(ex.Message);
 }
 byte[] dbMask = maskGenerator.GenerateMask(messageHash, dbLength);
 byte[] maskedDb = new byte[dbLength];
 maskedDb[dbLength - saltLength - 1] = 1;
 Array.Copy(salt, 0, maskedDb, dbLength - saltLength, saltLength);
 for (int j = 0; j < dbLength; j++) {
  maskedDb[j] ^= dbMask[j];
 }
 // Clears the top bits so the block stays below the modulus: a 2048-bit modulus gives 2047&7=7,
 // and the mask 255>>1 keeps the low 7 bits of the first byte.
 int num2 = modulus.GetBitLength() - 1 & 7;
 if (num2 > 0) {
  maskedDb[0] &= (byte)(255 >> 8 - num2);
 }
 byte[] encodedMessage = new byte[dbLength + messageHash.Length + 1];
 Array.Copy(maskedDb, 0, encodedMessage, 0, dbLength);
 Array.Copy(messageHash, 0, encodedMessage, dbLength, messageHash.Length);
 // Fixed trailer byte, which VerifyPssEncoding requires.
 encodedMessage[encodedMessage.Length - 1] = 188;
 return encodedMessage;
}
public byte[] SignDataPkcs1(byte[] a, object c) {
 HashAlgorithm hashAlgorithm = ResolveHashAlgorithm(c);
 return SignPkcs1Hash(hashAlgorithm.ComputeHash(a), GetDigestInfoPrefix(hashAlgorithm));
}
/// <summary>
/// Hashes the stream asynchronously; a read failure surfaces as CryptographicException.
/// </summary>
public async Task<byte[]> SignStreamAsync(ContentStream a, object c) {
 HashAlgorithm e = ResolveHashAlgorithm(c);
 try {
  byte[] f = await CryptoExtensions.ComputeHashAsync(e, (Stream)a);
  return SignPkcs1Hash(f, GetDigestInfoPrefix(e));
 } catch (IOException) {
  throw (new CryptographicException("Cannot read from input stream."));
 }
}
/// <summary>
/// With e true, PSS uses name c for the message hash and name f for the MGF, with salt length l;
/// otherwise PKCS#1 v1.5 uses the prefix looked up from c.
/// </summary>
public byte[] SignHashByName(byte[] a, string c, bool e, string f, int l) {
 if (e) {
  return SignPss(a, c, f, l);
 } else {
  return SignPkcs1Hash(a, GetDigestInfoPrefixByName(c));
 }
}
/// <summary>
/// In PSS mode, e names both the hash and the MGF hash; otherwise the hash is padded with no
/// prefix.
/// </summary>
public byte[] SignRawHash(byte[] a, bool c, string e, int f) {
 if (c) {
  return SignPss(a, e, e, f);
 } else {
  return SignPkcs1Hash(a, noPrefix);
 }
}
/// <summary>
/// A signature whose length differs from the modulus length throws instead of returning false.
/// </summary>
bool VerifyPss(byte[] a, object c, string e, byte[] f, int l) {
 if (a == null) {
  throw (new ArgumentNullException("rgbHash"));
 }
 if (f == null) {
  throw (new ArgumentNullException("rgbSignature"));
 }
 if (e == null || e.Length == 0) {
  throw (new ArgumentNullException("mgf1HashAlg"));
 }
 if (modulus == null) {
  throw (new CryptographicException("RSA parameters not set."));
 }
 int q = ((modulus.GetBitLength() + 7) / 8);
 if (!(f.Length == q)) {
  throw (new CryptographicException("Invalid signature."));
 }
 byte[] s = PublicTransform(f);
 return VerifyPssEncoding(a, LeftPad(s, q), c, e, modulus.GetBitLength() - 1, l);
}
/// <summary>
/// Returns false on any format mismatch: too short, a wrong trailer, set top bits, a missing 0x01
/// separator, the wrong salt length or a hash mismatch.
/// </summary>
bool VerifyPssEncoding(byte[] a, byte[] c, object e, string f, int l, int q) {
 HashAlgorithm i = ResolveHashAlgorithm(e);
 int k = a.Length;
 int z = ((l + 7) / 8);
 if (q < 0) {
  q = (CryptoHelpers.GetHashSizeBits(i) / 8);
 }
 if (z < a.Length + q + 2) {
  return false;
 }
 if (!(c[c.Length - 1] == 188)) {
  return false;
 }
 // For t=7, 0xff<<7 tests only the top bit of c[0]; for t=0 the whole first byte must be zero.
 int t = (modulus.GetBitLength() - 1 & 7);
 if ((c[0] & (0xff << t)) != 0) {
  return false;
 }
 int aa = (z - k - 1);
 byte[] ab = new byte[aa];
 byte[] ac = new byte[k];
 System.Array.Copy(c, 0, ab, 0, ab.Length);
 System.Array.Copy(c, ab.Length, ac, 0, k);
 MaskGenerator ad = new MaskGenerator();
 try {
  ad.SetHashAlgorithm(f);
 } catch (Exception ex) {
  throw (new CryptographicException(ex.Message));
 }
 byte[] ae = ad.GenerateMask(ac, aa);
 byte[] af = new byte[aa];
 for (int ag = 0; (ag < aa); ag++) {
  af[ag] = ((byte)((ab[ag] ^ ae[ag])));
 }
 if (t > 0) {
  af[0] &= (byte)((0xFF >> (8 - t)));
 }
 int ah = 0;
 // Skips leading zeros but never past aa-1, so af[ah] is always in range.
 while (af[ah] == 0 && ah < aa - 1) {
  ++ah;
 }
 if (!(af[ah++] == 1)) {
  return false;
 }
 // With q=0 the salt-length check is skipped and the salt is empty.
 if (q > 0 && !(aa - ah == q)) {
  return false;
 }
 byte[] ai = new byte[q];
 System.Array.Copy(af, (aa - q), ai, 0, q);
 byte[] aj = new byte[8];
 byte[] ak = new byte[k];
 // Recomputes H' = Hash(8 zeros || hash || salt) and compares it byte by byte with the H stored in
 // the block.
 i.Initialize();
 i.TransformBlock(aj, 0, aj.Length, ak, 0);
 i.TransformBlock(a, 0, a.Length, ak, 0);
 i.TransformFinalBlock(ai, 0, ai.Length);
 ak = i.Hash;
 for (ah = 0; ah < ac.Length; ah++) {
  if (!(ac[ah] == ak[ah])) {
   return false;
  }
 }
 return true;
}
/// <summary>
/// Null arguments and a hash length that does not match the prefix throw, while a bad encoding
/// returns false. When f is true and a prefix exists, the zero separator and the prefix are
/// checked; otherwise both are skipped.
/// </summary>
bool VerifyPkcs1(byte[] a, byte[] c, byte[] e, bool f) {
 if (a == null) {
  throw (new ArgumentNullException("rgbHash"));
 }
 if (e == null) {
  throw (new ArgumentNullException("rgbSignature"));
 }
 if (!(a.Length == c[c.Length - 1])) {
  throw (new CryptographicException("Invalid hash size."));
 }
 if (modulus == null) {
  throw (new CryptographicException("RSA parameters not set."));
 }
 int q = ((modulus.GetBitLength() + 7) / 8);
 if (q < c.Length + a.Length + 11) {
  throw (new CryptographicException("RSA key too short to decrypt message."));
 }
 byte[] s = PublicTransform(e);
 s = LeftPad(s, q);
 if (s[0] != 0 || !(s[1] == 1)) {
  return false;
 }
 int i = 2;
 // i ends on the first byte after the run of 0xFF bytes that starts at index 2.
 while (s[i] == 255) {
  i++;
 }
 // k is where the zero separator is expected. A run ending exactly two bytes late is read as the
 // two-byte-shorter stripped prefix form; otherwise the run must reach at least k.
 int k = q - c.Length - a.Length - 1;
 if (c != md5Sha1Marker && i == k + 2) {
  c = StripNullParameters(c);
  k += 2;
 } else if (i < k) {
  return false;
 }
 if (f && !(c == md5Sha1Marker)) {
  if (s[k++] != 0) {
   return false;
  }
  for (int t = 0; t < c.Length; t++) {
   if (!(c[t] == s[k + t])) {
    return false;
   }
  }
 } else {
  k++;
 }
 // The hash is compared right after the prefix position.
 k += c.Length;
 for (int aa = 0; aa < a.Length; aa++, k++) {
  if (!(s[k] == a[aa])) {
   return false;
  }
 }
 return true;
}
/// <summary>
/// With f true, PSS uses c as the hash, l as the MGF, and q as the salt length; otherwise PKCS#1
/// v1.5 runs, with s turning on the separator and prefix checks.
/// </summary>
public bool VerifyHash(byte[] a, string c, byte[] e, bool f, string l, int q, bool s) {
 if (f) {
  return VerifyPss(a, c, l, e, q);
 } else {
  return VerifyPkcs1(a, GetDigestInfoPrefixByName(c), e, s);
 }
}
/// <summary>
/// KeySizeValue is kept, so the next export generates a key of the same size.
/// </summary>
public void ResetKey() {
 modulus = null;
 exponent = null;
 privateExponent = null;
 primeP = null;
 primeQ = null;
 inverseQ = null;
 exponentP = null;
 exponentQ = null;
}
/// <summary>
/// Uses the public exponent 65537. primeP comes from CryptoHelpers.SqrtModuloWithRandom over the
/// range from 182 shifted left by KeySizeValue/2-8 up to 2^(KeySizeValue/2)-1. Q is redrawn, and
/// the two are swapped so P is the larger, until the modulus has exactly KeySizeValue bits;
/// continue restarts the endless loop whenever 65537 and (P-1)(Q-1) share a factor.
/// </summary>
void GenerateKeyFromRange() {
 exponent = new BigNumber4("65537");
 CryptoRandom yY = new CryptoRandom();
 BigNumber4 ya;
 BigNumber4 ye;
 BigNumber4 yf = BigNumber4.ValueOf(2);
 BigNumber4 yl = BigNumber4.ValueOf(182);
 ya = yl.ShiftLeft((KeySizeValue / 2) - 8);
 ye = yf.Pow(KeySizeValue / 2).Minus(BigNumber4.ValueOne);
 primeP = CryptoHelpers.SqrtModuloWithRandom(ya, ye, BigNumber4.Zero, BigNumber4.ValueOne, yY);
 do {
  do {
   primeQ = new BigNumber4(KeySizeValue / 2, 100, yY);
   if (primeP.CompareTo(primeQ) < 0) {
    BigNumber4 yq = primeP;
    primeP = primeQ;
    primeQ = yq;
   }
   modulus = primeP.Multiply(primeQ);
  } while (!(modulus.GetBitLength() == KeySizeValue));
  BigNumber4 ys = primeP.Minus(BigNumber4.ValueOne);
  BigNumber4 yi = primeQ.Minus(BigNumber4.ValueOne);
  BigNumber4 yk = ys.Multiply(yi);
  if (!(exponent.Gcd(yk)).Equals(BigNumber4.ValueOne)) {
   continue;
  } else {
   privateExponent = exponent.InverseMod(yk);
   exponentP = exponent.InverseMod(ys);
   exponentQ = exponent.InverseMod(yi);
   inverseQ = primeQ.InverseMod(primeP);
   break;
  }
 } while (true);
}
/// <summary>
/// Both primes are redrawn until the modulus has exactly KeySizeValue bits. Here continue jumps to
/// the while test, so the loop repeats while D is null or D's byte length differs from
/// KeySizeValue/8; for example, a 2040-bit D (255 bytes) under a 2048-bit key forces another
/// attempt.
/// </summary>
void GenerateKeyPair() {
 exponent = new BigNumber4("65537");
 CryptoRandom yY = new CryptoRandom();
 do {
  BigNumber4 ya;
  BigNumber4 ye, yz;
  do {
   primeP = new BigNumber4(KeySizeValue / 2, 100, yY);
   primeQ = new BigNumber4(KeySizeValue / 2, 100, yY);
   if (primeP.CompareTo(primeQ) < 0) {
    BigNumber4 yl = primeP;
    primeP = primeQ;
    primeQ = yl;
   }
   modulus = primeP.Multiply(primeQ);
  } while (!(modulus.GetBitLength() == KeySizeValue));
  ya = primeP.Minus(BigNumber4.ValueOne);
  ye = primeQ.Minus(BigNumber4.ValueOne);
  yz = ya.Multiply(ye);
  if (!(exponent.Gcd(yz)).Equals(BigNumber4.ValueOne)) {
   continue;
  } else {
   privateExponent = exponent.InverseMod(yz);
   exponentP = exponent.InverseMod(ya);
   exponentQ = exponent.InverseMod(ye);
   inverseQ = primeQ.InverseMod(primeP);
  }
 } while ((privateExponent == null) || (((privateExponent.GetBitLength() + 7) / 8) != (KeySizeValue / 8)));
}
~RsaProvider() {
 Dispose(false);
}
protected override void Dispose(bool a) {
}
}
}
