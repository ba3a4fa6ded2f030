/*
 * A SET (tag 49) of AttributeSetItem elements, used by SafeBagSequence for bag attributes. Encode
 * writes children in list order and throws CodecException 222 at the first child of another type;
 * CreateChild returns a new AttributeSetItem.
 */
using System;

namespace CloudStorage2
{
	internal sealed class Pkcs12AttrSet : Asn1ConstructedBase
	{
		public Pkcs12AttrSet()
		{
			this.tagNumber = 49;
		}

		public override void Encode(AsnCodec output)
		{
			AsnCodec sequence = new AsnCodec();
			for (int i = 0; i < this.Children.Count; i++)
			{
				if (!(this.Children[i] is AttributeSetItem))
				{
					throw new CodecException(222, "Type validation error in PKCS12AttrSet.");
				}
				((AttributeSetItem)this.Children[i]).Encode(sequence);
			}
			sequence.SetOuterTag(this.tagNumber);
			output.WriteBlock(sequence.BuildEncoded());
		}

		protected internal override Asn1Element CreateChild()
		{
			return new AttributeSetItem();
		}
	}
}
