/*
 * Decodes a SEQUENCE of an OID, optionally followed by one element kept whole as encoded bytes in
 * Data. Data stays null when the OID is the only child.
 */
namespace CloudStorage2 {

    internal sealed class OptionalIdentifier {
        public string Oid = "";
        public byte[] Data = null;

        #region Public methods
        public void ReadIdentifier(AsnParser parser) {
            parser.BeginSequence();
            Oid = parser.ReadOid();
            if ((parser.HasMoreChildren())) {
                    this.Data = parser.ReadElementBytes();

            }

            parser.EndSequence();
        }
        #endregion
    }
}
