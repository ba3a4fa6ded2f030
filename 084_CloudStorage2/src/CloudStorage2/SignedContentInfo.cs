/*
 * Reads and writes a SEQUENCE of a SignedDataBody, an algorithm identifier and a bit string.
 */
namespace CloudStorage2 {
internal sealed class SignedContentInfo : Asn1Element
{
  internal SignedDataBody SignedData = new SignedDataBody();
  internal AlgorithmIdentifierSequence Encap = new AlgorithmIdentifierSequence();
  internal Asn1BitString Signers = new Asn1BitString();

  /// <summary>
  /// When this is set, Encode writes these bytes as they are and ignores the three child fields.
  /// </summary>
  internal byte[] rawBytes = null;

  public SignedContentInfo() { tagNumber = 48; }

  public override void Encode(AsnCodec output)
  {
    if (rawBytes != null)
    {
      output.WriteRaw(rawBytes);
    }
    else
    {
      AsnCodec codec = new AsnCodec();

      this.SignedData.Encode(codec);
      Encap.Encode(codec);
      this.Signers.Encode(codec);
      
      codec.SetOuterTag(tagNumber);
      output.WriteBlock(codec.BuildEncoded());
    }
  }
  
  protected internal override int DecodeContent(byte[] data, int offset)
  {
    // This DecodeContent does not set rawBytes. Each child is read only after the previous one
    // completes, and end-of-contents is read only after all three.
    offset = this.SignedData.DecodeFrom(data, offset);
    if (!this.SignedData.complete) return offset;
    
    offset = Encap.DecodeFrom(data, offset);
    if (!Encap.complete) return offset;
    
    offset = this.Signers.DecodeFrom(data, offset);
    if (!this.Signers.complete) return offset;

    offset = ReadEndOfContents(data, offset);
    return offset;
  }
}
}
