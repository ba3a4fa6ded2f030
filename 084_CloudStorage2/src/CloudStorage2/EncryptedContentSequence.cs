/*
 * A SEQUENCE of an object identifier and [0] explicit content (tag 160). Decoding reads the
 * identifier and decodes the content as a CertBagSequence only when the identifier is
 * 1.2.840.113549.1.9.22.1; for any other value the content is not consumed before
 * ReadEndOfContents. Encode always writes both parts.
 */
using System;

namespace CloudStorage2
{
	internal sealed class EncryptedContentSequence : Asn1Element
	{
		internal ContentTypeField contentTypeOid = new ContentTypeField();
		internal ExplicitContent contentBytes = new ExplicitContent(160);

		public EncryptedContentSequence()
		{
			this.tagNumber = 48;
		}

		public override void Encode(AsnCodec output)
		{
			AsnCodec sequence = new AsnCodec();
			this.contentTypeOid.Encode(sequence);
			this.contentBytes.Encode(sequence);
			sequence.SetOuterTag(this.tagNumber);
			output.WriteBlock(sequence.BuildEncoded());
		}

		protected internal override int DecodeContent(byte[] buffer, int offset)
		{
			offset = this.contentTypeOid.DecodeFrom(buffer, offset);
			if (!this.contentTypeOid.complete)
			{
				return offset;
			}
			if (this.contentTypeOid.oid.Equals("1.2.840.113549.1.9.22.1"))
			{
				offset = this.contentBytes.DecodeWith(buffer, offset, new CertBagSequence());
				if (!this.contentBytes.complete)
				{
					return offset;
				}
			}
			offset = this.ReadEndOfContents(buffer, offset);
			return offset;
		}
	}
}
