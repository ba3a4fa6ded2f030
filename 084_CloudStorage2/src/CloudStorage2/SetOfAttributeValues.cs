/*
 * A SET (tag 49) of AttributeSequence children that also keeps its own header bytes in rawBytes
 * and its full content in content. OptionalSafeBags uses it for its optional [1] part.
 */
using System;

namespace CloudStorage2
{
	internal sealed class SetOfAttributeValues : Asn1ConstructedBase
	{
		internal byte[] rawBytes = null;

		public SetOfAttributeValues()
		{
			this.tagNumber = 49;
		}

		public override int DecodeFrom(byte[] buffer, int offset)
		{
			int result = base.DecodeFrom(buffer, offset);
			// Once the length is known, the header starting at offset is copied a single time,
			// assuming a one-byte tag.
			if (this.lengthKnown && this.rawBytes == null)
			{
				int lengthByte = (int)buffer[offset + 1] & 255;
				// In long form, & -129 clears the high bit and leaves the count of length bytes,
				// so 31 82 01 00 gives 2 and a 4-byte header. Short form is always the tag plus
				// one length byte.
				if ((lengthByte & 128) > 0)
				{
					lengthByte &= -129;
					this.rawBytes = new byte[2 + lengthByte];
					for (int k = 0; k < this.rawBytes.Length; k++)
					{
						this.rawBytes[k] = buffer[offset + k];
					}
				}
				else
				{
					this.rawBytes = new byte[]
					{
						buffer[offset],
						buffer[offset + 1]
					};
				}
			}
			return result;
		}

		public override void Encode(AsnCodec output)
		{
			AsnCodec sequence = new AsnCodec();
			for (int i = 0; i < this.Children.Count; i++)
			{
				if (!(this.Children[i] is AttributeSequence))
				{
					throw new CodecException(222, "Type validation error in SetOfAttributeValues.");
				}
				((AttributeSequence)this.Children[i]).Encode(sequence);
			}
			sequence.SetOuterTag(this.tagNumber);
			output.WriteBlock(sequence.BuildEncoded());
		}

		protected internal override int DecodeContent(byte[] buffer, int offset)
		{
			this.content = StringUtil.SubArray(buffer, offset, this.length);
			return base.DecodeContent(buffer, offset);
		}

		protected internal override Asn1Element CreateChild()
		{
			return new AttributeSequence();
		}
	}
}
