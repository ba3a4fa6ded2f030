/*
 * Implements DSA key generation, signing and verification over the BigNumber4 arbitrary-precision
 * type. Domain parameters p, q, g and the key pair x, y live in fields shared by all methods: they
 * are filled either by ImportParameters or lazily by ExportParameters, which runs one of two
 * generators when g is still null. SignHash and VerifySignature need g set first, and signing also
 * needs x. Signatures are either raw r‖s bytes or a DER SEQUENCE of two INTEGERs, picked by
 * SetSignatureFormat; verification detects the DER form itself.
 */
using System;
using System.Security.Cryptography;
using System.Threading.Tasks;
namespace CloudStorage2 {
internal sealed class DsaSignatureAlgorithm:DigitalSignatureAlgorithm {
/// <summary>
/// Ends holding the iteration of the seeded search at which p was accepted; Reset sets it back to
/// zero.
/// </summary>
private int counter;
private HashAlgorithm hashAlgorithm;
private BigNumber4 p;
private BigNumber4 q;
private BigNumber4 g;
private BigNumber4 y;
private BigNumber4 x;
private BigNumber4 seed;
private static BigNumber4 Two = BigNumber4.ValueOf(2L);
private static BigNumber4 TwoPow160 = Two.Pow(160);
/// <summary>
/// 0 gives concatenated r and s, 1 gives DER; SignHash rejects any other value.
/// </summary>
private int signatureFormat;
public DsaSignatureAlgorithm() {
this.counter = 0;
this.hashAlgorithm = new Sha1Hash();
this.p = null;
this.q = null;
this.g = null;
this.y = null;
this.x = null;
this.seed = null;
this.signatureFormat = 0;
// Legal sizes run from 512 to 4096 bits in steps of 64.
this.LegalKeySizesValue = new KeySizes[1]{new KeySizes(512, 4096, 64)};
this.KeySizeValue = 1024;
}
public void SetSignatureFormat(int format) {
this.signatureFormat = format;
}
public override byte[] SignHash(byte[] rgbHash) {
if (rgbHash == null)
throw new ArgumentNullException(nameof (rgbHash));
if (this.g==null)
throw new CryptographicException("DSA parameters not set.");
if (this.x==null)
throw new CryptographicException("Cannot sign without a private key.");
// Byte width of q, e.g. a 160-bit q gives 20; r and s must each encode to exactly this width.
int length = this.q.GetBitLength()/8;
while (true)
{
BigNumber4 k;
do
{
byte[] rgB = CryptoHelpers.GenerateRandomBytes(length);
k = new BigNumber4(1, rgB);
}while (k.Equals(BigNumber4.Zero)||k.CompareTo(this.q)>=0);
BigNumber4 hash = new BigNumber4(1, rgbHash);
BigNumber4 r = this.g.ModPower(k, this.p).Modulo(this.q);
BigNumber4 kInverse = k.InverseMod(this.q);
BigNumber4 sum = hash.Add(this.x.Multiply(r));
BigNumber4 s = kInverse.Multiply(sum).Modulo(this.q);
byte[] rBytes = CryptoHelpers.GetSecretBytes(r);
byte[] sBytes = CryptoHelpers.GetSecretBytes(s);
// Any other width for r or s makes the loop draw a fresh k, so raw signatures always split evenly
// in half.
if (rBytes.Length!=length||sBytes.Length!=length)
continue;
byte[] signature = null;
if (this.signatureFormat==0)
{
signature = new byte[rBytes.Length+sBytes.Length];
Array.Copy(rBytes, 0, signature, 0, rBytes.Length);
Array.Copy(sBytes, 0, signature, rBytes.Length, sBytes.Length);
}
else
{
if (this.signatureFormat!=1)
throw new CryptographicException("Unknown signature format");
signature = CryptoHelpers.EncodeSignatureSequence(rBytes, sBytes);
}
return signature;
}
}
/// <summary>
/// Random (unseeded) parameter generation, used by ExportParameters when nothing was imported.
/// </summary>
private void GenerateParameters() {
int qBits = 0;
CryptoRandom random = new CryptoRandom();
// qBits is set only for legal key sizes: below 2048 bits q has 160 bits, otherwise 256, so 1024
// gives 160 and 3072 gives 256.
if (this.KeySizeValue>=512&&this.KeySizeValue<=4096&&this.KeySizeValue%64==0)
qBits = this.KeySizeValue<2048?160:256;
BigNumber4 qMin = Two.Pow(qBits-1);
BigNumber4 qMax = Two.Pow(qBits).Minus(BigNumber4.ValueOne);
BigNumber4 pMin = Two.Pow(this.KeySizeValue-1);
BigNumber4 pMax = Two.Pow(this.KeySizeValue).Minus(BigNumber4.ValueOne);
do
{
this.q = CryptoHelpers.SqrtModuloWithRandom(qMin, qMax, BigNumber4.Zero, BigNumber4.ValueOne, random);
this.p = CryptoHelpers.SqrtModuloWithRandom(pMin, pMax, BigNumber4.ValueOne, this.q, random);
}while (this.p==null);
BigNumber4 h = Two;
BigNumber4 exponent = this.p.Minus(BigNumber4.ValueOne).Divide(this.q);
// Tries h = 2, 3, … and keeps the first g = h^((p-1)/q) mod p above 1, which gives g order q.
for (; h.CompareTo(this.p.Minus(BigNumber4.ValueOne))<0; h = h.Add(BigNumber4.ValueOne))
{
this.g = h.ModPower(exponent, this.p);
if (this.g.CompareTo(BigNumber4.ValueOne)>0)
break;
}
this.x = new BigNumber4(qBits, random);
// x is redrawn until 0 < x < q; y = g^x mod p is the public key.
while (this.x.CompareTo(BigNumber4.Zero)<=0||this.x.CompareTo(this.q)>=0)
this.x = new BigNumber4(qBits, random);
this.y = this.g.ModPower(this.x, this.p);
}
/// <summary>
/// Seed-driven generation in the style of the FIPS 186 algorithm, using the SHA-1 hash field and
/// fixed 160-bit q and x.
/// </summary>
private void GenerateSeededParameters() {
CryptoRandom random = new CryptoRandom();
byte[] seedBytes = new byte[20];
bool found = false;
while (!found)
{
do
{
random.NextBytes(seedBytes);
this.seed = new BigNumber4(1, seedBytes);
byte[] rgB = CryptoHelpers.GetSecretBytes(this.seed.Add(BigNumber4.ValueOne).Modulo(TwoPow160));
byte[] buffer = this.hashAlgorithm.ComputeHash(seedBytes);
byte[] sourceArray = this.hashAlgorithm.ComputeHash(rgB);
byte[] numArray = new byte[20];
for (int index = 0; index<numArray.Length; ++index)
numArray[index] = (byte)(buffer[index]^sourceArray[index]);
// Setting the top and bottom bits makes q a 160-bit odd number before the primality test.
numArray[0] |= (byte)128;
numArray[19] |= (byte)1;
this.q = new BigNumber4(1, numArray);
}while (!this.q.IsProbablePrime(20));
int offset = 2;
// For a 1024-bit key: blockCount = 1023/160 = 6 and remainderBits = 63, so seven hash blocks build
// w, with the last cut to 63 bits and shifted by 960.
int blockCount = (this.KeySizeValue-1)/160;
int remainderBits = (this.KeySizeValue-1)%160;
BigNumber4 w = null;
// Up to 4096 candidates per seed; if none passes, the outer loop picks a new seed and q.
for (this.counter = 0;this.counter<4096;++this.counter)
{
for (int block = 0;block<=blockCount;++block)
{
BigNumber4 v = new BigNumber4(1, this.hashAlgorithm.ComputeHash(CryptoHelpers.GetSecretBytes(this.seed.Add(BigNumber4.ValueOf(offset)).Add(BigNumber4.ValueOf(block)).Modulo(TwoPow160))));
if (block==0)
{
w = v;
}
else if (block==blockCount)
{
w = w.Add(v.Modulo(Two.Pow(remainderBits)).Multiply(Two.Pow(block*160)));
}
else
{
w = w.Add(v.Multiply(Two.Pow(block*160)));
}
}
BigNumber4 candidate = w.Add(Two.Pow(this.KeySizeValue-1));
// Subtracting (candidate mod 2q) − 1 makes p ≡ 1 (mod 2q), so q divides p − 1.
BigNumber4 remainder = candidate.Modulo(Two.Multiply(this.q));
this.p = candidate.Minus(remainder.Minus(BigNumber4.ValueOne));
if (this.p.CompareTo(Two.Pow(this.KeySizeValue-1))>=0&&this.p.IsProbablePrime(10))
{
found = true;
break;
}
// Each attempt advances the hash offset by blockCount + 1, seven for a 1024-bit key, so blocks
// never repeat.
offset = offset+blockCount+1;
}
}
BigNumber4 h = Two;
BigNumber4 exponent = this.p.Minus(BigNumber4.ValueOne).Divide(this.q);
for (; h.CompareTo(this.p.Minus(BigNumber4.ValueOne))<0; h = h.Add(BigNumber4.ValueOne))
{
this.g = h.ModPower(exponent, this.p);
if (this.g.CompareTo(BigNumber4.ValueOne)>0)
break;
}
this.x = new BigNumber4(160, random);
while (this.x.CompareTo(BigNumber4.Zero)<=0||this.x.CompareTo(this.q)>=0)
this.x = new BigNumber4(160, random);
this.y = this.g.ModPower(this.x, this.p);
}
/// <summary>
/// Only the unseeded generator runs here; X is exported only on request, and Y only when present.
/// </summary>
public override DSAParameters ExportParameters(bool includePrivateParameters) {
if (this.g==null)
this.GenerateParameters();
DSAParameters dsaParameters = default(DSAParameters);
dsaParameters.P = CryptoHelpers.GetSecretBytes(this.p);
dsaParameters.Q = CryptoHelpers.GetSecretBytes(this.q);
dsaParameters.G = CryptoHelpers.GetSecretBytes(this.g);
if (this.y!=null)
dsaParameters.Y = CryptoHelpers.GetSecretBytes(this.y);
if (includePrivateParameters)
dsaParameters.X = CryptoHelpers.GetSecretBytes(this.x);
return dsaParameters;
}
/// <summary>
/// Running the seeded generator first leaves g set, so the delegated call only exports.
/// </summary>
public DSAParameters ExportParameters(bool includePrivateParameters, bool generateFromSeed) {
if (this.g==null&&generateFromSeed)
this.GenerateSeededParameters();
return this.ExportParameters(includePrivateParameters);
}
public override void ImportParameters(DSAParameters parameters) {
BigNumber4 pValue=null;
BigNumber4 qValue=null;
bool flag;
// Requires non-zero P and Q, a present G, and at least one of Y or X; otherwise it throws.
if (parameters.P!=null&&(pValue=new BigNumber4(1, parameters.P)).Signum()!=0&&(parameters.Q!=null&&(qValue=new BigNumber4(1, parameters.Q)).Signum()!=0)&&parameters.G!=null)
flag = parameters.Y==null&&parameters.X==null;
else
flag = true;
if (flag)
throw new CryptographicException("Specified DSA parameters are invalid.");
// Key size follows the bit length of the imported p.
this.KeySizeValue = pValue.GetBitLength();
this.p = pValue;
this.q = qValue;
this.g = new BigNumber4(1, parameters.G);
if (parameters.Y!=null)
this.y = new BigNumber4(1, parameters.Y);
if (parameters.X!=null)
this.x = new BigNumber4(1, parameters.X);
}
/// <summary>
/// Hashes the stream with the instance hash (SHA-1 unless replaced) and signs that digest.
/// </summary>
public async Task<byte[]> SignDataAsync(ContentStream stream) {
byte[] hash = await CryptoExtensions.ComputeHashAsync(this.hashAlgorithm, (System.IO.Stream)stream);
return this.SignHash(hash);
}
/// <summary>
/// Despite its name, rgbHash is signed as given; hashName only has to be one of the listed names.
/// </summary>
public byte[] SignData(byte[] rgbHash, string hashName) {
if (rgbHash==null)
throw new ArgumentNullException(nameof (rgbHash));
if (hashName!=null&&(hashName=="SHA1"||hashName=="1.3.14.3.2.26"||hashName=="SHA256"||hashName=="2.16.840.1.101.3.4.2.1"||hashName=="SHA384"||hashName=="2.16.840.1.101.3.4.2.2"||hashName=="SHA512"||hashName=="2.16.840.1.101.3.4.2.3"||hashName=="SHA224"||hashName=="2.16.840.1.101.3.4.2.4"||hashName=="RIPEMD160"))
return this.SignHash(rgbHash);
throw new CryptographicException("DSA signatures require SHA1, SHA256, SHA384, SHA512, SHA224, or RIPEMD160.");
}
public bool VerifyData(byte[] rgbHash, string hashName, byte[] rgbSignature) {
if (rgbHash==null)
throw new ArgumentNullException(nameof (rgbHash));
if (hashName!=null&&(hashName=="SHA1"||hashName=="1.3.14.3.2.26"||hashName=="SHA256"||hashName=="2.16.840.1.101.3.4.2.1"||hashName=="SHA384"||hashName=="2.16.840.1.101.3.4.2.2"||hashName=="SHA512"||hashName=="2.16.840.1.101.3.4.2.3"||hashName=="SHA224"||hashName=="2.16.840.1.101.3.4.2.4"||hashName=="RIPEMD160"))
return this.VerifySignature(rgbHash, rgbSignature);
throw new CryptographicException("DSA signatures require SHA1, SHA256, SHA384, SHA512, SHA224, or RIPEMD160.");
}
public override bool VerifySignature(byte[] rgbHash, byte[] rgbSignature) {
if (rgbHash==null)
throw new ArgumentNullException(nameof (rgbHash));
if (rgbSignature==null)
throw new ArgumentNullException(nameof (rgbSignature));
if (this.g==null)
throw new CryptographicException("DSA parameters not set.");
byte[] rBytes = null;
byte[] sBytes = null;
if (IsDerSequence(rgbSignature))
{
// Layout read: 0x30, total length, 0x02, r length, r bytes, 0x02, s length, s bytes; the total
// must equal both integer lengths plus 4 header bytes.
int sequenceLength = rgbSignature[1];
int index = 3;
rBytes = new byte[rgbSignature[index++]];
Array.Copy(rgbSignature, index, rBytes, 0, rBytes.Length);
int position = index+rBytes.Length+1;
int sLength = rgbSignature[position++];
if (sLength<=0)
return false;
sBytes = new byte[sLength];
Array.Copy(rgbSignature, position, sBytes, 0, sBytes.Length);
if (sequenceLength!=sBytes.Length+rBytes.Length+4)
return false;
}
else
{
// Raw form splits in half; odd lengths give s the extra byte, e.g. 41 bytes become 20 for r and 21
// for s.
int half = rgbSignature.Length/2;
rBytes = new byte[half];
Array.Copy(rgbSignature, 0, rBytes, 0, half);
int length = rgbSignature.Length-half;
if (length<=0)
return false;
sBytes = new byte[length];
Array.Copy(rgbSignature, half, sBytes, 0, length);
}
BigNumber4 r = new BigNumber4(1, rBytes);
BigNumber4 s = new BigNumber4(1, sBytes);
// Both values must satisfy 0 < value < q before any arithmetic.
if (BigNumber4.Zero.CompareTo(r)>=0||this.q.CompareTo(r)<=0||(BigNumber4.Zero.CompareTo(s)>=0||this.q.CompareTo(s)<=0))
return false;
BigNumber4 hash = new BigNumber4(1, rgbHash);
BigNumber4 w = s.InverseMod(this.q);
BigNumber4 u1 = hash.Multiply(w).Modulo(this.q);
BigNumber4 u2 = r.Multiply(w).Modulo(this.q);
// Accepts when (g^(H·w) · y^(r·w) mod p) mod q equals r, with w = s⁻¹ mod q.
return this.g.ModPower(u1, this.p).Multiply(this.y.ModPower(u2, this.p)).Modulo(this.p).Modulo(this.q).Equals(r);
}
/// <summary>
/// Clears counter, key material and seed and restores SHA-1; signatureFormat and KeySizeValue are
/// kept.
/// </summary>
public void Reset() {
this.counter = 0;
this.hashAlgorithm = new Sha1Hash();
this.p = null;
this.q = null;
this.g = null;
this.y = null;
this.x = null;
this.seed = null;
}
public override string KeyExchangeAlgorithm {
get {
return null;
}
}
public override string SignatureAlgorithm {
get {
return "http://www.w3.org/2000/09/xmldsig#dsa-sha1";
}
}
~DsaSignatureAlgorithm() {
this.Dispose(false);
}
protected override void Dispose(bool disposing) {
}
/// <summary>
/// Shape check only: a SEQUENCE tag, a length that fits, then two INTEGER headers whose lengths
/// stay inside the array; at least 6 bytes are required.
/// </summary>
private static bool IsDerSequence(byte[] data) {
if (data==null||data.Length<6)
return false;
int index = 0;
if (data[index++]!=(byte)48||index+(data[index++]&byte.MaxValue)>data.Length||data[index++]!=(byte)2)
return false;
index += (data[index]&byte.MaxValue)+1;
if (index>=data.Length||data[index++]!=(byte)2)
return false;
return index+(data[index]&byte.MaxValue)<data.Length;
}
}
}
