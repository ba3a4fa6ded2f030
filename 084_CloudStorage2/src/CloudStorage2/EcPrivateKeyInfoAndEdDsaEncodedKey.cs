/*
 * Two key holders that turn stored key material into encoded bytes. EcPrivateKeyInfo keeps the
 * private value D, the public point coordinates, the domain parameters and a curve OID string;
 * ToBytes selects the curve by that OID, sizes each value to the curve and encodes the result
 * through EcPublicKeyInfo. EdDsaEncodedKey keeps two byte arrays and an EdAlgorithm, and encodes
 * them as a KeyBagAttribute named by the algorithm's OID.
 */
namespace CloudStorage2
{
  internal sealed class EcPrivateKeyInfo : IItemReader, PublicKeyInfo, IBytesProvider, ITokenSource
  {
    private DomainParameters domainParameters;
    private string curveOid;

    /// <summary>
    /// Represents the private value D of the key.
    /// </summary>
    protected internal BigNumber3 PrivateValue = null;
    /// <summary>
    /// Represents the X part of the public point Q of the key.
    /// </summary>
    protected internal BigNumber3 PublicX = null;
    /// <summary>
    /// Represents the Y part of the public point Q of the key.
    /// </summary>
    protected internal BigNumber3 PublicY = null;

    /// <summary>
    /// Stores the given references without checks; nulls are accepted here.
    /// </summary>
    public EcPrivateKeyInfo(BigNumber3 lpPrivKeyX, BigNumber3 lpPubKeyX, BigNumber3 lpPubKeyY, DomainParameters algoDomainParams, string oid)
    {
      this.PrivateValue = lpPrivKeyX;
      this.PublicX = lpPubKeyX;
      this.PublicY = lpPubKeyY;
      domainParameters = algoDomainParams;
      curveOid = oid;
    }

    public BigNumber3 GetPrivateValue()
    {
      return this.PrivateValue;
    }

    /// <summary>
    /// ToBytes calls ToSignedBytes on PrivateValue, PublicX and PublicY, so all three must be set.
    /// SelectCurve runs on the same EcCurveInfo whose FieldSize() then sizes each value.
    /// </summary>
    public byte[] ToBytes()
    {
      EcPublicKeyInfo pki = new EcPublicKeyInfo();
      pki.Curve = new EcCurveInfo();
      pki.Curve.SelectCurve(this.curveOid);
      // Each coordinate is passed through EcCurveInfo.ResizeBigEndian together with the curve's FieldSize() value before
      // encoding.
      pki.Curve.privateValue = EcCurveInfo.ResizeBigEndian(this.PrivateValue.ToSignedBytes(), pki.Curve.FieldSize());
      pki.Curve.publicX = EcCurveInfo.ResizeBigEndian(PublicX.ToSignedBytes(), pki.Curve.FieldSize());
      pki.Curve.publicY = EcCurveInfo.ResizeBigEndian(this.PublicY.ToSignedBytes(), pki.Curve.FieldSize());
      byte[] encoded = pki.GetEncoded();
      return encoded;
    }

    public DomainParameters GetCurveParameters()
    {
      return this.domainParameters;
    }
  }

  internal sealed class EdDsaEncodedKey : PublicKeyInfo, IBytesProvider
  {
    private byte[] publicKeyBytes;
    private byte[] privateKeyBytes;
    private string context;
    private EdAlgorithm algorithm;

    public EdDsaEncodedKey(byte[] itemBytes, byte[] WPubKey, string sAlgorithHints, EdAlgorithm edDsaKeyParams)
    {
      this.algorithm = edDsaKeyParams;
      publicKeyBytes = itemBytes;
      this.privateKeyBytes = WPubKey;
      this.context = sAlgorithHints;
    }

    public int GetKeySize()
    {
      // Bit size is the byte length times eight; for example, a 32-byte public key gives 256.
      return publicKeyBytes == null ? 0 : publicKeyBytes.Length * 8;
    }
    
    public byte[] ToBytes()
    {
      KeyBagAttribute pki = new KeyBagAttribute();
      // GetOid gives an empty string for any algorithm other than 3 or 4, so keys built with
      // EdAlgorithm 5 or 6 get an empty FriendlyName.
      pki.FriendlyName = EdDsaKeyData2.GetOid(algorithm.GetAlgorithm());
      pki.KeyIdentifier = publicKeyBytes;
      pki.OptionalData = privateKeyBytes;
      return pki.GetEncoded();
    }
    
    public byte[] GetPublicKeyBytes()
    {
      return publicKeyBytes;
    }

    public EdAlgorithm GetAlgorithm()
    {
      return algorithm;
    }
  }
}
