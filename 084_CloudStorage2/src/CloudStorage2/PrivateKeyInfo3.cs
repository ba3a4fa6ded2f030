/*
 * Decodes a key structure that begins with five parts in fixed order: an integer, an object
 * identifier, an algorithm identifier, an Asn1OctetString2 and an Asn1Time. After them, each
 * optional part is read only if content remains and the next byte carries its tag. The tags are 48
 * for a nested sequence, 1 for a boolean, 2 for a small integer, and 160 and 161 for context
 * elements, checked in that order. EncodedKeyHolder wraps this structure.
 */
namespace CloudStorage2
{
    sealed class PrivateKeyInfo3 : Asn1Element
    {
        internal OptionalSequence Sequence;
        internal Asn1OctetString2 SmallInteger;
        internal ContextZeroTagElement ContextZeroTag;
        internal ContextOneTagElement ContextOneTag;

        internal Asn1Integer Version = new Asn1Integer();
        internal Asn1ObjectIdentifier AlgorithmOid = new Asn1ObjectIdentifier();
        internal AlgorithmIdentifier5 AlgorithmParams = new AlgorithmIdentifier5();
        internal Asn1OctetString2 Modulus = new Asn1OctetString2();
        internal Asn1Time BitString = new Asn1Time();
        internal bool ExplicitFlag = false;

        public PrivateKeyInfo3()
        {
            tagNumber = 48;
        }

        protected internal override int DecodeContent(byte[] c, int d)
        {
            d = Version.DecodeFrom(c, d);
            d = AlgorithmOid.DecodeFrom(c, d);
            d = AlgorithmParams.DecodeFrom(c, d);
            if (!AlgorithmParams.complete)
            {
                return d;
            }
            d = Modulus.DecodeFrom(c, d);
            d = BitString.DecodeFrom(c, d);
            if (HasMoreContent(c, d) && ReadByte(c, d) == 48)
            {
                Sequence = new OptionalSequence();
                d = Sequence.DecodeFrom(c, d);
            }
            if (HasMoreContent(c, d) && ReadByte(c, d) == 1)
            {
                // The boolean is read in place: its tag and one-byte length are skipped. The flag
                // is true only when the value byte is 0xFF, so a value of 0x01 reads as false.
                d += 2; // skip tag and length.
                ExplicitFlag = c[d] == 0xFF;
                ++d;    // next element
            }
            if (HasMoreContent(c, d) && ReadByte(c, d) == 2)
            {
                SmallInteger = new Asn1OctetString2();
                d = SmallInteger.DecodeFrom(c, d);
            }
            if (HasMoreContent(c, d) && ReadByte(c, d) == 160)
            {
                ContextZeroTag = new ContextZeroTagElement();
                d = this.ContextZeroTag.DecodeFrom(c, d);
            }
            if (HasMoreContent(c, d) && ReadByte(c, d) == 161)
            {
                ContextOneTag = new ContextOneTagElement();
                d = ContextOneTag.DecodeFrom(c, d);
            }
            d = ReadEndOfContents(c, d);
            return d;
        }

    }
}
