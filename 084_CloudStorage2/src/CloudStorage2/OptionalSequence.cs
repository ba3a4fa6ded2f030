/*
 * Holds a SEQUENCE of a leading integer, Serial, followed by two optional integers carried under
 * context tags 128 ([0]) and 129 ([1]). PrivateKeyInfo3 decodes it when it meets a nested tag 48.
 */
namespace CloudStorage2
{
    sealed class OptionalSequence : Asn1Element
    {
        internal Asn1Integer ContextZeroValue;
        internal Asn1Integer ContextOneValue;
        internal Asn1Integer Serial = new Asn1Integer();

        public OptionalSequence()
        {
            tagNumber = 48;
        }

        public override void Encode(AsnCodec b)
        {
            AsnCodec c = new AsnCodec();
            // Serial is always written. Each optional value is written only when set, and is
            // retagged first so it encodes as [0] or [1] rather than INTEGER.
            Serial.Encode(c);
            if (this.ContextZeroValue != null)
            {
                this.ContextZeroValue.SetTagNumber(128);
                this.ContextZeroValue.Encode(c);
            }

            if (ContextOneValue != null)
            {
                ContextOneValue.SetTagNumber(129);
                ContextOneValue.Encode(c);
            }
            c.SetOuterTag(tagNumber);
            b.WriteBlock(c.BuildEncoded());
        }

        protected internal override int DecodeContent(byte[] b, int c)
        {
            // A part is decoded only if content remains and the next byte is its tag: 2 for
            // Serial, then 128 and 129. A missing part is skipped, so on a fresh instance the
            // optional fields stay null.
            if (HasMoreContent(b, c) && ReadByte(b, c) == 2)
            {
                c = Serial.DecodeFrom(b, c);
            }

            if (HasMoreContent(b, c) && ReadByte(b, c) == 128)
            {
                // The new integer is given tag 128 before decoding, so it expects the context tag
                // it is about to read.
                this.ContextZeroValue = new Asn1Integer();
                this.ContextZeroValue.SetTagNumber(128);
                c = this.ContextZeroValue.DecodeFrom(b, c);
            }

            if (HasMoreContent(b, c) && ReadByte(b, c) == 129)
            {
                ContextOneValue = new Asn1Integer();
                ContextOneValue.SetTagNumber(129);
                c = ContextOneValue.DecodeFrom(b, c);
            }

            c = ReadEndOfContents(b, c);
            return c;
        }
    }
}
