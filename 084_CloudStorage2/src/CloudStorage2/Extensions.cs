/*
 * Writes a SEQUENCE OF Extension2 elements in list order and throws code 222 at any child of
 * another type. When decoding, it gives the base class new Extension2 children.
 */
namespace CloudStorage2 {
using System;

internal sealed class Extensions : Asn1ConstructedBase
{
  public Extensions() 
  { 
    tagNumber = 48; // SEQUENCE OF
  }

  public override void Encode(AsnCodec output)
  {
    AsnCodec codec = new AsnCodec();

    for (int index = 0; index < this.Children.Count; index++)
    {
      if (!(this.Children[index] is Extension2)) throw new CodecException(222, "Type validation error in Extensions.");
      ((Extension2)this.Children[index]).Encode(codec);
    }
    
    codec.SetOuterTag(tagNumber);
    output.WriteBlock(codec.BuildEncoded());
  }

  protected internal override Asn1Element CreateChild()
  {
    return new Extension2();
  }    
}
}
