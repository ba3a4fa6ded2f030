/*
 * Decodes the object ID first, then chooses from that ID what the explicit [0] content holds.
 * Encoding writes the ID and the content in the same order under tag 48. GeneralName4 reads the
 * decoded text back through Content.Inner.
 */
namespace CloudStorage2
{
    // An object ID followed, in a seq, by an explicitly tagged value.
    sealed class OtherName2 : Asn1Element
    {
        internal Asn1ObjectIdentifier TypeId = new Asn1ObjectIdentifier();   // first item is an OID
        internal ExplicitContent Content = new ExplicitContent(160); //  second is the explicit [0] value

        public OtherName2()
        {
            tagNumber = 48;
        }

        public override void Encode(AsnCodec b)
        {
            AsnCodec c = new AsnCodec();
            TypeId.Encode(c);
            Content.Encode(c);
            c.SetOuterTag(tagNumber);
            b.WriteBlock(c.BuildEncoded());
        }

        protected internal override int DecodeContent(byte[] b, int c)
        {
            c = TypeId.DecodeFrom(b, c);
            if (!TypeId.complete)
            {
                return c;
            }

            CodecException d = null;

            // The ID is compared as a dotted string, and content is decoded for only these two
            // IDs. Text is read as UTF-8 and the other ID as an octet string.
            if (TypeId.oid.Equals("1.3.6.1.4.1.311.20.2.3"))
            {   // name principal that can be decoded to utf8
                // DecodeWith decodes the [0] wrapper around the element passed in. When that is
                // incomplete, the position reached is returned without reading the end of
                // contents.
                c = Content.DecodeWith(b, c, new Asn1Utf8String());
                if (!Content.complete)
                {
                    return c;
                }
            }
            else if (TypeId.oid.Equals("1.3.6.1.4.1.311.25.1"))
            {
                c = Content.DecodeWith(b, c, new Asn1OctetString());
                if (!Content.complete)
                {
                    return c;
                }
            }
            else
            {
                d = new CodecException(224, "Unrecognized Content-Type object identifier " + TypeId.oid);
            }

            c = ReadEndOfContents(b, c);
            return c;
        }
    }
}
