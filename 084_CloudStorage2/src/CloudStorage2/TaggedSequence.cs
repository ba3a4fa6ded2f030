/*
 * Decodes an implicitly tagged element, with the tag supplied by the caller, of an algorithm
 * identifier followed by a BIT STRING whose bytes go to Tail. DataChoice reads it under [1] (161).
 */
namespace CloudStorage2 {

    internal sealed class TaggedSequence {
        public AlgorithmIdentifier3 Items = new AlgorithmIdentifier3();
        public byte[] Tail = CryptoProviderBase.emptyBytes;

        #region Public methods
        public void ReadSequence(AsnParser parser, int tag) {
            parser.BeginElement(tag);
            Items.DecodeFrom(parser);
            this.Tail = parser.ReadBitString();
            parser.EndElement();
        }
        #endregion
    }
}
