/*
 * Decodes a SEQUENCE of an OID, an algorithm identifier and optional octet content gathered into a
 * ByteBuffer3. Values stays null when the sequence ends after the algorithm identifier.
 */
namespace CloudStorage2 {

    internal sealed class DigestInfo {
        public string Name = "";
        public AlgorithmIdentifier3 Attributes = new AlgorithmIdentifier3();
        public ByteBuffer3 Values = null;
        public bool Flag = true;

        #region Public methods
        public void ReadDigestInfo(AsnParser parser) {
            parser.BeginSequence();
            Name = parser.ReadOid();
            this.Attributes.DecodeFrom(parser);
            if ((parser.HasMoreChildren())) {
                    this.Values = new ByteBuffer3();
                    // Bit 0x20 of the tag marks a constructed encoding. In that case the [0]
                    // wrapper (160) is opened and each inner OCTET STRING is appended in order; a
                    // primitive element is read as a single string.
                    if (((parser.PeekTag() & 0x20) == 0x20)) {
                            parser.BeginElement(160);
                            while (parser.HasMoreChildren()) {
                                    this.Values.Append(parser.ReadOctetString());

                            }

                            parser.EndElement();
                    }

                    else {
                            this.Values.Append(parser.ReadOctetString());
                    }
            }

            parser.EndSequence();
        }
        #endregion
    }
}
