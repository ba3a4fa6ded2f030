/*
 * Decodes a SEQUENCE made of a leading value and then up to two optional trailing parts: a time
 * string, and after it a nested OptionalIdentifier. Each optional part is read only while the
 * sequence still has children, so the identifier is never read without the time string before it.
 */
namespace CloudStorage2 {

    internal sealed class AlgorithmIdentity {
        public byte[] Value = CryptoProviderBase.emptyBytes;
        public string Name = null;
        public OptionalIdentifier Identifier = null;

        #region Public methods
        public void ReadAlgorithm(AsnParser parser) {
            parser.BeginSequence();
            Value = parser.ReadContent();
            if ((parser.HasMoreChildren())) {
                    Name = parser.ReadGeneralizedTimeString();
                    if ((parser.HasMoreChildren())) {
                            Identifier = new OptionalIdentifier();
                            Identifier.ReadIdentifier(parser);

                    }

            }

            parser.EndSequence();
        }
        #endregion
    }
}
