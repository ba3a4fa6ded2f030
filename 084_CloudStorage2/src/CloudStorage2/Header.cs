/*
 * Decodes a SEQUENCE of an algorithm identifier followed by one more element of any type, whose
 * content goes to Value. Value starts as an empty array.
 */
namespace CloudStorage2 {

    internal sealed class Header {
        public AlgorithmIdentifier3 Parts = new AlgorithmIdentifier3();
        public byte[] Value = new byte[0];

        #region Public methods
        public void ReadHeader(AsnParser parser) {
            parser.BeginSequence();
            Parts.DecodeFrom(parser);
            this.Value = parser.ReadAnyContent();
            parser.EndSequence();
        }
        #endregion
    }
}
