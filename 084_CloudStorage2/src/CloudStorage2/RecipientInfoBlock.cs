/*
 * Decodes an implicitly tagged element, with the tag supplied by the caller, made of four required
 * fields in order. They are integer Kind, an AlgorithmIdentity sequence, an algorithm identifier,
 * and an OCTET STRING kept in Tail. ContentChoice reads it under [2] (162).
 */
namespace CloudStorage2 {

    internal sealed class RecipientInfoBlock {
        public int Kind = 4;
        public AlgorithmIdentity Sub = new AlgorithmIdentity();
        public AlgorithmIdentifier3 Items = new AlgorithmIdentifier3();
        public byte[] Tail = CryptoProviderBase.emptyBytes;

        #region Public methods
        public void ReadRecipientInfo(AsnParser parser, int tag) {
            parser.BeginElement(tag);
            this.Kind = parser.ReadInt32();
            Sub.ReadAlgorithm(parser);
            Items.DecodeFrom(parser);
            Tail = parser.ReadOctetString();
            parser.EndElement();
        }
        #endregion
    }
}
