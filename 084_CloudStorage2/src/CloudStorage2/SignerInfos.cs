/*
 * Writes a SET OF SignerInfo3 elements in list order and throws code 222 at any child of another
 * type. It gives the base class new SignerInfo3 children through CreateChild.
 */
namespace CloudStorage2 {
using System;

internal sealed class SignerInfos : Asn1ConstructedBase
{
  public SignerInfos() 
  { 
    tagNumber = 49; // SET OF
  }

  public override void Encode(AsnCodec output)
  {
    AsnCodec codec = new AsnCodec();

    for (int index = 0; index < this.Children.Count; index++)
    {
      if (!(this.Children[index] is SignerInfo3))
        throw new CodecException(222, "Type validation error in SignerInfos.");
      ((SignerInfo3)this.Children[index]).Encode(codec);
    }

    codec.SetOuterTag(tagNumber);
    output.WriteBlock(codec.BuildEncoded());
  }

  protected internal override Asn1Element CreateChild()
  {
    return new SignerInfo3();
  }    
}
}
