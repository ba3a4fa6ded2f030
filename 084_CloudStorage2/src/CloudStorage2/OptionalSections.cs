/*
 * Decodes an element with a caller-supplied tag whose three children are each optional and are
 * matched only in this order. A SEQUENCE is read as a GeneralName list, a [0] (160) as
 * GeneralNames, and a [1] (161) as an ObjectDigestInfo. Each field stays null when its tag is
 * absent. The [0] and [1] decoders receive their tag and open it themselves.
 */
namespace CloudStorage2 {
    using System.Collections.Generic;


    using CloudStorage2;

    internal sealed class OptionalSections {
        public List<GeneralName> CertList = null;
        public GeneralNames Extension = null;
        public ObjectDigestInfo Policies = null;

        #region Public methods
        public void ReadSections(AsnParser parser, int tag) {
            parser.BeginElement(tag);
            if ((parser.HasMoreChildren() && (parser.PeekTag() == 48))) {
                    CertList = new List<GeneralName>();
                    GeneralName.DecodeList(parser, CertList);

            }

            if ((parser.HasMoreChildren() && (parser.PeekTag() == 160))) {
                    this.Extension = new GeneralNames();
                    this.Extension.DecodeWithTag(parser, 160);

            }

            if ((parser.HasMoreChildren() && (parser.PeekTag() == 161))) {
                    Policies = new ObjectDigestInfo();
                    Policies.DecodeWithTag(parser, 161);

            }

            parser.EndElement();
        }
        #endregion
    }
}
