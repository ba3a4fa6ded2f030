/*
 * Decodes an implicitly tagged element, with the tag supplied by the caller, of an OID followed by
 * one element kept whole as encoded bytes in KeyData.
 */
namespace CloudStorage2 {

    internal sealed class RecipientKeyId {
        public string Identifier = "";
        public byte[] KeyData = CryptoProviderBase.emptyBytes;

        #region Public methods
        public void ReadKeyId(AsnParser parser, int tag) {
            parser.BeginElement(tag);
            Identifier = parser.ReadOid();
            this.KeyData = parser.ReadElementBytes();
            parser.EndElement();
        }
        #endregion
    }
}
