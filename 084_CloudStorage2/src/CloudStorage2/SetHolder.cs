/*
 * Decodes an element with a caller-supplied tag holding up to two optional lists, matched only in
 * this order: certificates inside an explicit [0] (160), then RecipientEntry items inside an
 * explicit [1] (161). A list stays null when its wrapper is absent, and becomes an empty list when
 * the wrapper is present but holds nothing. SignedData2 calls this when a [0] tag follows its
 * version, so the outer element and the certificate wrapper both carry tag 160.
 */
namespace CloudStorage2 {
    using System.Collections.Generic;


    internal sealed class SetHolder {
        public List<CertificateChoice> Certificates = null;
        public List<RecipientEntry> Crls = null;

        #region Public methods
        public void ReadSetHolder(AsnParser parser, int tag) {
            parser.BeginElement(tag);
            if ((parser.HasMoreChildren())) {
                    if ((parser.PeekTag() == 160)) {
                            parser.BeginElement(160);
                            Certificates = new List<CertificateChoice>();
                            while (parser.HasMoreChildren()) {
                                    CertificateChoice certificate = new CertificateChoice();
                                    certificate.DecodeFrom(parser);
                                    Certificates.Add(certificate);

                            }

                            parser.EndElement();
                    }

                    // The [1] check runs whether or not [0] was present, so a [1] list on its own
                    // is still read.
                    if ((parser.HasMoreChildren())) {
                            if ((parser.PeekTag() == 161)) {
                                    parser.BeginElement(161);
                                    Crls = new List<RecipientEntry>();
                                    while (parser.HasMoreChildren()) {
                                            RecipientEntry crl = new RecipientEntry();
                                            crl.ReadRecipient(parser);
                                            Crls.Add(crl);

                                    }

                                    parser.EndElement();
                            }
                    }
            }

            parser.EndElement();
        }
        #endregion
    }
}
