/*
 * Decodes a CHOICE by peeking the tag. A context [0] primitive (128) keeps its content bytes in
 * Raw, and anything else is parsed as a DigestBlock sequence into Body. The other field stays
 * null.
 */
namespace CloudStorage2 {

    internal sealed class ItemBlock {
        public DigestBlock Body = null;
        public byte[] Raw = null;

        #region Public methods
        public void ReadItem(AsnParser parser) {
            if ((parser.PeekTag() == 128)) {
                    Raw = parser.ReadContent();

            }

            else {
                    this.Body = new DigestBlock();
                    this.Body.ReadBlock(parser);

            }
        }
        #endregion
    }
}
