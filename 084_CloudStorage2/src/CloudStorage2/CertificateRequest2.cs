/*
 * Encodes and decodes a certificate request as a SEQUENCE of the request info, the signature
 * algorithm and the signature bit string, in that order. Encoding writes each child into a scratch
 * codec and wraps the content under tag 48. Decoding walks the children in turn and returns the
 * position reached when one is incomplete. It reads the end of contents only after the signature.
 */
namespace CloudStorage2
{
    sealed class CertificateRequest2 : Asn1Element
    {
        internal CertificationRequestInfo Info = new CertificationRequestInfo();
        internal AlgorithmIdentifierSequence SignatureAlgorithm = new AlgorithmIdentifierSequence();
        internal Asn1BitString SignatureValue = new Asn1BitString();

        public CertificateRequest2()
        {
            tagNumber = 48;
        }

        public override void Encode(AsnCodec b)
        {
            AsnCodec c = new AsnCodec();
            Info.Encode(c);
            SignatureAlgorithm.Encode(c);
            this.SignatureValue.Encode(c);
            c.SetOuterTag(tagNumber);
            b.WriteBlock(c.BuildEncoded());
        }

        protected internal override int DecodeContent(byte[] b, int c)
        {
            c = Info.DecodeFrom(b, c);
            if (!Info.complete)
            {
                return c;
            }

            c = SignatureAlgorithm.DecodeFrom(b, c);
            if (!SignatureAlgorithm.complete)
            {
                return c;
            }

            c = this.SignatureValue.DecodeFrom(b, c);
            if (!this.SignatureValue.complete)
            {
                return c;
            }

            c = ReadEndOfContents(b, c);
            return c;
        }
    }
}
