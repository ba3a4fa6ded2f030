/*
 * Decodes one CHOICE element by its peeked tag. A SEQUENCE (48) becomes a CertificateEntry.
 * Context tags [1] to [4] (161 to 164) go to ExtendedInfo, RecipientInfoBlock, VersionedBlock and
 * NamedValue, and each of these opens the tagged element itself. At most one field is set per
 * call.
 */
namespace CloudStorage2 {

    internal sealed class ContentChoice {
        public CertificateEntry Certificate = null;
        public ExtendedInfo Extended = null;
        public RecipientInfoBlock Encapsulated = null;
        public VersionedBlock Versioned = null;
        public NamedValue Named = null;

        #region Public methods
        public void ReadContentChoice(AsnParser parser) {
            // When no children are left, the method returns without reading anything.
            if (!parser.HasMoreChildren()) return;
            int tag = parser.PeekTag();
            if (tag == 48) {
                    this.Certificate = new CertificateEntry();
                    this.Certificate.ReadCertificate(parser);

            }

            else if (tag == 161) {
                    Extended = new ExtendedInfo();
                    Extended.ReadExtended(parser, 161);

            }

            else if (tag == 162) {
                    this.Encapsulated = new RecipientInfoBlock();
                    this.Encapsulated.ReadRecipientInfo(parser, 162);

            }

            else if (tag == 163) {
                    Versioned = new VersionedBlock();
                    Versioned.ReadVersioned(parser, 163);

            }

            else if (tag == 164) {
                    Named = new NamedValue();
                    Named.ReadNamed(parser, 164);

            }
        }
        #endregion
    }
}
