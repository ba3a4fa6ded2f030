/*
 * Builds the encoding from three scratch codecs. The first holds the algorithm identifier: the EC
 * public-key OID, then the curve OID. The second holds the inner key sequence. The outer sequence
 * joins version 0, the identifier, and the inner key written as an octet string.
 */
namespace CloudStorage2
{
    // Encodes an EC private key wrapped with its algorithm identifier.
    sealed class SubjectPublicKeyInfo5 : Asn1Element
    {
        internal EcParams KeyParameters;

        public SubjectPublicKeyInfo5()
        {
            tagNumber = 48;
        }

        public override void Encode(AsnCodec b)
        {
            AsnCodec c = new AsnCodec();
            c.SetSequenceTag();
            c.WriteOidString("1.2.840.10045.2.1");
            c.WriteOidString(KeyParameters.CurveOid());

            AsnCodec d = new AsnCodec();
            d.SetSequenceTag();
            // The inner sequence starts with version 1, then the private value written with tag 4.
            d.WriteInteger(1);
            d.WriteBytes(KeyParameters.privateValue, 4);
            // The public point is added under context tag 161 only when both coordinates are
            // present and non-empty. It is written with tag 3.
            if (KeyParameters.publicX != null && KeyParameters.publicY != null && KeyParameters.publicX.Length != 0 && KeyParameters.publicY.Length != 0)
            {
                byte[] h = KeyParameters.EncodePublicPoint(false);
                AsnCodec k = new AsnCodec();
                k.BeginContext(161);
                k.WriteUnsignedInteger(h, 3);
                k.CloseDefiniteElement();
                d.WriteEncodedChild(k);
            }

            AsnCodec f = new AsnCodec();
            f.SetSequenceTag();
            f.WriteInteger(0);
            f.WriteBlock(c.BuildEncoded());
            f.WriteBytes(d.GetEncodedBytes(), 4);
            b.WriteBlock(f.BuildEncoded());
        }
    }
}
