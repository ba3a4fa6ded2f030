/*
 * Reads and writes a SEQUENCE (tag 48) holding a digest algorithm identifier and then an
 * octet-string element, in that fixed order both ways.
 */
namespace CloudStorage2 {
internal sealed class AlgorithmWithParameters : Asn1Element
{
  internal DigestAlgorithmIdentifier2 Algorithm = new DigestAlgorithmIdentifier2();
  internal EmptyPrimitive2 Parameters = new EmptyPrimitive2();

  public AlgorithmWithParameters() { tagNumber = 48; }

  public override void Encode(AsnCodec output)
  {
    AsnCodec codec = new AsnCodec();

    this.Algorithm.Encode(codec);
    this.Parameters.Encode(codec);
    
    codec.SetOuterTag(tagNumber);
    output.WriteBlock(codec.BuildEncoded());
  }

  protected internal override int DecodeContent(byte[] data, int offset)
  {
    offset = this.Algorithm.DecodeFrom(data, offset);
    // Stops at the first child that is not complete and returns the offset reached so far.
    if (!this.Algorithm.complete) return offset;
    
    offset = this.Parameters.DecodeFrom(data, offset);
    if (!this.Parameters.complete) return offset;
    offset = ReadEndOfContents(data, offset);

    return offset;  }
}
}
