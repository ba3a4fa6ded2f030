/*
 * Encodes a SEQUENCE of OtherPrimeInfo2 entries in list order. A child of any other type makes
 * encoding throw error 222. Decoding creates each child as a new OtherPrimeInfo2 through
 * CreateChild. RsaPrivateKey2 decodes this list only after finding a tag 48 following the
 * coefficient.
 */
namespace CloudStorage2
{
    sealed class OtherPrimeInfoList : Asn1ConstructedBase
    {
        public OtherPrimeInfoList()
        {
            tagNumber = 48;
        }

        public override void Encode(AsnCodec b)
        {
            AsnCodec c = new AsnCodec();
            for (int i = 0; i < Children.Count; ++i)
            {
                if (!(Children[i] is OtherPrimeInfo2))
                    throw new CodecException(222, "Type validation error in OtherPrimeInfos.");

                ((OtherPrimeInfo2)Children[i]).Encode(c);
            }
            c.SetOuterTag(tagNumber);
            b.WriteBlock(c.BuildEncoded());
        }

        protected internal override Asn1Element CreateChild()
        {
            return new OtherPrimeInfo2();
        }

    }
}
