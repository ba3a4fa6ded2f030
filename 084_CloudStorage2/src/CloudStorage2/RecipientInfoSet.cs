/*
 * Reads and writes a SEQUENCE of a version integer, a SignedContentInfo and a tagged element, in
 * that order.
 */
namespace CloudStorage2 {
internal sealed class RecipientInfoSet : Asn1Element
{
  internal VersionInteger2 Header = new VersionInteger2();
  internal SignedContentInfo Body = new SignedContentInfo();
  internal Asn1Tagged Trailer = new Asn1Tagged();

  public RecipientInfoSet() { tagNumber = 48; }

  public override void Encode(AsnCodec output)
  {
    AsnCodec codec = new AsnCodec();

    Header.Encode(codec);
    Body.Encode(codec);
    Trailer.Encode(codec);
    
    codec.SetOuterTag(tagNumber);
    output.WriteBlock(codec.BuildEncoded());
  }
  
  protected internal override int DecodeContent(byte[] data, int offset)
  {
    // A child that is still incomplete makes this return its offset. The next child is tried only
    // after the previous one completes.
    offset = Header.DecodeFrom(data, offset);
    if (!Header.complete) return offset;
    
    offset = Body.DecodeFrom(data, offset);
    if (!Body.complete) return offset;

    offset = Trailer.DecodeFrom(data, offset);
    if (!Trailer.complete) return offset;
    
    offset = ReadEndOfContents(data, offset);
    return offset;
  }
}
}
