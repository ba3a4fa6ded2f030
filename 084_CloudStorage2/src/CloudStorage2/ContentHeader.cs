/*
 * Decodes a SEQUENCE holding a content-type OID and an optional explicit [0] content. Without the
 * [0] element, both Payload and Nested stay null.
 */
namespace CloudStorage2 {

    internal sealed class ContentHeader {
        public string ContentTypeOid = "";
        public byte[] Payload = null;
        public EncapsulatedContent Nested = null;

        #region Public methods
        public void ReadPayload(AsnParser parser) {
            parser.BeginSequence();
            ContentTypeOid = parser.ReadOid();
            if ((parser.HasMoreChildren())) {
                    parser.BeginElement(160);
                    // For this one OID, the content is an OCTET STRING (tag 4) whose inner bytes
                    // are both parsed into EncapsulatedContent and captured raw as Payload. Any
                    // other type only stores its content bytes.
                    if (ContentTypeOid.Equals("1.2.840.113549.1.9.16.1.4")) {
                            parser.BeginElement(4);
                            // BeginRawData has to come before ReadDetails so that EndRawData
                            // returns exactly the bytes that were parsed.
                            parser.BeginRawData();
                            Nested = new EncapsulatedContent();
                            Nested.ReadDetails(parser);
                            Payload = parser.EndRawData();
                            parser.EndElement();
                    }

                    else {
                            Payload = parser.ReadContent();
                    }
                    parser.EndElement();
            }

            parser.EndSequence();
        }
        #endregion
    }
}
