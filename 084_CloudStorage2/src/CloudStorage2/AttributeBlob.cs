
/*
 * Wraps an RdnSequence and keeps the exact bytes it was decoded from, so Encode writes those bytes
 * back instead of re-encoding the sequence.
 */
namespace CloudStorage2
{
	internal sealed class AttributeBlob : Asn1Element
	{
		/// <summary>
		/// While this is non-null, Encode ignores innerSequence, so set it back to null for edits
		/// to innerSequence to reach the output.
		/// </summary>
		internal byte[] cachedBytes = null;
		internal RdnSequence innerSequence = new RdnSequence();

		public override void Encode(AsnCodec output)
		{
			if (this.cachedBytes != null)
			{
				output.WriteRaw(this.cachedBytes);
				return;
			}
			this.innerSequence.Encode(output);
		}

		public override int DecodeFrom(byte[] buffer, int offset)
		{
			if (this.complete)
			{
				return offset;
			}
			int start = offset;
			offset = this.innerSequence.DecodeFrom(buffer, offset);
			if (this.cachedBytes == null)
			{
				this.cachedBytes = StringUtil.SubArray(buffer, start, offset - start);
			}
			else
			{
				// A later call appends the newly consumed slice, so the cache covers everything
				// decoded across calls.
				byte[] combined = new byte[this.cachedBytes.Length + (offset - start)];
				NetHelpers.CopyBytes(this.cachedBytes, 0, combined, 0, this.cachedBytes.Length);
				NetHelpers.CopyBytes(buffer, start, combined, this.cachedBytes.Length, offset - start);
				this.cachedBytes = combined;
			}
			this.complete = this.innerSequence.complete;
			return offset;
		}
	}
}
