/*
 * Decodes a SEQUENCE of a ChoiceBlock, which picks its form from the first tag, followed by a
 * required byte string stored in Payload.
 */
namespace CloudStorage2 {

    internal sealed class RecipientWrapper {
        public ChoiceBlock Choice = new ChoiceBlock();
        public byte[] Payload = CryptoProviderBase.emptyBytes;

        #region Public methods
        public void ReadWrapper(AsnParser parser) {
            parser.BeginSequence();
            Choice.ReadChoice(parser);
            this.Payload = parser.ReadContent();
            parser.EndSequence();
        }
        #endregion
    }
}
