/*
 * Wraps one inner element in an explicit tag, which is 160 unless another is given. Encoding nests
 * the inner encoding under that tag. Decoding reads the tag header through the base class and then
 * decodes the inner element.
 */
namespace CloudStorage2 {
internal sealed class ExplicitContent : Asn1Element
{
  internal Asn1Element Inner = null;

  public ExplicitContent() { tagNumber = 160; }


  public ExplicitContent(int tag)        
  {
    tagNumber = tag;
  }
  
  public override void Encode(AsnCodec output)
  {
    AsnCodec codec = new AsnCodec();
    Inner.Encode(codec);
    codec.SetOuterTag(tagNumber);
    output.WriteBlock(codec.BuildEncoded());
  }

  public override int DecodeFrom(byte[] data, int offset)
  {
    if (complete) return offset; // Already parsed
    
    offset = base.DecodeFrom(data, offset);

    // Without a supplied inner element, a generic element holds the content.
    if (Inner == null) Inner = new Asn1Element();
    
    offset = Inner.DecodeFrom(data, offset);
    if (!Inner.complete) return offset;
    
    offset = ReadEndOfContents(data, offset);
    return offset;
  }
  
  // Decodes the tagged content into the given inner element.
  public int DecodeWith(byte[] data, int offset, Asn1Element inner)
  {
    offset = base.DecodeFrom(data, offset);
    
    // Inner is set only while it is null, so a later call that passes a different element keeps
    // decoding the first one.
    if (Inner == null) Inner = inner;
    
    if (!Inner.complete)
    {
      offset = Inner.DecodeFrom(data, offset);
      if (!Inner.complete) return offset;
    }
    
    offset = ReadEndOfContents(data, offset);
    return offset;
  }
  
  protected internal override int DecodeContent(byte[] data, int offset)
  {
    // Returns the offset unchanged; the content is read by DecodeFrom and DecodeWith through
    // Inner.
    return offset;
  }
}
}
