/*
 * A SET (tag 49) whose children must all be SafeBagHeader objects. Encode writes each child in
 * list order and throws CodecException 222 at the first child of any other type; CreateChild
 * returns a new SafeBagHeader.
 */
using System;

namespace CloudStorage2
{
	internal sealed class AttributeList : Asn1ConstructedBase
	{
		internal static char[] HexDigits;

		public AttributeList()
		{
			this.tagNumber = 49;
		}

		public override void Encode(AsnCodec output)
		{
			AsnCodec sequence = new AsnCodec();
			for (int i = 0; i < this.Children.Count; i++)
			{
				if (!(this.Children[i] is SafeBagHeader))
				{
					throw new CodecException(222, "Type validation error in RDNSequence.");
				}
				((SafeBagHeader)this.Children[i]).Encode(sequence);
			}
			sequence.SetOuterTag(this.tagNumber);
			output.WriteBlock(sequence.BuildEncoded());
		}

		protected internal override Asn1Element CreateChild()
		{
			return new SafeBagHeader();
		}
	}
}
