/*
 * Decodes an implicitly tagged element, with the tag supplied by the caller, holding an OID
 * followed by one element kept whole as encoded bytes in Value.
 */
namespace CloudStorage2 {

    internal sealed class NamedValue {
        public string Name = "";
        public byte[] Value = CryptoProviderBase.emptyBytes;

        #region Public methods
        public void ReadNamed(AsnParser parser, int tag) {
            parser.BeginElement(tag);
            Name = parser.ReadOid();
            this.Value = parser.ReadElementBytes();
            parser.EndElement();
        }
        #endregion
    }
}
