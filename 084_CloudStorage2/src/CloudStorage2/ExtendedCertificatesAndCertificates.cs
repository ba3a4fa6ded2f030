/*
 * Writes a SET (tag 49) of ExtendedCertificateOrCertificate children and supplies that type
 * through CreateChild for decoding.
 */
namespace CloudStorage2 {
using System;

internal sealed class ExtendedCertificatesAndCertificates : Asn1ConstructedBase
{
  public ExtendedCertificatesAndCertificates() { tagNumber = 49; }

  public override void Encode(AsnCodec output)
  {
    AsnCodec codec = new AsnCodec();

    for (int index = 0; index < this.Children.Count; index++)
    {
      if (!(this.Children[index] is Asn1Element))
        throw new CodecException(222, "Type validation error in ExtendedCertificatesAndCertificates.");
      ((ExtendedCertificateOrCertificate)this.Children[index]).Encode(codec);
    }

    // Children are concatenated in list order before the SET tag wraps them.
    codec.SetOuterTag(tagNumber);
    output.WriteBlock(codec.BuildEncoded());
  }

  protected internal override Asn1Element CreateChild()
  {
    return new ExtendedCertificateOrCertificate();
  }    
}
}
