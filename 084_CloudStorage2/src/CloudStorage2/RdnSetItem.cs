
/*
 * A SEQUENCE pairing an object identifier with a value held in a generic Asn1Element created with
 * SetCheckTag(false). Decoding reads the identifier and then the value, calls CaptureTag on the
 * value once it is complete, and finishes with ReadEndOfContents. Encode writes both under the tag
 * from SetSequenceTag.
 */
namespace CloudStorage2
{
	internal sealed class RdnSetItem : Asn1Element
	{
		internal VersionField versionNode = new VersionField();
		internal Asn1Element nameNode = new Asn1Element();

		public RdnSetItem()
		{
			this.tagNumber = 48;
			this.nameNode.SetCheckTag(false);
		}

		public override void Encode(AsnCodec output)
		{
			AsnCodec sequence = new AsnCodec();
			this.versionNode.Encode(sequence);
			this.nameNode.Encode(sequence);
			sequence.SetSequenceTag();
			output.WriteBlock(sequence.BuildEncoded());
		}

		protected internal override int DecodeContent(byte[] buffer, int offset)
		{
			offset = this.versionNode.DecodeFrom(buffer, offset);
			if (!this.versionNode.complete)
			{
				return offset;
			}
			offset = this.nameNode.DecodeFrom(buffer, offset);
			if (!this.nameNode.complete)
			{
				return offset;
			}
			this.nameNode.CaptureTag();
			offset = this.ReadEndOfContents(buffer, offset);
			return offset;
		}
	}
}
