/*
 * Decodes a SEQUENCE holding a content-type OID followed by an explicit [0] wrapper (tag 160), and
 * picks a decoder by the OID: one type yields raw Data bytes, three others hand the reader to
 * SignedData3, EnvelopedData or EncryptedData2, and any other OID throws code 446. Only the field
 * for the matched type is set; the rest stay null.
 */
namespace CloudStorage2 {
    internal sealed class ContentItem
    {
        public void Decode(AsnReader reader)
        {
            reader.BeginSequence();
            ContentType = reader.ReadOid();
            reader.ExpectTag(160);
            
            if (ContentType.Equals("1.2.840.113549.1.7.1"))
            {
                // Tag 36 is a constructed OCTET STRING, whose segments are joined into one array;
                // any other tag is read as a single value.
                if (reader.ReadTag() == 36)
                {
                    BitWriter collected = new BitWriter();
                    reader.ExpectTag(36);
                    while (reader.HasMoreChildren())
                    {
                        collected.Write(reader.ReadContentBytes());
                    }
                    reader.EndElement();
                    
                    Data = collected.ToArray();
                }
                else
                {
                    Data = reader.ReadContentBytes();
                }
            }
            else if (ContentType.Equals("1.2.840.113549.1.7.2"))
            {
                this.SignedContent = new SignedData3();
                this.SignedContent.Decode(reader);
            }
            else if (ContentType.Equals("1.2.840.113549.1.7.3"))
            {
                EnvelopedContent = new EnvelopedData();
                EnvelopedContent.Decode(reader);
            }
            else if (ContentType.Equals("1.2.840.113549.1.7.6"))
            {
                EncryptedContent = new EncryptedData2();
                EncryptedContent.Decode(reader);
            }
            else
            {
                throw new CryptoException(446, "Unsupported ContentInfo.contentType " + ContentType);
            }
            // Closes the [0] wrapper and then the outer sequence, matching the two opens above.
            reader.EndElement();
            reader.EndSequence();
        }

        public string ContentType = "";
        public byte[] Data = null;
        public SignedData3 SignedContent = null;
        public EnvelopedData EnvelopedContent = null;
        public EncryptedData2 EncryptedContent = null;
    }
}
