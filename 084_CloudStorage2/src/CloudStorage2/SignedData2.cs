/*
 * Decodes a SEQUENCE of an integer version, an optional [0] block (160) read by SetHolder, a SET
 * of ContentChoice entries, a required DigestInfo, and an optional trailing attribute group tagged
 * [1] (161). ContentInfo2 uses it for content type 1.2.840.113549.1.7.3. Holder and Attributes
 * stay null when their tags are absent, and Contents gets one entry per child of the SET.
 */
namespace CloudStorage2 {
    using System.Collections.Generic;


    internal sealed class SignedData2 {
        public int Version = 0;
        public SetHolder Holder = null;
        public List<ContentChoice> Contents = new List<ContentChoice>();
        public DigestInfo DigestInfo = new DigestInfo();
        public AttributeGroup Attributes = null;

        #region Public methods
        public void ReadSignedData(AsnParser parser) {
            parser.BeginSequence();
            this.Version = parser.ReadInt32();
            int tag = parser.PeekTag();
            if ((tag == 160)) {
                    this.Holder = new SetHolder();
                    this.Holder.ReadSetHolder(parser, tag);

            }

            parser.BeginSet();
            while (parser.HasMoreChildren()) {
                    ContentChoice choice = new ContentChoice();
                    choice.ReadContentChoice(parser);
                    this.Contents.Add(choice);

            }

            parser.EndSet();
            DigestInfo.ReadDigestInfo(parser);
            if ((parser.HasMoreChildren())) {
                    tag = parser.PeekTag();
                    if ((tag == 161)) {
                            Attributes = new AttributeGroup();
                            // Setting Tag to 161 makes ReadAll open the [1] element instead of the
                            // default universal SET.
                            Attributes.Tag = tag;
                            Attributes.ReadAll(parser);

                    }

            }

            parser.EndSequence();
        }
        #endregion
    }
}
