
/*
 * A SEQUENCE of an OCTET STRING followed by an INTEGER. Encode writes both into one block under
 * tagNumber; DecodeContent reads them in the same order, returns the offset reached if either is
 * incomplete, and otherwise finishes with ReadEndOfContents.
 */
namespace CloudStorage2
{
	internal sealed class DigestInfoSequence : Asn1Element
	{
		internal Asn1OctetString signatureBytes = new Asn1OctetString();
		internal Asn1Integer intValue = new Asn1Integer();

		public DigestInfoSequence()
		{
			this.tagNumber = 48;
		}

		public override void Encode(AsnCodec output)
		{
			AsnCodec sequence = new AsnCodec();
			this.signatureBytes.Encode(sequence);
			this.intValue.Encode(sequence);
			sequence.SetOuterTag(this.tagNumber);
			output.WriteBlock(sequence.BuildEncoded());
		}

		protected internal override int DecodeContent(byte[] buffer, int offset)
		{
			offset = this.signatureBytes.DecodeFrom(buffer, offset);
			if (!this.signatureBytes.complete)
			{
				return offset;
			}
			offset = this.intValue.DecodeFrom(buffer, offset);
			if (!this.intValue.complete)
			{
				return offset;
			}
			offset = this.ReadEndOfContents(buffer, offset);
			return offset;
		}
	}
}
