namespace CloudStorage2
{
    // Otherprimeinfos:
    //           OtherPrimeInfos ::= SEQUENCE SIZE(1..MAX) of OtherPrimeInfo
    //           OtherPrimeInfo ::= SEQUENCE {
    //                   prime INTEGER, -- ri
    //                   exponent INTEGER, -- di
    //                   coefficient INTEGER -- ti
    //       }
    sealed class OtherPrimeInfo2 : Asn1Element
    {
        internal Asn1Integer Prime = new Asn1Integer();
        internal Asn1Integer Exponent = new Asn1Integer();
        internal Asn1Integer Coefficient = new Asn1Integer();

        public OtherPrimeInfo2()
        {
            tagNumber = 48;
        }

        public override void Encode(AsnCodec c)
        {
            AsnCodec f = new AsnCodec();
            Prime.Encode(f);
            Exponent.Encode(f);
            Coefficient.Encode(f);
            f.SetOuterTag(tagNumber);
            c.WriteBlock(f.BuildEncoded());
        }

        /// <summary>
        /// The three integers are decoded strictly in order. Any incomplete one stops decoding and
        /// returns its position for a later retry.
        /// </summary>
        protected internal override int DecodeContent(byte[] c, int f)
        {
            f = Prime.DecodeFrom(c, f);     // prime (ri)
            if (!Prime.complete)
            {
                return f;
            }
            f = Exponent.DecodeFrom(c, f);        // exponent (di)
            if (!Exponent.complete)
            {
                return f;
            }
            f = Coefficient.DecodeFrom(c, f);        // coefficient (ti)
            if (!Coefficient.complete)
            {
                return f;
            }

            f = ReadEndOfContents(c, f);          // determine whether encoding indicates end of sequence.
            return f;
        }
    }
}
