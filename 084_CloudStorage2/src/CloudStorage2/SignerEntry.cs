/*
 * Decodes a signer record SEQUENCE. It holds an integer version, a SignerInfoBlock identifier, an
 * algorithm identifier, optional [0] (160) attributes, a second algorithm identifier, the
 * signature bytes, and optional [1] (161) attributes. Attributes and UnsignedAttributes stay null
 * when absent.
 */
namespace CloudStorage2 {
    using CloudStorage2;


    internal sealed class SignerEntry {
        public int Version = 0;
        public SignerInfoBlock Info = new SignerInfoBlock();
        public AlgorithmIdentifier3 Digests = new AlgorithmIdentifier3();
        public AttributeGroup Attributes = null;
        public AlgorithmIdentifier3 Unsigned = new AlgorithmIdentifier3();
        public byte[] Signature = CryptoProviderBase.emptyBytes;
        public AttributeGroup UnsignedAttributes = null;

        #region Public methods
        public void ReadEntry(AsnParser parser) {
            parser.BeginSequence();
            Version = parser.ReadInt32();
            Info.ReadInfo(parser);
            Digests.DecodeFrom(parser);
            int tag = parser.PeekTag();
            if (tag == 160) {
                // Passing the peeked tag to the constructor makes ReadAll open that context tag
                // instead of a universal SET.
                Attributes = new AttributeGroup(tag);
                Attributes.ReadAll(parser);

            }

            Unsigned.DecodeFrom(parser);
            Signature = parser.ReadContent();
            // The trailing [1] group is looked for only while children remain, since it is the
            // last field.
            if (parser.HasMoreChildren()) {
                tag = parser.PeekTag();
                if (tag == 161) {
                    UnsignedAttributes = new AttributeGroup(tag);
                    UnsignedAttributes.ReadAll(parser);

                }

            }

            parser.EndSequence();
        }
        #endregion
    }
}
