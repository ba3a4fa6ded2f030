/*
 * Decodes an element with tag 4 whose content is a PrivateKeyInfo3 structure. Only after that
 * inner structure completes and the end of contents is read are its content bytes kept in
 * encodedPayload.
 */
namespace CloudStorage2
{
    sealed class EncodedKeyHolder : Asn1Element
    {
        internal PrivateKeyInfo3 KeyPayload = new PrivateKeyInfo3();
        byte[] encodedPayload = null;    // stores the encoded payload content

        public EncodedKeyHolder()
        {
            tagNumber = 4;
        }

        protected internal override int DecodeContent(byte[] b, int c)
        {
            c = KeyPayload.DecodeFrom(b, c);
            if (!KeyPayload.complete)
            {
                return c;
            }
            c = ReadEndOfContents(b, c);
            encodedPayload = KeyPayload.GetContentBytes(b);
            return c;
        }
    }
}
