/*
 * Decodes an implicitly tagged element, with the tag supplied by the caller, of an OID followed by
 * one element kept whole as encoded bytes in Payload.
 */
namespace CloudStorage2 {

    internal sealed class TaggedValue {
        public string Label = "";
        public byte[] Payload = CryptoProviderBase.emptyBytes;

        #region Public methods
        public void ReadTagged(AsnParser parser, int tag) {
            parser.BeginElement(tag);
            Label = parser.ReadOid();
            this.Payload = parser.ReadElementBytes();
            parser.EndElement();
        }
        #endregion
    }
}
