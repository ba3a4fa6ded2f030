/*
 * Writes a SET (tag 49) whose children must all be DigestAlgorithmIdentifier2, and gives the base
 * class new instances of that type through CreateChild.
 */
namespace CloudStorage2 {
using System;

internal sealed class DigestAlgorithmIdentifiers : Asn1ConstructedBase
{
  public DigestAlgorithmIdentifiers() { tagNumber = 49; }

  public override void Encode(AsnCodec output)
  {
    AsnCodec codec = new AsnCodec();

    for (int index = 0; index < this.Children.Count; index++)
    {
      // A child of another type throws code 222 before anything reaches output, even if earlier
      // children were already written to the inner codec.
      if (!(this.Children[index] is DigestAlgorithmIdentifier2))
        throw new CodecException(222, "Type validation error in DigestAlgorithmIdentifiers.");
      ((DigestAlgorithmIdentifier2)this.Children[index]).Encode(codec);
    }

    codec.SetOuterTag(tagNumber);
    output.WriteBlock(codec.BuildEncoded());
  }

  protected internal override Asn1Element CreateChild()
  {
    return new DigestAlgorithmIdentifier2();
  }    
}
}
