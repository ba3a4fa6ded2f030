/*
 * A SEQUENCE (tag 48) of RdnSet elements. Encode writes them in list order and throws
 * CodecException 222 at the first child of another type; CreateChild returns a new RdnSet.
 */
using System;

namespace CloudStorage2
{
	internal sealed class RdnSequence : Asn1ConstructedBase
	{
		public RdnSequence()
		{
			this.tagNumber = 48;
		}

		public override void Encode(AsnCodec output)
		{
			AsnCodec sequence = new AsnCodec();
			for (int i = 0; i < this.Children.Count; i++)
			{
				if (!(this.Children[i] is RdnSet))
				{
					throw new CodecException(222, "Type validation error in RDNSequence.");
				}
				((RdnSet)this.Children[i]).Encode(sequence);
			}
			sequence.SetOuterTag(this.tagNumber);
			output.WriteBlock(sequence.BuildEncoded());
		}

		protected internal override Asn1Element CreateChild()
		{
			return new RdnSet();
		}
	}
}
