/*
 * Reads and writes a SEQUENCE of a KeyIdentifier followed by an octet-string payload.
 */
namespace CloudStorage2 {
internal class KeyAgreementInfo : Asn1Element
{
  internal KeyIdentifier Identifier = new KeyIdentifier();
  internal Asn1OctetString Payload = new Asn1OctetString();
  
  public KeyAgreementInfo() { tagNumber = 48; }

  public override void Encode(AsnCodec output)
  {
    AsnCodec codec = new AsnCodec();

    this.Identifier.Encode(codec);
    Payload.Encode(codec);

    codec.SetOuterTag(tagNumber);
    output.WriteBlock(codec.BuildEncoded());
  }
  
  protected internal override int DecodeContent(byte[] data, int offset)
  {
    // Payload is not tried until the identifier is complete. An incomplete child returns the
    // offset reached so far.
    offset = this.Identifier.DecodeFrom(data, offset);
    if (!this.Identifier.complete) return offset;

    offset = Payload.DecodeFrom(data, offset);
    if (!Payload.complete) return offset;
    
    offset = ReadEndOfContents(data, offset);
    return offset;
  }
}
}
