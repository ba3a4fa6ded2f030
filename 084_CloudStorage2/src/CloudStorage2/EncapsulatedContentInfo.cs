/*
 * Decodes a SEQUENCE of a content-type OID and an optional [0] element. The OID chooses the class
 * that holds the [0] content, and the writer is passed on to the classes that accept one. Info is
 * read first. Whether [0] is present is then decided from the bytes after it, and Content is
 * filled through Trailer.DecodeWith, possibly over several calls. Encode writes Info, and writes
 * the [0] only while Trailer is still marked constructed.
 */
namespace CloudStorage2 {
using System;

internal sealed class EncapsulatedContentInfo : Asn1Element
{
  /// <summary>
  /// Handed to each content class that takes a writer; it is null when the parameterless
  /// constructor was used.
  /// </summary>
  private IAsyncWriter sink;
  internal FirstPrimitive Info = new FirstPrimitive();
  internal ExplicitContent Trailer = new ExplicitContent(160);
  
  // The element that receives the content of the [0] tag.
  internal Asn1Element Content = null;
  
  public EncapsulatedContentInfo() { tagNumber = 48; }
  
  
  public EncapsulatedContentInfo(IAsyncWriter writer) 
  {
    sink = writer;
    tagNumber = 48;
  }
  
  public override void Encode(AsnCodec output)
  {
    AsnCodec codec = new AsnCodec();
    Info.Encode(codec);
    if (Trailer.IsConstructed()) Trailer.Encode(codec);
    codec.SetOuterTag(tagNumber);
    output.WriteBlock(codec.BuildEncoded());
  }

  protected internal override int DecodeContent(byte[] data, int offset)
  {
    if (!Info.complete)
    {
      offset = Info.DecodeFrom(data, offset);
      if (!Info.complete) return offset;
    }
    
    // Bytes taken by the OID, header plus body. For example, a SEQUENCE of length 11 holding an
    // OID with a 2-byte header and 9 content bytes gives consumed 11, which is not less than 11,
    // so [0] is marked absent.
    int consumed = Info.headerLength + Info.length;
    if (indefinite) // with unknown length
    {
      if (!(offset + 1 < data.Length)) return offset; // Two bytes are needed to tell end-of-contents (00 00) from [0].

      // The Content == null test stops this check from running again once the [0] has started
      // decoding across calls.
      if (Content == null && ReadByte(data, offset) == 0 && ReadByte(data, offset + 1) == 0) // End-of-contents: there is no [0].
        Trailer.SetConstructed(false);
    }
    else if (!(consumed < this.length)) // Nothing follows the content type.
    {
      Trailer.SetConstructed(false);
    }
    
    // Parse the [0] content.
    if (Trailer.IsConstructed())
    {
      // Content is allocated only once, so a resumed call keeps filling the same object. An
      // unknown OID throws code 224 before any [0] byte is read.
      if (Content == null)
      {
        // Allocate the element for the content type
        if (Info.oid.Equals("1.2.840.113549.1.7.3"))
          Content = new BagListSequence(sink);
        else if (Info.oid.Equals("1.2.840.113549.1.7.2"))
          Content = new SignedDataContent3(sink);
        else if (Info.oid.Equals("1.2.840.113549.1.7.1"))
          Content = new DataContentInfo(sink);
        else if (Info.oid.Equals("1.2.840.113549.1.9.16.1.9"))
          Content = new AuthEnvelopedDataContent(sink);
        else if (Info.oid.Equals("1.2.840.113549.1.9.16.0.11"))
          Content = new CompressedDataContent(sink);
        else if (Info.oid.Equals("1.2.840.113549.1.7.6"))
          Content = new DigestedDataContent();
        else if (Info.oid.Equals("1.2.840.113549.1.9.16.1.4"))
          Content = new EncodedKeyHolder();
        else if (Info.oid.Equals("1.3.6.1.5.5.7.12.3"))
          Content = new EndMarkerContent();
        else if (Info.oid.Equals("1.2.840.113549.1.9.16.1.23"))
          Content = new OptionalSafeBags(sink);
        else
          throw new CodecException(224, "Unrecognized Content-Type object identifier " + this.Info.oid);
      }

      if (!Trailer.complete)
      {
        offset = Trailer.DecodeWith(data, offset, Content);
        if (!Trailer.complete) return offset;
      }
    }
    
    if (Trailer.IsConstructed() && !Trailer.complete) return offset;

    offset = ReadEndOfContents(data, offset);
    return offset;
  }
}
}
