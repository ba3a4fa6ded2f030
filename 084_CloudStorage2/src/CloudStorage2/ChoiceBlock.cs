/*
 * Decodes a CHOICE by peeking the next tag without consuming it. A constructed [0] (160) goes to
 * ParamHolder, which opens that tag itself, and any other tag is read as a DigestBlock sequence.
 * After one call, only one of the two fields is set.
 */
namespace CloudStorage2 {

    internal sealed class ChoiceBlock {
        public DigestBlock Body = null;
        public ParamHolder Option = null;

        #region Public methods
        public void ReadChoice(AsnParser parser) {
            int tag = parser.PeekTag();
            if (tag == 160) {
                    Option = new ParamHolder();
                    Option.ReadParamHolder(parser, tag);

            }

            else {
                    Body = new DigestBlock();
                    Body.ReadBlock(parser);

            }
        }
        #endregion
    }
}
