/*
 * Reads and writes a SEQUENCE of a version integer, an algorithm identifier and an encapsulated
 * content info, in that order. Decoding returns at the first child that is not complete, with the
 * offset it reached, and reads end-of-contents only after all three are done.
 */
namespace CloudStorage2 {
internal sealed class AuthEnvelopedDataContent : Asn1Element
{
  internal VersionInteger2 Header = new VersionInteger2();
  internal EmptyAlgorithmIdentifier Body = new EmptyAlgorithmIdentifier();
  internal EncapsulatedContentInfo Trailer = new EncapsulatedContentInfo();

  public AuthEnvelopedDataContent() { tagNumber = 48; }

  public AuthEnvelopedDataContent(IAsyncWriter writer) 
  { 
    tagNumber = 48;
    // Only this constructor hands a writer down, so the encapsulated content can stream its
    // payload to it. The parameterless constructor leaves that writer unset.
    Trailer = new EncapsulatedContentInfo(writer); // Pass the writer on to the inner content.
  }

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
