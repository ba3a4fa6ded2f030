/*
 * A SEQUENCE of a bag type identifier, a [0] explicit bag value (tag 160) and an optional SET of
 * attributes. Decoding reads the identifier, decodes the value into a type picked by the
 * identifier, then checks once for the attribute SET by its tag byte 49. Encode always writes the
 * identifier and value, and writes the SET only while it is marked present.
 */
using System;

namespace CloudStorage2
{
	internal sealed class SafeBagSequence : Asn1Element
	{
		internal ContentTypeOid contentTypeField = new ContentTypeOid();
		internal ExplicitContent bagValueField = new ExplicitContent(160);
		internal Pkcs12AttrSet attributesField = new Pkcs12AttrSet();
		private bool attributesChecked = false;

		public SafeBagSequence()
		{
			this.tagNumber = 48;
		}

		public override void Encode(AsnCodec output)
		{
			AsnCodec sequence = new AsnCodec();
			this.contentTypeField.Encode(sequence);
			this.bagValueField.Encode(sequence);
			if (this.attributesField.IsConstructed())
			{
				this.attributesField.SetTagNumber(49);
				this.attributesField.Encode(sequence);
			}
			sequence.SetOuterTag(this.tagNumber);
			output.WriteBlock(sequence.BuildEncoded());
		}

		protected internal override int DecodeContent(byte[] buffer, int offset)
		{
			offset = this.contentTypeField.DecodeFrom(buffer, offset);
			if (!this.contentTypeField.complete)
			{
				return offset;
			}
			// The three identifiers are the PKCS#12 pkcs8ShroudedKeyBag (…10.1.2), certBag
			// (…10.1.3) and keyBag (…10.1.1) types. For any other identifier no bag value is read,
			// and the next byte goes straight to the attribute check.
			if (this.contentTypeField.oid.Equals("1.2.840.113549.1.12.10.1.2"))
			{
				offset = this.bagValueField.DecodeWith(buffer, offset, new ParamsOid());
				if (!this.bagValueField.complete)
				{
					return offset;
				}
			}
			else if (this.contentTypeField.oid.Equals("1.2.840.113549.1.12.10.1.3"))
			{
				offset = this.bagValueField.DecodeWith(buffer, offset, new EncryptedContentSequence());
				if (!this.bagValueField.complete)
				{
					return offset;
				}
			}
			else if (this.contentTypeField.oid.Equals("1.2.840.113549.1.12.10.1.1"))
			{
				offset = this.bagValueField.DecodeWith(buffer, offset, new SignatureAlgOid());
				if (!this.bagValueField.complete)
				{
					return offset;
				}
			}
			// The attribute check runs only while bytes remain; at the end of the buffer the SET's
			// state is left unchanged.
			if (offset < buffer.Length)
			{
				if (!this.attributesChecked)
				{
					this.DetectAttributes(buffer, offset);
				}
				if (this.attributesField.IsConstructed())
				{
					offset = this.attributesField.DecodeFrom(buffer, offset);
				}
			}
			offset = this.ReadEndOfContents(buffer, offset);
			return offset;
		}

		private void DetectAttributes(byte[] buffer, int offset)
		{
			if (this.ReadByte(buffer, offset) == 49)
			{
				this.attributesField.SetConstructed(true);
			}
			else
			{
				this.attributesField.SetConstructed(false);
			}
			this.attributesChecked = true;
		}
	}
}
