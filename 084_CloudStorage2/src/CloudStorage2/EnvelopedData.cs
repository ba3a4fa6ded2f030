/*
 * Decodes a SEQUENCE in order: a version integer, an optional [0] originator block, a SET of
 * recipient entries, the encrypted content and an optional trailing [1] attribute set. The
 * optional parts are chosen by the next tag.
 */
using System.Collections.Generic;

namespace CloudStorage2 {
    internal sealed class EnvelopedData
    {
        public void Decode(AsnReader reader)
        {
            reader.BeginSequence();
            
            Version = reader.ReadIntegerValue();
            // Originator info is decoded only when the next tag is [0].
            int tag = reader.ReadTag();
            if (tag == 160)
            {
                Originator = new EnvelopedOriginatorInfo();
                Originator.Decode(reader, tag);
            }
            
            reader.BeginSet();
            while (reader.HasMoreChildren())
            {
                EnvelopedRecipientInfo recipient = new EnvelopedRecipientInfo();
                recipient.Decode(reader);
                RecipientInfos.Add(recipient);
            }
            reader.EndSet();
            
            EncryptedContent.Decode(reader);
            
            // The trailing attribute set is decoded only when an element remains and it carries
            // tag [1].
            if (reader.HasMoreChildren())
            {
                tag = reader.ReadTag();
                if (tag == 161)
                {
                    UnprotectedAttributes = new AttributeSet2();
                    UnprotectedAttributes.TagNumber = tag;
                    UnprotectedAttributes.Decode(reader);
                }
            }
            reader.EndSequence();
        }

        public int Version = 0;
        public EnvelopedOriginatorInfo Originator = null;
        public List<EnvelopedRecipientInfo> RecipientInfos = new List<EnvelopedRecipientInfo>();
        public EncryptedContentInfo EncryptedContent = new EncryptedContentInfo();
        public AttributeSet2 UnprotectedAttributes = null;
    }
}
