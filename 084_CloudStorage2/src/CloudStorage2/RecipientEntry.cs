/*
 * Decodes a CHOICE by peeking the tag. A constructed [1] (161) goes to RecipientKeyId, which opens
 * that tag, and anything else is decoded as a BasicOcspResponse. SetHolder and SignedDataContent
 * use it for each entry of their [1] lists.
 */
namespace CloudStorage2 {

    internal sealed class RecipientEntry {
        public BasicOcspResponse KeyIdentifier = null;
        public RecipientKeyId KeyId = null;

        #region Public methods
        public void ReadRecipient(AsnParser parser) {
            int tag = parser.PeekTag();
            if (tag == 161) {
                    KeyId = new RecipientKeyId();
                    KeyId.ReadKeyId(parser, 161);

            }

            else {
                    KeyIdentifier = new BasicOcspResponse();
                    KeyIdentifier.DecodeFrom(parser);

            }
        }
        #endregion
    }
}
