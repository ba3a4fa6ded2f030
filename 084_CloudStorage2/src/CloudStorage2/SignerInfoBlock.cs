/*
 * Decodes a CHOICE by peeking the tag. A context [0] primitive (128) keeps its content bytes in
 * Bytes, and anything else is read as a DigestBlock into Nested. The unused field stays null.
 */
namespace CloudStorage2 {

    internal sealed class SignerInfoBlock {
        public DigestBlock Nested = null;
        public byte[] Bytes = null;

        #region Public methods
        public void ReadInfo(AsnParser parser) {
            int tag = parser.PeekTag();
            if (tag == 128) {
                    this.Bytes = parser.ReadContent();

            }
            else {
                    Nested = new DigestBlock();
                    Nested.ReadBlock(parser);

            }
        }
        #endregion
    }
}
