
/*
 * A SEQUENCE pairing an object identifier (VersionField) with an AttributeValueSet. DecodeContent
 * reads the two in order and returns early at the first incomplete one; Encode writes them in the
 * same order and takes its outer tag from SetSequenceTag rather than from tagNumber.
 */
namespace CloudStorage2
{
	internal class AttributeSequence : Asn1Element
	{
		internal VersionField versionPrimitive = new VersionField();
		internal AttributeValueSet attrValues = new AttributeValueSet();

		public AttributeSequence()
		{
			this.tagNumber = 48;
		}

		public override void Encode(AsnCodec output)
		{
			AsnCodec sequence = new AsnCodec();
			this.versionPrimitive.Encode(sequence);
			this.attrValues.Encode(sequence);
			sequence.SetSequenceTag();
			output.WriteBlock(sequence.BuildEncoded());
		}

		protected internal override int DecodeContent(byte[] buffer, int offset)
		{
			offset = this.versionPrimitive.DecodeFrom(buffer, offset);
			if (!this.versionPrimitive.complete)
			{
				return offset;
			}
			offset = this.attrValues.DecodeFrom(buffer, offset);
			if (!this.attrValues.complete)
			{
				return offset;
			}
			offset = this.ReadEndOfContents(buffer, offset);
			return offset;
		}
	}
}
