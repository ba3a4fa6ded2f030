/*
 * A SET (tag 49) of generic Asn1Element values. Encode writes each child in list order into one
 * block under tagNumber and throws CodecException 222 for a child that is not an Asn1Element;
 * CreateChild supplies a plain Asn1Element.
 */
using System;

namespace CloudStorage2
{
	internal sealed class AttributeValueSet : Asn1ConstructedBase
	{
		public AttributeValueSet()
		{
			this.tagNumber = 49;
		}

		public override void Encode(AsnCodec output)
		{
			AsnCodec sequence = new AsnCodec();
			for (int i = 0; i < this.Children.Count; i++)
			{
				if (!(this.Children[i] is Asn1Element))
				{
					throw new CodecException(222, "Type validation error in SetOfAttributeValues.");
				}
				((Asn1Element)this.Children[i]).Encode(sequence);
			}
			sequence.SetOuterTag(this.tagNumber);
			output.WriteBlock(sequence.BuildEncoded());
		}

		protected internal override Asn1Element CreateChild()
		{
			return new Asn1Element();
		}
	}
}
