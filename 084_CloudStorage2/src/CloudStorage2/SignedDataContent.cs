/*
 * Decodes a SignedData-style SEQUENCE in a fixed order. It reads an integer version, a SET of
 * digest algorithm identifiers, and the encapsulated content through ContentHeader. Then come an
 * optional [0] list of certificates, an optional [1] list of RecipientEntry items, and a SET of
 * SignerEntry records. ContentInfo2 uses it for content type 1.2.840.113549.1.7.2. The two
 * optional lists are null when their tag is absent and empty when the tag is present with no
 * children. The other lists start empty and are only ever appended to.
 */
namespace CloudStorage2 {
    using System.Collections.Generic;


    internal sealed class SignedDataContent {
        public int Version = 0;
        public List<AlgorithmIdentifier3> DigestAlgorithms = new List<AlgorithmIdentifier3>();
        public ContentHeader Encapsulated = new ContentHeader();
        public List<CertificateChoice> Certificates = null;
        public List<RecipientEntry> Crls = null;
        public List<SignerEntry> SignerInfos = new List<SignerEntry>();

        #region Public methods
        public void ReadContent(AsnParser parser) {
            parser.BeginSequence();
            Version = parser.ReadInt32();
            parser.BeginSet();
            while (parser.HasMoreChildren()) {
                    AlgorithmIdentifier3 algorithm = new AlgorithmIdentifier3();
                    algorithm.DecodeFrom(parser);
                    DigestAlgorithms.Add(algorithm);

            }

            parser.EndSet();
            Encapsulated.ReadPayload(parser);
            // Both optional checks peek without consuming, so [1] is still found when [0] is
            // missing. Each wrapper is opened with BeginElement, and each child becomes one list
            // entry.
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

            // The signer SET is required and is read unconditionally after the optional lists.
            parser.BeginSet();
            while (parser.HasMoreChildren()) {
                    SignerEntry signer = new SignerEntry();
                    signer.ReadEntry(parser);
                    SignerInfos.Add(signer);

            }

            parser.EndSet();
            parser.EndSequence();
        }
        #endregion
    }
}
