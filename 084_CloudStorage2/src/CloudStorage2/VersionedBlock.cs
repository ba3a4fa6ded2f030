/*
 * Decodes an implicitly tagged element, with the tag supplied by the caller. It holds integer
 * Version, an optional [0] (160) algorithm identifier in Sources, a required algorithm identifier
 * in Recipients, and an OCTET STRING in Serial. Sources stays null unless a [0] tag comes right
 * after the version. ContentChoice reads this element under [3] (163).
 */
namespace CloudStorage2 {

    internal sealed class VersionedBlock {
        public int Version = 0;
        public AlgorithmIdentifier3 Sources = null;
        public AlgorithmIdentifier3 Recipients = new AlgorithmIdentifier3();
        public byte[] Serial = CryptoProviderBase.emptyBytes;

        #region Public methods
        public void ReadVersioned(AsnParser parser, int tag) {
            parser.BeginElement(tag);
            Version = parser.ReadInt32();
            if ((parser.PeekTag() == 160)) {
                    Sources = new AlgorithmIdentifier3();
                    Sources.DecodeWithTag(parser, 160);

            }

            Recipients.DecodeFrom(parser);
            this.Serial = parser.ReadOctetString();
            parser.EndElement();
        }
        #endregion
    }
}
