
/*
 * A SEQUENCE of an INTEGER then an OCTET STRING; AlgorithmIdentifierSequence decodes its
 * parameters into this type when the identifier is 1.2.840.113549.3.2. Both directions handle the
 * parts in that order, and decoding returns early at the first part that is not complete.
 */
namespace CloudStorage2
{
	internal sealed class DigestAlgorithmSequence : Asn1Element
	{
		internal Asn1Integer versionInt = new Asn1Integer();
		internal Asn1OctetString digestAlgorithm = new Asn1OctetString();

		public DigestAlgorithmSequence()
		{
			this.tagNumber = 48;
		}

		public override void Encode(AsnCodec output)
		{
			AsnCodec sequence = new AsnCodec();
			this.versionInt.Encode(sequence);
			this.digestAlgorithm.Encode(sequence);
			sequence.SetOuterTag(this.tagNumber);
			output.WriteBlock(sequence.BuildEncoded());
		}

		protected internal override int DecodeContent(byte[] buffer, int offset)
		{
			offset = this.versionInt.DecodeFrom(buffer, offset);
			if (!this.versionInt.complete)
			{
				return offset;
			}
			offset = this.digestAlgorithm.DecodeFrom(buffer, offset);
			if (!this.digestAlgorithm.complete)
			{
				return offset;
			}
			offset = this.ReadEndOfContents(buffer, offset);
			return offset;
		}
	}
}
