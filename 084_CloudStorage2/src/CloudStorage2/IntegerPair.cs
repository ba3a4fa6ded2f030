/*
 * Reads and writes a SEQUENCE of two Asn1Time values, First then Second. Decoding returns at the
 * first incomplete time with the offset reached, and reads end-of-contents only once both are
 * complete.
 */
namespace CloudStorage2 {
internal sealed class IntegerPair : Asn1Element
{
  internal Asn1Time First = new Asn1Time();
  internal Asn1Time Second = new Asn1Time();
  
  public IntegerPair() { tagNumber = 48; }

  public override void Encode(AsnCodec output)
  {
    AsnCodec codec = new AsnCodec();
    First.Encode(codec);
    Second.Encode(codec);

    codec.SetOuterTag(tagNumber);
    output.WriteBlock(codec.BuildEncoded());
  }
  
  protected internal override int DecodeContent(byte[] data, int offset)
  {
    offset = First.DecodeFrom(data, offset);
    if (!First.complete) return offset;

    offset = Second.DecodeFrom(data, offset);
    if (!Second.complete) return offset;
    
    offset = ReadEndOfContents(data, offset);
    return offset;
  }
}
}
