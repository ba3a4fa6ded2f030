/*
 * Reads and writes a SEQUENCE of a RecipientInfoSet, an algorithm identifier and a bit string, in
 * that order both ways.
 */
namespace CloudStorage2 {
internal sealed class EnvelopedDataBody : Asn1Element
{
  internal RecipientInfoSet Header = new RecipientInfoSet();
  internal EmptyAlgorithmParameters Middle = new EmptyAlgorithmParameters();
  internal Asn1BitString Tail = new Asn1BitString();

  public EnvelopedDataBody() { tagNumber = 48; }


  public override void Encode(AsnCodec output)
  {
    AsnCodec codec = new AsnCodec();

    Header.Encode(codec);
    this.Middle.Encode(codec);
    Tail.Encode(codec);

    codec.SetOuterTag(tagNumber);
    output.WriteBlock(codec.BuildEncoded());
  }
  
  protected internal override int DecodeContent(byte[] data, int offset)
  {
    // Each child must finish before the next one is tried. An incomplete child makes this return
    // its offset, and end-of-contents is read only after all three are complete.
    offset = Header.DecodeFrom(data, offset);
    if (!Header.complete) return offset;
    
    offset = this.Middle.DecodeFrom(data, offset);
    if (!this.Middle.complete) return offset;
    
    offset = Tail.DecodeFrom(data, offset);
    if (!Tail.complete) return offset;
    
    offset = ReadEndOfContents(data, offset);
    return offset;
  }
}
}
