/*
 * Treats an OCTET STRING body as opaque: it marks itself complete and skips its length.
 */
namespace CloudStorage2 {
internal sealed class EndMarkerContent : Asn1Element
{
  public EndMarkerContent() 
  {
    tagNumber = 4;
  }

  protected internal override int DecodeContent(byte[] data, int offset)
  {
    // The content is skipped.
    complete = true;

    return offset + this.length;
  }
}
}
