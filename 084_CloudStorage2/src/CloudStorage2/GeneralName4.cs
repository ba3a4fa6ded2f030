/*
 * Encodes and decodes one name entry whose kind is the low four bits of its context tag. Kinds 1,
 * 2 and 6 carry UTF-8 text. Kind 7 carries four address bytes, shown in TextValue as dotted
 * decimal. Kind 0 holds a nested OtherName2. Decoding picks the inner element from the kind and
 * decodes it under the exact tag byte read. It then turns the inner content into TextValue.
 */
using System;

namespace CloudStorage2
{
    sealed class GeneralName4 : Asn1Element
    {
        internal string TextValue = "";
        internal int TagNumber = 0;

        public GeneralName4()
        {
            tagNumber = 160;
        }

        public override void Encode(AsnCodec b)
        {
            AsnCodec c = new AsnCodec();
            c.SetOuterTag(tagNumber);
            // Records the kind from the current tag. With the default tag 160 the kind is 0, which
            // the switch rejects, so the tag must name another kind before encoding.
            TagNumber = tagNumber & 15;

            switch (tagNumber & 15)
            {
                // Email, DNSName, and URI: IA5String
                case 1:
                case 2:
                case 6:
                    c.WriteRaw(StringUtil.EncodeUtf8(TextValue));
                    break;
                // iPAddress: OctetString
                case 7:
                    // Exactly four dot-separated parts are accepted. Each part is parsed as an
                    // integer and masked to one byte, so 300 becomes 44. A non-numeric part makes
                    // int.Parse throw.
                    String[] g = StringUtil.SplitText(TextValue, ".");
                    if (g.Length != 4)
                    {
                        throw new CodecException(TextValue + " not supported");
                    }
                    byte[] h = new byte[4];
                    h[0]= (byte)(int.Parse(g[0]) & 0xFF);
                    h[1]= (byte)(int.Parse(g[1]) & 0xFF);
                    h[2]= (byte)(int.Parse(g[2]) & 0xFF);
                    h[3]= (byte)(int.Parse(g[3]) & 0xFF);
                    c.WriteRaw(h);
                    break;
                // default: throw exception.
                case 0:
                case 8:
                // Kinds 0 and 8, and any kind not listed, cannot be encoded.
                default: throw new CodecException("SubjectAltName:" + tagNumber.ToString() + " not supported.");
            }

            b.WriteBlock(c.BuildEncoded());
        }

        public override int DecodeFrom(byte[] b, int c)
        {
            // At or past the end of the buffer nothing is read and the position comes back
            // unchanged.
            if (c >= b.Length)
            {
                return c;
            }

            int d = c;
            Asn1Element element = null;

            int f = ReadByte(b, c) & 15;
            TagNumber = f;
            // Kinds other than 0, 1, 2, 6 and 7 are read as raw octets under their own tag.
            switch (f)
            {
                case 0:
                    element = new OtherName2();
                    break;
                case 1:
                    element = new Asn1Ia5String();
                    break;
                case 2:
                    element = new Asn1Ia5String();
                    break;
                case 6:
                    element = new Asn1Ia5String();
                    break;
                case 7:
                    element = new Asn1OctetString();
                    break;
                default:
                    element = new Asn1OctetString();
                    break;
            }

            // This wrapper keeps the kind with bit 128 set. The inner element is given the full
            // tag byte as read, so its own decode starts from that byte.
            tagNumber = f | 128;
            element.SetTagNumber(ReadByte(b, c));
            c = element.DecodeFrom(b, c);
            if (!element.complete)
            {
                // An incomplete inner element makes this return the start position, so the caller
                // sees no progress.
                return d;
            }

            // For this other-name ID the text is the UTF-8 before the first zero byte. For
            // example, content 'a', 'b', 0, 'c' yields "ab".
            if (f == 0 && ((OtherName2)element).TypeId.oid.Equals("1.3.6.1.4.1.311.20.2.3"))
            {
                byte[] aB = ((OtherName2)element).Content.Inner.content;
                int aA = 0;
                for (aA = 0; aA < aB.Length && aB[aA] != 0; aA++) ;
                TextValue = StringUtil.Utf8Decode(aB, 0, aA);
            }
            else if (f == 7)
            {
                if (element.content.Length != 4)
                {
                    // An address of any length other than four bytes throws error 446.
                    throw new CodecException(446, "Error decoding.");
                }

                TextValue = (element.content[0] & 0xFF).ToString() + "." + (element.content[1] & 0xFF).ToString()
                    + "." + (element.content[2] & 0xFF).ToString() + "." + (element.content[3] & 0xFF).ToString();
            }
            else
            {
                // Text kinds, other tags and other-name IDs not matched above are read as UTF-8
                // from the inner element's content.
                TextValue = StringUtil.FromUtf8(element.content);
            }

            // The lengths come from the inner element, because this override reads no header of
            // its own.
            headerLength = element.headerLength;
            length = element.length;
            c = ReadEndOfContents(b, c);
            return c;
        }
    }
}
