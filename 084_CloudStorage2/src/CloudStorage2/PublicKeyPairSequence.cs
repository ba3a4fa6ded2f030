/*
 * Reads and writes a SEQUENCE of two Asn1OctetString2 values in fixed order, and
 * SubjectPublicKeyInfo4 decodes the key bytes of its two RSA OIDs into it. Decoding stops at the
 * first incomplete value with the offset reached.
 */
namespace CloudStorage2 {
internal sealed class PublicKeyPairSequence : Asn1Element
{
  internal Asn1OctetString2 First = new Asn1OctetString2();
  internal Asn1OctetString2 Second = new Asn1OctetString2();

  public PublicKeyPairSequence() { tagNumber = 48; }


  public override void Encode(AsnCodec output)
  {
    AsnCodec codec = new AsnCodec();
    First.Encode(codec);
    this.Second.Encode(codec);

    codec.SetOuterTag(tagNumber);
    output.WriteBlock(codec.BuildEncoded());
  }
  
  protected internal override int DecodeContent(byte[] data, int offset)
  {
    offset = First.DecodeFrom(data, offset);
    if (!First.complete) return offset;

    offset = this.Second.DecodeFrom(data, offset);
    if (!this.Second.complete) return offset;
    
    offset = ReadEndOfContents(data, offset);
    return offset;
  }
}
}
