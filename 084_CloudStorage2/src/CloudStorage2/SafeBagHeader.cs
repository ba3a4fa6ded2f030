
/*
 * A SEQUENCE whose INTEGER version decides the second part: version 0 uses a MacDataSequence,
 * version 2 a ContainerTag, and any other version has no second part. A NullableAlgorithmSequence
 * and a TimeField OCTET STRING follow, and Encode and DecodeContent use the same layout.
 */
namespace CloudStorage2
{
	internal sealed class SafeBagHeader : Asn1Element
	{
		internal VersionInteger2 versionNode = new VersionInteger2();
		internal MacDataSequence thirdPartyNode = new MacDataSequence();
		internal ContainerTag containerNode = new ContainerTag();
		internal NullableAlgorithmSequence attributeNode = new NullableAlgorithmSequence();
		internal TimeField extensionNode = new TimeField();

		public SafeBagHeader()
		{
			this.tagNumber = 48;
		}

		public override void Encode(AsnCodec output)
		{
			AsnCodec sequence = new AsnCodec();
			this.versionNode.Encode(sequence);
			// Encode picks the branch from versionNode.Value, so set the version before filling
			// the matching field; the other branch's field is ignored. For example, with Value 1
			// only the version, algorithm and octets are written.
			if (this.versionNode.Value == 0)
			{
				this.thirdPartyNode.Encode(sequence);
			}
			else if (this.versionNode.Value == 2)
			{
				this.containerNode.Encode(sequence);
			}
			this.attributeNode.Encode(sequence);
			this.extensionNode.Encode(sequence);
			sequence.SetOuterTag(this.tagNumber);
			output.WriteBlock(sequence.BuildEncoded());
		}

		protected internal override int DecodeContent(byte[] buffer, int offset)
		{
			offset = this.versionNode.DecodeFrom(buffer, offset);
			if (!this.versionNode.complete)
			{
				return offset;
			}
			if (this.versionNode.Value == 0)
			{
				offset = this.thirdPartyNode.DecodeFrom(buffer, offset);
				if (!this.thirdPartyNode.complete)
				{
					return offset;
				}
			}
			else if (this.versionNode.Value == 2)
			{
				offset = this.containerNode.DecodeFrom(buffer, offset);
				if (!this.containerNode.complete)
				{
					return offset;
				}
			}
			offset = this.attributeNode.DecodeFrom(buffer, offset);
			if (!this.attributeNode.complete)
			{
				return offset;
			}
			offset = this.extensionNode.DecodeFrom(buffer, offset);
			if (!this.extensionNode.complete)
			{
				return offset;
			}
			offset = this.ReadEndOfContents(buffer, offset);
			return offset;
		}
	}
}
