
/*
 * A SEQUENCE of an INTEGER, an EncapsulatedContentInfo and an optional AuthSafeSequence. Decoding
 * reads the two required parts, then checks for the SEQUENCE tag 48 to decide whether the optional
 * part follows, and decodes it only if present. Encode writes it only while its constructed flag
 * marks it present.
 */
namespace CloudStorage2
{
	internal sealed class EncryptedInfoSequence : Asn1Element
	{
		internal VersionInteger2 dataInfo = new VersionInteger2();
		internal EncapsulatedContentInfo contentInfo = new EncapsulatedContentInfo();
		internal AuthSafeSequence authSafe = new AuthSafeSequence();
		private bool authSafeChecked = false;

		public EncryptedInfoSequence()
		{
			this.tagNumber = 48;
		}

		public override void Encode(AsnCodec output)
		{
			AsnCodec sequence = new AsnCodec();
			this.dataInfo.Encode(sequence);
			this.contentInfo.Encode(sequence);
			if (this.authSafe.IsConstructed())
			{
				this.authSafe.Encode(sequence);
			}
			sequence.SetOuterTag(this.tagNumber);
			output.WriteBlock(sequence.BuildEncoded());
		}

		protected internal override int DecodeContent(byte[] buffer, int offset)
		{
			offset = this.dataInfo.DecodeFrom(buffer, offset);
			if (!this.dataInfo.complete)
			{
				return offset;
			}
			offset = this.contentInfo.DecodeFrom(buffer, offset);
			if (!this.contentInfo.complete)
			{
				return offset;
			}
			if (!this.authSafeChecked)
			{
				// At the end of the buffer the optional part is marked absent, but authSafeChecked
				// stays false, so a later pass checks again.
				if (!(offset < buffer.Length))
				{
					this.authSafe.SetConstructed(false);
				}
				else
				{
					this.DetectAuthSafe(buffer, offset);
				}
			}
			if (this.authSafe.IsConstructed())
			{
				offset = this.authSafe.DecodeFrom(buffer, offset);
				if (!this.authSafe.complete)
				{
					return offset;
				}
			}
			offset = this.ReadEndOfContents(buffer, offset);
			return offset;
		}

		private void DetectAuthSafe(byte[] buffer, int offset)
		{
			// Any other byte leaves the constructed flag as it already was.
			if (this.ReadByte(buffer, offset) == 48)
			{
				this.authSafe.SetConstructed(true);
			}
			this.authSafeChecked = true;
		}
	}
}
