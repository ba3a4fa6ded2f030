/*
 * Decodes a SEQUENCE of an integer version followed by one DigestInfo. ContentInfo2 uses it for
 * content type 1.2.840.113549.1.7.6.
 */
namespace CloudStorage2 {

    internal sealed class EnvelopedHeader {
        public int Version = 0;
        internal DigestInfo Content = new DigestInfo();

        #region Public methods
        public void ReadHeader(AsnParser parser) {
            parser.BeginSequence();
            Version = parser.ReadInt32();
            this.Content.ReadDigestInfo(parser);
            parser.EndSequence();
        }
        #endregion
    }
}
