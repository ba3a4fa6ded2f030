/*
 * Performs an elliptic-curve Diffie-Hellman exchange using two EcCurveInfo objects: peerKey holds
 * the chosen curve and the peer's public value, and localKey holds the locally generated pair. The
 * curve is set first through SetParameters, SetCurveId or SetTlsCurve. Prepare, which GenerateKeys
 * calls, then creates localKey on that curve. SetPeerPublicBytes loads the peer value, and
 * GetSharedSecretBytes combines both keys. Static helpers map between internal curve ids and TLS
 * curve ids.
 */
namespace CloudStorage2
{
  internal sealed class EcdhKeyExchange : KeyExchange
  {
    #region Private objects
    private EcCurveInfo localKey = null;
    private EcCurveInfo peerKey = null;
    #endregion

    #region Overrided methods
    public override byte[] GetPublicKeyBytes()
    {
      // Montgomery curves expose their public key as a raw byte value, while other curves encode
      // the point through EncodePublicPoint with a false flag.
      if (localKey.IsMontgomery())
      {
        return localKey.edPublicValue;
      }
      else
      {
        return localKey.EncodePublicPoint(false);
      }
    }

    public override byte[] GetPublicKeyPadded()
    {
      return GetPublicKeyBytes();
    }

    public override void SetLocalPublic(BigNumber3 value)
    {
    }

    public override void SetPeerPublic(BigNumber3 value)
    {
    }

    public override void ComputeSharedSecret()
    {
    }

    public override void GenerateKeys(int keySize)
    {
      Prepare();
    }

    public override byte[] GetSharedSecretBytes()
    {
      return CryptoUtilities.ComputeSharedSecret(localKey, peerKey);
    }

    public override byte[] GetSharedSecret()
    {
      return GetSharedSecretBytes();
    }
    #endregion

    #region Public methods
    public void Prepare()
    {
      // This reads peerKey.curveId, so a curve must be set beforehand; while peerKey is still null
      // the call throws.
      localKey = (EcCurveInfo)CryptoUtilities.GenerateEcdhKey(peerKey.curveId);
    }

    public void SetCurveParameters(EcCurveInfo key)
    {
      localKey = key;
    }

    public override void SetPeerPublicBytes(byte[] peerPublic)
    {
      if (peerKey.IsMontgomery())
      {
        peerKey.edPublicValue = peerPublic;
        // Key size follows the raw length, so a 32-byte value gives 256 bits.
        this.KeySizeBits = peerPublic.Length * 8;
      }
      else
      {
        peerKey.SetPublicPoint(peerPublic);
        // Stays 0 when setting the point left no X coordinate.
        this.KeySizeBits = peerKey.publicX == null ? 0 : peerKey.publicX.Length * 8;
      }
    }

    public void SetParameters(EcCurveInfo parameters)
    {
      if (peerKey == null)
      {
        peerKey = new EcCurveInfo();
      }
      peerKey.CopyFrom(parameters, false);
      this.KeySizeBits = peerKey.FieldSize();
    }

    public void SetCurveId(int curveId)
    {
      if (peerKey == null)
      {
        peerKey = new EcCurveInfo();
      }
      peerKey.curveId = curveId;
    }

    public void SetTlsCurve(int tlsCurveId, bool remember)
    {
      int curveId = FromTlsCurveId(tlsCurveId);
      SetCurveId(curveId);
      if (remember)
      {
        // RequestedSize keeps the TLS id, not the internal id.
        RequestedSize = tlsCurveId;
      }
    }

    public int GetTlsCurveId()
    {
      return ToTlsCurveId(peerKey.curveId);
    }
    #endregion

    #region Public static mehods
    public static int ToTlsCurveId(int curveId)
    {
      // Two internal ids share each of the last two TLS ids: 3 and 5 give 29, and 4 and 6 give 30.
      switch (curveId)
      {
        case 0:
          return 23;
        case 1:
          return 24;
        case 2:
          return 25;
        case 3:
        case 5:
          return 29;
        case 4:
        case 6:
          return 30;
        default:
          throw new CryptoException("Unknown ECC curve algorithm.");
      }
    }

    public static int FromTlsCurveId(int tlsCurveId)
    {
      int value = tlsCurveId;

      // This is not a strict inverse of ToTlsCurveId: 29 maps back to 5 and 30 to 6, never to 3 or
      // 4.
      switch (value)
      {
        case 23:
          return 0;
        case 24:
          return 1;
        case 25:
          return 2;
        case 29:
          return 5;
        case 30:
          return 6;
      }

      throw new CryptoException("Unknown TLS ECC curve id.");
    }
    #endregion
  }
}
