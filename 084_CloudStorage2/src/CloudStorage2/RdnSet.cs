/*
 * A SET (tag 49) of RdnSetItem elements, the children of RdnSequence. Encode writes them in list
 * order and throws CodecException 222 at the first child of another type; CreateChild returns a
 * new RdnSetItem.
 */
using System;

namespace CloudStorage2
{
	internal sealed class RdnSet : Asn1ConstructedBase
	{
		public RdnSet()
		{
			this.tagNumber = 49;
		}

		public override void Encode(AsnCodec output)
		{
			AsnCodec sequence = new AsnCodec();
			for (int i = 0; i < this.Children.Count; i++)
			{
				if (!(this.Children[i] is RdnSetItem))
				{
					throw new CodecException(222, "Type validation error in RDNSequence.");
				}
				((RdnSetItem)this.Children[i]).Encode(sequence);
			}
			sequence.SetOuterTag(this.tagNumber);
			output.WriteBlock(sequence.BuildEncoded());
		}

		protected internal override Asn1Element CreateChild()
		{
			return new RdnSetItem();
		}
	}
}
