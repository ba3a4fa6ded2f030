/*
 * Decodes a SEQUENCE of an algorithm identifier followed by a byte string stored as Iv. Both
 * fields are required and are read in that order.
 */
namespace CloudStorage2 {

    internal sealed class ContentEncryptionParams {
        public AlgorithmIdentifier3 Algorithms = new AlgorithmIdentifier3();
        public byte[] Iv = CryptoProviderBase.emptyBytes;

        #region Public methods
        public void ReadParams(AsnParser parser) {
            parser.BeginSequence();
            Algorithms.DecodeFrom(parser);
            Iv = parser.ReadContent();
            parser.EndSequence();
        }
        #endregion
    }
}
