
/*
 * Extends BagListSequence with three trailing parts: an optional SetOfAttributeValues tagged 161
 * ([1]), a required OCTET STRING, and an optional Asn1Tagged tagged 162 ([2]). Decoding reads the
 * inherited three parts, then decides once for each optional part whether it is present by
 * comparing the next byte with its tag, and decodes it only when present. Encode writes each
 * optional part only while its constructed flag marks it present.
 */
namespace CloudStorage2
{
	internal sealed class OptionalSafeBags : BagListSequence
	{
		internal SetOfAttributeValues optionalSafeNode = new SetOfAttributeValues();
		internal Asn1OctetString trailingNode = new Asn1OctetString();
		internal Asn1Tagged tailNode = new Asn1Tagged();
		private bool firstOptionalChecked = false;
		private bool secondOptionalChecked = false;

		public OptionalSafeBags()
		{
			// Both optional parts start absent, so a new instance encodes without them until
			// decoding or a caller marks them present.
			this.optionalSafeNode.SetConstructed(false);
			this.optionalSafeNode.tagNumber = 161;
			this.tailNode.SetConstructed(false);
			this.tailNode.tagNumber = 162;
		}

		public OptionalSafeBags(IAsyncWriter writer) : base(writer)
		{
			this.optionalSafeNode.SetConstructed(false);
			this.optionalSafeNode.tagNumber = 161;
			this.tailNode.SetConstructed(false);
			this.tailNode.tagNumber = 162;
		}

		public override void Encode(AsnCodec output)
		{
			AsnCodec sequence = new AsnCodec();
			this.headerNode.Encode(sequence);
			this.listNode.Encode(sequence);
			this.bodyNode.Encode(sequence);
			if (this.optionalSafeNode.IsConstructed())
			{
				// The tag is set again before writing, so the output carries [1] even if tagNumber
				// was changed after construction.
				this.optionalSafeNode.SetTagNumber(161);
				this.optionalSafeNode.Encode(sequence);
			}
			this.trailingNode.Encode(sequence);
			if (this.tailNode.IsConstructed())
			{
				this.tailNode.SetTagNumber(162);
				this.tailNode.Encode(sequence);
			}
			sequence.SetOuterTag(this.tagNumber);
			output.WriteBlock(sequence.BuildEncoded());
		}

		protected internal override int DecodeContent(byte[] buffer, int offset)
		{
			offset = this.headerNode.DecodeFrom(buffer, offset);
			if (!this.headerNode.complete)
			{
				return offset;
			}
			offset = this.listNode.DecodeFrom(buffer, offset);
			if (!this.listNode.complete)
			{
				return offset;
			}
			offset = this.bodyNode.DecodeFrom(buffer, offset);
			if (!this.bodyNode.complete)
			{
				return offset;
			}
			if (!this.firstOptionalChecked)
			{
				// With no byte to inspect, the decision on [1] is deferred and
				// firstOptionalChecked stays false.
				if (!(offset < buffer.Length))
				{
					return offset;
				}
				this.ReadHeader(buffer, offset);
			}
			if (this.optionalSafeNode.IsConstructed())
			{
				offset = this.optionalSafeNode.DecodeFrom(buffer, offset);
			}
			offset = this.trailingNode.DecodeFrom(buffer, offset);
			if (!this.trailingNode.complete)
			{
				return offset;
			}
			// [2] is looked for only while bytes remain after the OCTET STRING; otherwise tailNode
			// keeps its current state.
			if (offset < buffer.Length)
			{
				if (!this.secondOptionalChecked)
				{
					this.ReadSecondOptionalTag(buffer, offset);
				}
				if (this.tailNode.IsConstructed())
				{
					offset = this.tailNode.DecodeFrom(buffer, offset);
				}
			}
			offset = this.ReadEndOfContents(buffer, offset);
			return offset;
		}

		protected internal void ReadHeader(byte[] buffer, int offset)
		{
			// Any byte other than 161 marks [1] absent.
			if (this.ReadByte(buffer, offset) == 161)
			{
				this.optionalSafeNode.SetConstructed(true);
			}
			else
			{
				this.optionalSafeNode.SetConstructed(false);
			}
			this.firstOptionalChecked = true;
		}

		protected internal void ReadSecondOptionalTag(byte[] buffer, int offset)
		{
			if (this.ReadByte(buffer, offset) == 162)
			{
				this.tailNode.SetConstructed(true);
			}
			else
			{
				this.tailNode.SetConstructed(false);
			}
			this.secondOptionalChecked = true;
		}
	}
}
