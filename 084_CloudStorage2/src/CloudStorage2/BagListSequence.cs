
/*
 * A SEQUENCE of an INTEGER, an AttributeList and a BagBodySequence, encoded and decoded in that
 * order. The constructor chosen decides how bodyNode is built, and the writer overload hands its
 * writer to BagBodySequence. OptionalSafeBags derives from this type and reuses these three
 * fields.
 */
namespace CloudStorage2
{
	internal class BagListSequence : Asn1Element
	{
		/// <summary>
		/// It is not initialised inline because each constructor builds it differently.
		/// </summary>
		internal BagBodySequence bodyNode;
		internal VersionInteger2 headerNode = new VersionInteger2();
		internal AttributeList listNode = new AttributeList();

		public BagListSequence()
		{
			this.tagNumber = 48;
			this.bodyNode = new BagBodySequence();
		}

		public BagListSequence(IAsyncWriter writer)
		{
			this.tagNumber = 48;
			this.bodyNode = new BagBodySequence(writer);
		}

		public override void Encode(AsnCodec output)
		{
			AsnCodec sequence = new AsnCodec();
			this.headerNode.Encode(sequence);
			this.listNode.Encode(sequence);
			this.bodyNode.Encode(sequence);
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
			offset = this.ReadEndOfContents(buffer, offset);
			return offset;
		}
	}
}
