
/*
 * A SEQUENCE of an object identifier, an algorithm identifier (ParamNullSequence) and a
 * DataContentInfo, read and written in that order. Decoding returns the offset reached at the
 * first incomplete part and calls ReadEndOfContents only after all three are done.
 */
namespace CloudStorage2
{
	internal sealed class BagBodySequence : Asn1Element
	{
		internal DataContentInfo tagWrapper;
		internal FirstPrimitive firstNode = new FirstPrimitive();
		internal ParamNullSequence secondNode = new ParamNullSequence();

		public BagBodySequence()
		{
			this.tagNumber = 48;
			this.tagWrapper = new DataContentInfo();
			// 128 is the context-specific [0] tag in primitive form.
			this.tagWrapper.SetTagNumber(128);
		}

		public BagBodySequence(IAsyncWriter writer)
		{
			this.tagNumber = 48;
			this.tagWrapper = new DataContentInfo(writer);
			// The writer constructor tags the content 160, the constructed form of [0], and passes
			// the writer to DataContentInfo.
			this.tagWrapper.SetTagNumber(160);
		}

		public override void Encode(AsnCodec output)
		{
			AsnCodec sequence = new AsnCodec();
			this.firstNode.Encode(sequence);
			this.secondNode.Encode(sequence);
			this.tagWrapper.Encode(sequence);
			sequence.SetOuterTag(this.tagNumber);
			output.WriteBlock(sequence.BuildEncoded());
		}

		protected internal override int DecodeContent(byte[] buffer, int offset)
		{
			offset = this.firstNode.DecodeFrom(buffer, offset);
			if (!this.firstNode.complete)
			{
				return offset;
			}
			offset = this.secondNode.DecodeFrom(buffer, offset);
			if (!this.secondNode.complete)
			{
				return offset;
			}
			offset = this.tagWrapper.DecodeFrom(buffer, offset);
			if (!this.tagWrapper.complete)
			{
				return offset;
			}
			offset = this.ReadEndOfContents(buffer, offset);
			return offset;
		}
	}
}
