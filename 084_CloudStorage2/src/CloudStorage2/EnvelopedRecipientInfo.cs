/*
 * Decodes one recipient entry by its leading tag: a plain SEQUENCE (48) and the context tags [1]
 * to [4] each go to a different decoder, and only the matching field is set. Any other tag sets
 * nothing.
 */
namespace CloudStorage2 {
    internal sealed class EnvelopedRecipientInfo
    {
        public void Decode(AsnReader reader)
        {
            // With no element left it returns at once, leaving all fields null.
            if (!reader.HasMoreChildren()) return;

            int tag = reader.ReadTag();
            if (tag == 48)
            {
                KeyAgreement = new KeyAgreementData();
                KeyAgreement.Decode(reader);
            }
            else if (tag == 161)
            {
                KeyAgreeRecipient = new KeyAgreeRecipientInfo();
                KeyAgreeRecipient.Decode(reader, 161);
            }
            else if (tag == 162)
            {
                KeyTransRecipient = new KeyTransRecipientInfo();
                KeyTransRecipient.Decode(reader, 162);
            }
            else if (tag == 163)
            {
                PasswordRecipient = new PasswordRecipientInfo();
                PasswordRecipient.Decode(reader, 163);
            }
            else if (tag == 164)
            {
                OtherRecipient = new OidAndValue();
                OtherRecipient.Decode(reader, 164);
            }
        }

        public KeyAgreementData KeyAgreement = null;
        public KeyAgreeRecipientInfo KeyAgreeRecipient = null;
        public KeyTransRecipientInfo KeyTransRecipient = null;
        public PasswordRecipientInfo PasswordRecipient = null;
        public OidAndValue OtherRecipient = null;
    }
}
