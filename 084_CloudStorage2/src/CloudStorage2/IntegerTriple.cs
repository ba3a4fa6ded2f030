/*
 * Encodes and decodes a SEQUENCE of three Asn1OctetString2 values, First, Second and Third, in
 * that fixed order. Encoding writes them into a scratch codec and wraps the content under tag 48.
 * Decoding reads them in the same order and returns the position reached as soon as one is
 * incomplete. It reads the end of contents only after the third.
 */
namespace CloudStorage2
{
    sealed class IntegerTriple : Asn1Element
    {
        internal Asn1OctetString2 FirstValue = new Asn1OctetString2();
        internal Asn1OctetString2 SecondValue = new Asn1OctetString2();
        internal Asn1OctetString2 ThirdValue = new Asn1OctetString2();

        public IntegerTriple()
        {
            tagNumber = 48;
        }

        public override void Encode(AsnCodec b)
        {
            AsnCodec f = new AsnCodec();
            FirstValue.Encode(f);
            SecondValue.Encode(f);
            this.ThirdValue.Encode(f);
            f.SetOuterTag(tagNumber);
            b.WriteBlock(f.BuildEncoded());
        }

        protected internal override int DecodeContent(byte[] b, int f)
        {
            f = FirstValue.DecodeFrom(b, f);
            if (!FirstValue.complete)
            {
                return f;
            }

            f = SecondValue.DecodeFrom(b, f);
            if (!SecondValue.complete)
            {
                return f;
            }

            f = this.ThirdValue.DecodeFrom(b, f);
            if (!this.ThirdValue.complete)
            {
                return f;
            }

            f = ReadEndOfContents(b, f);
            return f;
        }
    }
}
