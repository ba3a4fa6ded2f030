/*
 * Encodes and decodes a SEQUENCE (tag 48) made of an algorithm sequence followed by an octet
 * string. Encode writes both children into a scratch codec, then wraps that content under the
 * outer tag. Decoding reads the children in the same order and returns the position reached as
 * soon as one is incomplete.
 */
namespace CloudStorage2
{
    sealed class AlgorithmIdentifier5 : Asn1Element
    {
        internal AlgorithmIdentifierSequence Algorithm = new AlgorithmIdentifierSequence();
        internal Asn1OctetString Parameters = new Asn1OctetString();

        public AlgorithmIdentifier5()
        {
            tagNumber = 48;
        }

        public override void Encode(AsnCodec b)
        {
            AsnCodec c = new AsnCodec();
            this.Algorithm.Encode(c);
            Parameters.Encode(c);
            c.SetOuterTag(tagNumber);
            b.WriteBlock(c.BuildEncoded());
        }

        protected internal override int DecodeContent(byte[] b, int c)
        {
            c = this.Algorithm.DecodeFrom(b, c);
            if (!this.Algorithm.complete)
            {
                return c;
            }
            c = Parameters.DecodeFrom(b, c);
            if (!Parameters.complete)
            {
                return c;
            }
            c = ReadEndOfContents(b, c);
            return c;
        }
    }
}
