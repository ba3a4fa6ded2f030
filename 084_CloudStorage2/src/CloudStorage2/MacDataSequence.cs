
/*
 * A SEQUENCE of an AttributeBlob and a ContentOctets, read and written in that order. Both parts
 * keep the bytes they decoded, so encoding a decoded instance writes those bytes again instead of
 * rebuilding them from parsed fields.
 */
namespace CloudStorage2
{
	internal sealed class MacDataSequence : Asn1Element
	{
		internal AttributeBlob digestInfoBytes = new AttributeBlob();
		internal ContentOctets digestOctets = new ContentOctets();

		public MacDataSequence()
		{
			this.tagNumber = 48;
		}

		public override void Encode(AsnCodec output)
		{
			AsnCodec sequence = new AsnCodec();
			this.digestInfoBytes.Encode(sequence);
			this.digestOctets.Encode(sequence);
			sequence.SetOuterTag(this.tagNumber);
			output.WriteBlock(sequence.BuildEncoded());
		}

		protected internal override int DecodeContent(byte[] buffer, int offset)
		{
			offset = this.digestInfoBytes.DecodeFrom(buffer, offset);
			if (!this.digestInfoBytes.complete)
			{
				return offset;
			}
			offset = this.digestOctets.DecodeFrom(buffer, offset);
			if (!this.digestOctets.complete)
			{
				return offset;
			}
			offset = this.ReadEndOfContents(buffer, offset);
			return offset;
		}
	}
}
