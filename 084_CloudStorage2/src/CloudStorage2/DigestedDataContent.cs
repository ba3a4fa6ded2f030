/*
 * Holds a SEQUENCE of a version integer followed by a BagBodySequence. Decoding stops at the first
 * child that is not complete and returns the offset it reached. End-of-contents is read only after
 * both children are complete.
 */
namespace CloudStorage2 {
internal sealed class DigestedDataContent : Asn1Element
{
  internal VersionInteger2 Header = new VersionInteger2();
  internal BagBodySequence Body = new BagBodySequence();

  public DigestedDataContent() { tagNumber = 48; }


  public override void Encode(AsnCodec output)
  {
    AsnCodec codec = new AsnCodec();

    Header.Encode(codec);
    Body.Encode(codec);

    codec.SetOuterTag(tagNumber);
    output.WriteBlock(codec.BuildEncoded());
  }

  protected internal override int DecodeContent(byte[] data, int offset)
  {   
    offset = Header.DecodeFrom(data, offset);
    if (!Header.complete) return offset;
    
    offset = Body.DecodeFrom(data, offset);
    if (!Body.complete) return offset;
 
    offset = ReadEndOfContents(data, offset);
    return offset;
  }
}
}
