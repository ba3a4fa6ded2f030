/*
 * Decodes a ContentInfo SEQUENCE: a content-type OID followed by an explicit [0] wrapper whose
 * inside depends on that OID. The four accepted OIDs lie in the PKCS #7 content-type arc. Type
 * 1.7.1 (data) is kept as bytes, while 1.7.2, 1.7.3 and 1.7.6 are handed to SignedDataContent,
 * SignedData2 and EnvelopedHeader. Any other OID throws CodecException with code 446 before the
 * wrapper is closed.
 */
namespace CloudStorage2 {

    internal sealed class ContentInfo2 {
        public string ContentType = "";
        public byte[] Payload = null;
        public SignedDataContent Content = null;
        public SignedData2 SignedData = null;
        public EnvelopedHeader Enveloped = null;

        #region Public methods
        public void ReadContentInfo(AsnParser parser) {
            parser.BeginSequence();
            this.ContentType = parser.ReadOid();
            parser.BeginElement(160);
            if (this.ContentType.Equals("1.2.840.113549.1.7.1")) {
                    // Tag 36 is a constructed OCTET STRING (0x24), which BER uses for data split
                    // into segments. Each segment's content is appended in order, so segments of 3
                    // and 5 bytes give an 8-byte Payload.
                    if ((parser.PeekTag() == 36)) {
                            ByteBuffer3 buffer = new ByteBuffer3();
                            parser.BeginElement(36);
                            while (parser.HasMoreChildren()) {
                                    buffer.Append(parser.ReadAnyContent());

                            }

                            parser.EndElement();
                            Payload = buffer.ToArray();
                    }

                    else {
                            // A primitive string is read in one piece.
                            Payload = parser.ReadAnyContent();
                    }
            }

            else if (this.ContentType.Equals("1.2.840.113549.1.7.2")) {
                    Content = new SignedDataContent();
                    Content.ReadContent(parser);

            }

            else if (this.ContentType.Equals("1.2.840.113549.1.7.3")) {
                    this.SignedData = new SignedData2();
                    this.SignedData.ReadSignedData(parser);

            }

            else if (this.ContentType.Equals("1.2.840.113549.1.7.6")) {
                    Enveloped = new EnvelopedHeader();
                    Enveloped.ReadHeader(parser);

            }

            else throw new CodecException(446, "Unsupported ContentInfo.contentType " + this.ContentType);
            parser.EndElement();
            parser.EndSequence();
        }
        #endregion
    }
}
