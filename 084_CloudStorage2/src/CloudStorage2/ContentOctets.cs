
/*
 * An Asn1OctetString2 that keeps its decoded content bytes, taken with StringUtil.SubArray, so
 * Encode can write them back under tagNumber.
 */
namespace CloudStorage2
{
	internal sealed class ContentOctets : Asn1OctetString2
	{
		internal byte[] rawValue = null;

		public override void Encode(AsnCodec output)
		{
			if (this.rawValue != null)
			{
				output.WriteTaggedBytes(this.rawValue, this.tagNumber);
				return;
			}
			base.Encode(output);
		}

		protected internal override int DecodeContent(byte[] buffer, int offset)
		{
			// Zero-length content leaves rawValue null, so Encode falls back to the base encoding.
			if (this.length > 0)
			{
				this.rawValue = StringUtil.SubArray(buffer, offset, this.length);
			}
			return base.DecodeContent(buffer, offset);
		}
	}
}
