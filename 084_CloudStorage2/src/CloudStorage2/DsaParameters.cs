/*
 * Reads and writes a SEQUENCE of up to four optional fields, each wrapped in an explicit context
 * tag [0] to [3]: two algorithm identifiers, an integer kept in SaltLength and raw bytes kept in
 * TrailerField. Decode accepts the tags in any order, and Encode writes only the fields that are
 * set, in tag order, leaving SaltLength out when it equals its default of 20.
 */
namespace CloudStorage2 {
    internal sealed class DsaParameters
    {
        public void Decode(AsnReader reader)
        {
            reader.BeginSequence();
            while (reader.HasMoreChildren())
            {
                int tag = reader.ReadTag();
                // The tag just read is passed to ExpectTag to enter that wrapper, and EndElement
                // below closes it whichever tag it was, so a tag the switch does not handle stores
                // nothing.
                reader.ExpectTag(tag);
                switch (tag)
                {
                    case 160:
                        this.HashAlgorithm = new AlgorithmIdentifier4();
                        this.HashAlgorithm.ReadAlgorithmIdentifier(reader);
                        break;
                        
                    case 161:
                        MaskGenAlgorithm = new AlgorithmIdentifier4();
                        MaskGenAlgorithm.ReadAlgorithmIdentifier(reader);
                        break;
                        
                    case 162:
                        this.SaltLength = reader.ReadIntegerValue();
                        break;
                        
                    case 163:
                        TrailerField = reader.ReadValueBytes();
                        break;
                        
                }
                reader.EndElement();
            }
            reader.EndSequence();
        }

        public void Encode(AsnWriter writer)
        {
            writer.BeginSequence();
            if (this.HashAlgorithm != null)
            {
                writer.BeginElement(160);
                this.HashAlgorithm.WriteAlgorithmIdentifier(writer);
                writer.EndBuilderElement();
            }
            if (MaskGenAlgorithm != null)
            {
                writer.BeginElement(161);
                MaskGenAlgorithm.WriteAlgorithmIdentifier(writer);
                writer.EndBuilderElement();
            }
            // 20 is also the field's starting value, so a decoded structure without [2] encodes
            // the same way.
            if (this.SaltLength != 20)
            {
                writer.BeginElement(162);
                writer.WriteInteger(this.SaltLength);
                writer.EndBuilderElement();
            }
            if (TrailerField != null)
            {
                writer.BeginElement(163);
                // TrailerField is written back as a tag-2 element inside [3], while Decode takes
                // it with ReadValueBytes.
                writer.WriteElement(2, TrailerField);
                writer.EndBuilderElement();
            }
            writer.EndSequence();
        }

        public AlgorithmIdentifier4 HashAlgorithm = null;
        public AlgorithmIdentifier4 MaskGenAlgorithm = null;
        public int SaltLength = 20;
        public byte[] TrailerField = null;
    }
}
