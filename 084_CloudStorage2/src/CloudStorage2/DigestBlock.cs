/*
 * Decodes a SEQUENCE of a distinguished name followed by a byte string, both required. Body holds
 * the empty array until it is read.
 */
namespace CloudStorage2 {

    internal sealed class DigestBlock {
        public DistinguishedName Digest = new DistinguishedName();
        public byte[] Body = CryptoProviderBase.emptyBytes;

        #region Public methods
        public void ReadBlock(AsnParser parser) {
            parser.BeginSequence();
            Digest.DecodeFrom(parser);
            Body = parser.ReadContent();
            parser.EndSequence();
        }
        #endregion
    }
}
