/*
 * Encodes a SEQUENCE of object identifiers in list order. Any child that is not an
 * Asn1ObjectIdentifier makes encoding throw error 222. Decoding creates each child as a new
 * Asn1ObjectIdentifier through CreateChild.
 */
using System;

namespace CloudStorage2
{
    sealed class KeyPurposeIdList : Asn1ConstructedBase
    {
        public KeyPurposeIdList()
        {
            tagNumber = 48;
        }

        public override void Encode(AsnCodec b)
        {
            AsnCodec c = new AsnCodec();
            for (int i = 0; i < Children.Count; ++i)
            {
                if (!(Children[i] is Asn1ObjectIdentifier))
                    throw new CodecException(222, "Type validation error in ExtKeyUsage.");

                ((Asn1ObjectIdentifier)Children[i]).Encode(c);
            }
            c.SetOuterTag(tagNumber);
            b.WriteBlock(c.BuildEncoded());
        }

        protected internal override Asn1Element CreateChild()
        {
            return new Asn1ObjectIdentifier();
        }
    }
}
