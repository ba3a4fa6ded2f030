
/*
 * A SEQUENCE (tag 48) of an OCTET STRING followed by an INTEGER; AlgorithmIdentifierSequence
 * decodes its parameters into this type for three 2.16.840.1.101.3.4.1 identifiers. Encode writes
 * both parts in that order, and DecodeContent reads them in the same order, returning early at the
 * first part that is not complete.
 */
namespace CloudStorage2
{
	internal sealed class AlgorithmSequence : Asn1Element
	{
		internal Asn1OctetString algorithmOctets = new Asn1OctetString();
		internal Asn1Integer parameterInt = new Asn1Integer();

		public AlgorithmSequence()
		{
			this.tagNumber = 48;
		}

		public override void Encode(AsnCodec output)
		{
			AsnCodec sequence = new AsnCodec();
			this.algorithmOctets.Encode(sequence);
			this.parameterInt.Encode(sequence);
			sequence.SetOuterTag(this.tagNumber);
			output.WriteBlock(sequence.BuildEncoded());
		}

		protected internal override int DecodeContent(byte[] buffer, int offset)
		{
			offset = this.algorithmOctets.DecodeFrom(buffer, offset);
			if (!this.algorithmOctets.complete)
			{
				return offset;
			}
			offset = this.parameterInt.DecodeFrom(buffer, offset);
			if (!this.parameterInt.complete)
			{
				return offset;
			}
			offset = this.ReadEndOfContents(buffer, offset);
			return offset;
		}
	}
}
