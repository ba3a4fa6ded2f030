/*
 * Decodes an implicitly tagged element, with the tag supplied by the caller. It holds a required
 * byte string Key, then an optional time string Label and, only after Label, an optional nested
 * OptionalIdentifier. Missing trailing parts leave Label and Nested null. The layout matches
 * AlgorithmIdentity, with the caller's tag in place of SEQUENCE.
 */
namespace CloudStorage2 {

    internal sealed class ParamHolder {
        public byte[] Key = CryptoProviderBase.emptyBytes;
        public string Label = null;
        public OptionalIdentifier Nested = null;

        #region Public methods
        public void ReadParamHolder(AsnParser parser, int tag) {
            parser.BeginElement(tag);
            Key = parser.ReadContent();
            if ((parser.HasMoreChildren())) {
                    Label = parser.ReadGeneralizedTimeString();
                    if ((parser.HasMoreChildren())) {
                            Nested = new OptionalIdentifier();
                            Nested.ReadIdentifier(parser);

                    }

            }

            parser.EndElement();
        }
        #endregion
    }
}
