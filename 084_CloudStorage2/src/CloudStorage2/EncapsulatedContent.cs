/*
 * Decodes a SEQUENCE whose first five fields are required and read in order: integer Version, an
 * OID, ContentEncryptionParams, a byte string and a time string. The remaining fields are optional
 * and matched by tag in a fixed order. A SEQUENCE fills Attributes, BOOLEAN (1) fills IsEnabled,
 * and INTEGER (2) is kept as raw content in Extra. An explicit [0] holds one GeneralName, and [1]
 * holds a list of X509Extension2. Absent optional fields stay null or false. ContentHeader calls
 * this between BeginRawData and EndRawData, so the whole read also makes up its raw Payload.
 */
namespace CloudStorage2 {
    using System.Collections.Generic;


    internal sealed class EncapsulatedContent {
        public int Version = 1;
        public string ContentType = "";
        public ContentEncryptionParams Params = new ContentEncryptionParams();
        public byte[] Data = CryptoProviderBase.emptyBytes;
        public string Name = "";
        public AlgorithmParams Attributes = null;
        public bool IsEnabled = false;
        public byte[] Extra = null;
        public GeneralName Details = null;
        public List<X509Extension2> Certs = null;

        #region Public methods
        public void ReadDetails(AsnParser parser) {
            parser.BeginSequence();
            Version = parser.ReadInt32();
            ContentType = parser.ReadOid();
            Params.ReadParams(parser);
            Data = parser.ReadContent();
            Name = parser.ReadGeneralizedTimeString();
            if ((parser.HasMoreChildren() && (parser.PeekTag() == 48))) {
                    Attributes = new AlgorithmParams();
                    Attributes.Read(parser);

            }

            if ((parser.HasMoreChildren() && (parser.PeekTag() == 1))) {
                    IsEnabled = parser.ReadBoolean();

            }

            if ((parser.HasMoreChildren() && (parser.PeekTag() == 2))) {
                    Extra = parser.ReadContent();

            }

            if ((parser.HasMoreChildren() && (parser.PeekTag() == 160))) {
                    parser.BeginElement(160);
                    Details = new GeneralName();
                    Details.DecodeFrom(parser);
                    parser.EndElement();
            }

            if ((parser.HasMoreChildren() && (parser.PeekTag() == 161))) {
                    Certs = new List<X509Extension2>();
                    X509Extension2.DecodeListWithTag(parser, 161, Certs);

            }

            parser.EndSequence();
        }
        #endregion
    }
}
