/*
 * Holds the request body: version, subject, public key and attributes, encoded in that order
 * inside a SEQUENCE. Decoding follows the same order and returns the current position as soon as a
 * part is incomplete. Only after all four parts does it read the end of contents.
 * CertificateRequest2 carries this as its first child.
 */
namespace CloudStorage2
{
    sealed class CertificationRequestInfo : Asn1Element
    {
        internal VersionInteger2 Version = new VersionInteger2();
        internal AttributeBlob Subject = new AttributeBlob();
        internal SubjectPublicKeyInfo4 PublicKey = new SubjectPublicKeyInfo4();
        internal SetOfAttributeValues Attributes = new SetOfAttributeValues();

        public CertificationRequestInfo()
        {
            tagNumber = 48;
            // The attributes take context tag [0] (0xA0 = 160) in place of a universal tag, so
            // they are encoded as the tagged set.
            Attributes.tagNumber = 160;
        }

        public override void Encode(AsnCodec b)
        {
            AsnCodec c = new AsnCodec();
            Version.Encode(c);
            Subject.Encode(c);
            PublicKey.Encode(c);
            Attributes.Encode(c);
            c.SetOuterTag(tagNumber);
            b.WriteBlock(c.BuildEncoded());
        }

        protected internal override int DecodeContent(byte[] b, int c)
        {
            c = Version.DecodeFrom(b, c);
            if (!Version.complete)
            {
                return c;
            }

            c = Subject.DecodeFrom(b, c);
            if (!Subject.complete)
            {
                return c;
            }

            c = PublicKey.DecodeFrom(b, c);
            if (!PublicKey.complete)
            {
                return c;
            }

            c = Attributes.DecodeFrom(b, c);
            if (!Attributes.complete)
            {
                return c;
            }

            c = ReadEndOfContents(b, c);
            return c;
        }
    }
}
