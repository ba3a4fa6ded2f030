/*
 * Decodes a SEQUENCE of four required fields read in a fixed order. They are an integer version,
 * an identity that is either raw [0] bytes or a nested block, an algorithm identifier and a
 * signature byte string. No field has a presence check.
 */
namespace CloudStorage2 {

    internal sealed class CertificateEntry {
        public int Version = 0;
        public ItemBlock Identity = new ItemBlock();
        public AlgorithmIdentifier3 Digests = new AlgorithmIdentifier3();
        public byte[] Signature = CryptoProviderBase.emptyBytes;

        #region Public methods
        public void ReadCertificate(AsnParser parser) {
            parser.BeginSequence();
            this.Version = parser.ReadInt32();
            Identity.ReadItem(parser);
            Digests.DecodeFrom(parser);
            this.Signature = parser.ReadContent();
            parser.EndSequence();
        }
        #endregion
    }
}
