/*
 * Reads and writes a SEQUENCE of two algorithm identifiers, where the parameters of the first one
 * carry PBKDF2 parameters encoded as a separate blob.
 */
namespace CloudStorage2 {
    using CloudStorage2;


    internal sealed class KeyDerivationBlock {
        public AlgorithmIdentifier3 Header = new AlgorithmIdentifier3();
        public Pbkdf2Params Params = new Pbkdf2Params();
        public AlgorithmIdentifier3 Tail = new AlgorithmIdentifier3();

        #region Public methods
        public void ReadHeader(AsnParser parser) {
            parser.BeginSequence();
            Header.DecodeFrom(parser);
            // The parameters are parsed by a second parser over just those bytes. When they are
            // null or empty, Params keeps its defaults.
            if (Header.Parameters != null && Header.Parameters.Length != 0)
            {
                AsnParser nested = new AsnParser(Header.Parameters);
                Params.Read(nested);

            }

            Tail.DecodeFrom(parser);
            parser.EndSequence();
        }
        #endregion
        #region Public methods
        public void WriteHeader(AsnBuilder builder) {
            AsnBuilder inner = new AsnBuilder();
            Params.Write(inner);
            builder.BeginSequence();
            // WriteHeader overwrites Header.Parameters with a fresh encoding of Params before
            // encoding Header. On write, Params is therefore the source, and any earlier
            // Parameters bytes are replaced.
            Header.Parameters = inner.GetEncoded();
            Header.EncodeTo(builder);
            Tail.EncodeTo(builder);
            builder.EndSequence();
        }
        #endregion
    }
}
