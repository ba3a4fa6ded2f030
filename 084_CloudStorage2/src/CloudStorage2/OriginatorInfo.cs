/*
 * Holds four explicitly tagged optional fields, [0] to [3], that start from constructor values: a
 * SHA-1 digest identifier, a mask generation identifier, and the integers 20 and 1. Decoding reads
 * each tag only if it comes next, in order, so absent fields keep those values. Encoding leaves
 * out [0] and [1] while their digest OID is still SHA-1, and always writes [2] and [3].
 */
namespace CloudStorage2 {
using System;

internal sealed class OriginatorInfo : Asn1Element
{
  internal DigestAlgorithmIdentifier2 Digest = new DigestAlgorithmIdentifier2();
  internal MaskGenAlgorithm2 Info = new MaskGenAlgorithm2();
  internal Asn1Integer CertsTagged = new Asn1Integer();
  internal Asn1Integer CrlsTagged = new Asn1Integer();
  
  public OriginatorInfo() 
  {
    this.Digest.algorithmIdentifier.oid = "1.3.14.3.2.26"; // SHA-1
    this.Digest.parametersNode.SetConstructed(false);

    CertsTagged.Number = 20; // salt length
    CrlsTagged.Number = 1; // trailer field

    tagNumber = 48;
  }
  
  protected internal override int DecodeContent(byte[] data, int offset)
  {
    // Each tagged field is read whole into a temporary element, and its content bytes are then
    // decoded by the matching field.
    if (HasMoreContent(data, offset) && ReadByte(data, offset) == 160)
    {
      Asn1Element tagged = new Asn1Element();
      tagged.SetTagNumber(160);
      
      offset = tagged.DecodeFrom(data, offset);
      this.Digest.Decode(tagged.content);
    }
    if (HasMoreContent(data, offset) && ReadByte(data, offset) == 161)
    {
      Asn1Element tagged = new Asn1Element();
      tagged.SetTagNumber(161);

      offset = tagged.DecodeFrom(data, offset);
      this.Info.Decode(tagged.content);
    }
    
    if (HasMoreContent(data, offset) && ReadByte(data, offset) == 162)
    {
      Asn1Element tagged = new Asn1Element();
      tagged.SetTagNumber(162);

      offset = tagged.DecodeFrom(data, offset);
      CertsTagged.Decode(tagged.content);
    }
    
    if (HasMoreContent(data, offset) && ReadByte(data, offset) == 163)
    {
      Asn1Element tagged = new Asn1Element();
      tagged.SetTagNumber(163);

      offset = tagged.DecodeFrom(data, offset);
      CrlsTagged.Decode(tagged.content);
    }
    
    complete = true;
    return offset;
  }
  
  public override void Encode(AsnCodec output)
  {
    AsnCodec codec = new AsnCodec();

    // Write the optional fields
    if (this.Digest != null && !this.Digest.algorithmIdentifier.oid.Equals("1.3.14.3.2.26")) // non-default digest algorithm
    {
      AsnCodec digestCodec = new AsnCodec();
      this.Digest.Encode(digestCodec); digestCodec.SetOuterTag(0xa0); codec.WriteBlock(digestCodec.BuildEncoded()); // Explicit Tagging: [0]
    }
    // This tests the digest inside the mask generation identifier, not its own OID. For example, a
    // decoded [1] whose inner digest is SHA-1 is dropped when the element is encoded again.
    if (this.Info != null && (this.Info.DigestInfo != null && !((DigestAlgorithmIdentifier2)this.Info.DigestInfo).algorithmIdentifier.oid.Equals("1.3.14.3.2.26")))
    {
      AsnCodec infoCodec = new AsnCodec();
      this.Info.Encode(infoCodec); infoCodec.SetOuterTag(0xa1); codec.WriteBlock(infoCodec.BuildEncoded()); // Explicit Tagging: [1]
    }
    
    // Required
    AsnCodec saltCodec = new AsnCodec();
    // These are written even when they equal the constructor values, so decoding an element with
    // no [2] or [3] and encoding it again produces both tags with the values 20 and 1.
    this.CertsTagged.Encode(saltCodec); saltCodec.SetOuterTag(0xa2); codec.WriteBlock(saltCodec.BuildEncoded());
    AsnCodec trailerCodec = new AsnCodec();
    this.CrlsTagged.Encode(trailerCodec); trailerCodec.SetOuterTag(0xa3); codec.WriteBlock(trailerCodec.BuildEncoded());

    codec.SetOuterTag(tagNumber);
    output.WriteBlock(codec.BuildEncoded());
  }
}
}
