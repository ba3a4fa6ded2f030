
/*
 * A SEQUENCE of an AlgorithmWithParameters, an OCTET STRING and an optional INTEGER. Decoding
 * reads the two required parts in order, then decides once whether the INTEGER is there by peeking
 * at the next byte. Encode writes the INTEGER only when that decision, or a caller, has marked it
 * present.
 */
namespace CloudStorage2
{
	internal sealed class AuthSafeSequence : Asn1Element
	{
		internal AlgorithmWithParameters versionField = new AlgorithmWithParameters();
		internal Asn1OctetString contentField = new Asn1OctetString();
		internal Asn1Integer optionalField = new Asn1Integer();
		/// <summary>
		/// Set by DetectOptional; while it is false, each decode pass re-examines the byte after
		/// the OCTET STRING.
		/// </summary>
		private bool optionalChecked = false;

		public AuthSafeSequence()
		{
			this.tagNumber = 48;
		}

		public override void Encode(AsnCodec output)
		{
			AsnCodec sequence = new AsnCodec();
			this.versionField.Encode(sequence);
			this.contentField.Encode(sequence);
			if (this.optionalField.IsConstructed())
			{
				this.optionalField.Encode(sequence);
			}
			sequence.SetOuterTag(this.tagNumber);
			output.WriteBlock(sequence.BuildEncoded());
		}

		protected internal override int DecodeContent(byte[] buffer, int offset)
		{
			offset = this.versionField.DecodeFrom(buffer, offset);
			if (!this.versionField.complete)
			{
				return offset;
			}
			offset = this.contentField.DecodeFrom(buffer, offset);
			if (!this.contentField.complete)
			{
				return offset;
			}
			if (!this.optionalChecked)
			{
				// With no byte left to inspect, the choice is deferred instead of made, so a later
				// pass with more data can still decide it.
				if (!(offset < buffer.Length))
				{
					return offset;
				}
				this.DetectOptional(buffer, offset);
			}
			if (this.optionalField.IsConstructed())
			{
				offset = this.optionalField.DecodeFrom(buffer, offset);
				if (!this.optionalField.complete)
				{
					return offset;
				}
			}
			offset = this.ReadEndOfContents(buffer, offset);
			return offset;
		}

		private void DetectOptional(byte[] buffer, int offset)
		{
			// The INTEGER counts as present only when the next byte is 2, the INTEGER tag; any
			// other byte, including an end-of-contents zero, marks it absent.
			this.optionalField.SetConstructed(this.ReadByte(buffer, offset) == 2);
			this.optionalChecked = true;
		}
	}
}
