/*
 * Decodes a three-way CHOICE by peeking the tag. A context [0] primitive (128) is read as raw
 * bytes into Data. A constructed [1] (161) goes to TaggedSequence, which opens the tag itself. Any
 * other tag is parsed as a DigestBlock sequence.
 */
namespace CloudStorage2 {

    internal sealed class DataChoice {
        public DigestBlock Body = null;
        public byte[] Data = null;
        public TaggedSequence Sequence = null;

        #region Public methods
        public void ReadDataChoice(AsnParser parser) {
            int tag = parser.PeekTag();
            if (tag == 128) {
                    this.Data = parser.ReadContent();

            }

            else if (tag == 161) {
                    Sequence = new TaggedSequence();
                    Sequence.ReadSequence(parser, tag);

            }

            else {
                    Body = new DigestBlock();
                    Body.ReadBlock(parser);

            }
        }
        #endregion
    }
}
