using System;

namespace CloudStorage2
{
    /// <summary>
    /// Certificate body with three fixed fields, optional explicit [0] extensions, and any
    /// remaining bytes kept as they are so re-encoding reproduces them.
    /// </summary>
    class TbsCertificate3 : Asn1Element
    {
        internal VersionInteger2 Version = new VersionInteger2();
        internal SerialNumberValue SerialNumber =  new SerialNumberValue();
        internal SignatureAlgorithmId SignatureAlgorithm = new SignatureAlgorithmId();
        internal SetOfAttributeValues Extensions = new SetOfAttributeValues();   // Optional, in [0] encoding.
        internal byte[] TrailingBytes = null;   // save this for checking remaining data.
        bool contextTagChecked = false;      // flag for checking the byte at a pertinent point in this code.

        public TbsCertificate3()
        {
            tagNumber = 48;
            // Extensions start unmarked; decoding marks them only if a 160 tag is seen, and
            // encoding writes them only when marked.
            Extensions.SetConstructed(false);
            Extensions.tagNumber = 160;      // explicit tagging required.
        }

        public override void Encode(AsnCodec b)
        {
            AsnCodec c = new AsnCodec();
            Version.Encode(c);
            this.SerialNumber.Encode(c);
            SignatureAlgorithm.Encode(c);
            if (Extensions.IsConstructed())
            {
                Extensions.SetTagNumber(160);  // explicit tagging required.
                Extensions.Encode(c);
            }
            // Unparsed trailing bytes are written back unchanged after the extensions.
            if (TrailingBytes != null)
                c.WriteRaw(TrailingBytes);
            c.SetOuterTag(tagNumber);
            b.WriteBlock(c.BuildEncoded());
        }

        protected internal override int DecodeContent(byte[] b, int c)
        {
            // save ending position based on contents (sequence definition) ... this
            // is used to detect remaining data within this structure.
            int d = c + this.length;

            c = Version.DecodeFrom(b, c);
            if (!Version.complete)
            {
                return c;
            }

            c = this.SerialNumber.DecodeFrom(b, c);
            if (!this.SerialNumber.complete)
            {
                return c;
            }

            c = SignatureAlgorithm.DecodeFrom(b, c);
            if (!SignatureAlgorithm.complete)
            {
                return c;
            }

            // check for remaining data that needs explicit tag
            if (c == d)
            {
                c = ReadEndOfContents(b, c);
                return c;
            }
            else
            {
                // The tag check runs only once, so a retried decode after partial data does not
                // test a later byte.
                if (!contextTagChecked)
                {
                    // With no byte left to inspect, return and wait for more input instead of
                    // reading past the end.
                    if (c >= b.Length)
                    {
                        return c;
                    }
                    CheckContextTag(b, c);        // check for context specific tags
                }
                if (Extensions.IsConstructed())
                {
                    c = Extensions.DecodeFrom(b, c);
                }
                // Anything between the current position and the declared end is kept. For example,
                // with d=120 and c=100, 20 bytes are stored.
                if ((c < d) && (d <= b.Length))
                {   // grab the remaining data for future re-encoding.
                    TrailingBytes = StringUtil.SliceBytes(b, c, d - c);
                    c = d;
                }
                c = ReadEndOfContents(b, c);
                return c;
            }
        }

        // checks for the leading context specific [0] tag.
        void CheckContextTag(byte[] b, int c)
        {
            if (ReadByte(b, c) == 160)
            {
                Extensions.SetConstructed(true);  // explicit tagging required.
            }
            contextTagChecked = true;
        }
    }
}
