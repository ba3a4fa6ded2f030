/*
 * Reads and writes an ASN.1 algorithm identifier: a SEQUENCE (tag 48) holding an object identifier
 * and an optional parameters element. Encode writes the parameters only while parametersNode's
 * constructed flag is set, which this type uses as a presence flag. Decoding reads the identifier,
 * decides once whether parameter bytes follow, and if so replaces parametersNode with a type
 * chosen by the identifier's value before decoding it.
 */
using System;

namespace CloudStorage2
{
	internal class AlgorithmIdentifierSequence : Asn1Element
	{
		internal Asn1ObjectIdentifier algorithmIdentifier = new Asn1ObjectIdentifier();
		public Asn1Element parametersNode = new Asn1Element();
		/// <summary>
		/// Set by ValidateNullParameters so presence is decided only once, even if DecodeContent
		/// runs again for the same element.
		/// </summary>
		private bool parametersChecked = false;

		public AlgorithmIdentifierSequence()
		{
			this.tagNumber = 48;
			this.parametersNode.SetCheckTag(false);
			this.parametersNode.SetConstructed(true);
		}

		public override void Encode(AsnCodec output)
		{
			AsnCodec sequence = new AsnCodec();
			this.algorithmIdentifier.Encode(sequence);
			if (this.parametersNode.IsConstructed())
			{
				this.parametersNode.Encode(sequence);
			}
			sequence.SetOuterTag(this.tagNumber);
			output.WriteBlock(sequence.BuildEncoded());
		}

		protected internal override int DecodeContent(byte[] buffer, int offset)
		{
			offset = this.algorithmIdentifier.DecodeFrom(buffer, offset);
			// Stops early when the identifier is incomplete or, in indefinite form, when fewer
			// than two bytes follow, because the presence check reads both offset and offset + 1.
			if (!this.algorithmIdentifier.complete || this.indefinite && !(offset + 1 < buffer.Length))
			{
				return offset;
			}
			if (!this.parametersChecked)
			{
				this.ValidateNullParameters(this.algorithmIdentifier.headerLength + this.algorithmIdentifier.length, buffer, offset);
			}
			if (this.parametersNode.IsConstructed())
			{
				if (this.algorithmIdentifier.oid.Equals("1.2.840.113549.1.1.10"))
				{
					this.parametersNode = new OriginatorInfo();
				}
				else if (this.algorithmIdentifier.oid.Equals("1.2.840.10045.2.1"))
				{
					// Byte 6 is the OBJECT IDENTIFIER tag, so the parameters are decoded as an
					// identifier; anything else becomes a generic element with tag 48.
					if (this.ReadByte(buffer, offset) == 6)
					{
						this.parametersNode = new Asn1ObjectIdentifier();
					}
					else
					{
						this.parametersNode = new Asn1Element();
						this.parametersNode.SetTagNumber(48);
					}
				}
				else if (this.algorithmIdentifier.oid.Equals("1.2.840.113549.1.1.7"))
				{
					this.parametersNode = new SignerInfoSequence2();
				}
				else if (this.algorithmIdentifier.oid.Equals("1.2.840.113549.1.1.9"))
				{
					this.parametersNode = new Asn1OctetString();
				}
				else if (this.algorithmIdentifier.oid.Equals("1.2.840.113549.3.2"))
				{
					this.parametersNode = new DigestAlgorithmSequence();
				}
				else if (this.algorithmIdentifier.oid.Equals("2.16.840.1.101.3.4.1.6") || this.algorithmIdentifier.oid.Equals("2.16.840.1.101.3.4.1.26") || this.algorithmIdentifier.oid.Equals("2.16.840.1.101.3.4.1.46"))
				{
					this.parametersNode = new AlgorithmSequence();
				}
				offset = this.parametersNode.DecodeFrom(buffer, offset);
				if (!this.parametersNode.complete)
				{
					return offset;
				}
				this.parametersNode.CaptureTag();
			}
			offset = this.ReadEndOfContents(buffer, offset);
			return offset;
		}

		protected internal void ValidateNullParameters(int consumed, byte[] buffer, int offset)
		{
			if (this.indefinite)
			{
				// In indefinite form, two zero bytes (end-of-contents) right after the identifier
				// mean there are no parameters.
				if (this.ReadByte(buffer, offset) == 0 && this.ReadByte(buffer, offset + 1) == 0)
				{
					this.parametersNode.SetConstructed(false);
				}
			}
			else if (!(consumed < this.length))
			{
				// In definite form, the parameters are absent when the identifier's header plus
				// content fills this element's length; for example, length 11 with a 2-byte header
				// and 9-byte OID gives 11, which is not < 11.
				this.parametersNode.SetConstructed(false);
			}
			this.parametersChecked = true;
		}
	}
}
