namespace CloudStorage2
{
    internal sealed partial class MailHeaderCodec
    {
        /// <summary>Bytes the codec still holds undecoded; it decodes whole buffers, so none are left over.</summary>
        internal byte[] GetRemainder()
        {
            return new byte[0];
        }
    }
}
