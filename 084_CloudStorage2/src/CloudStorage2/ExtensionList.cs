/*
 * Encodes a SEQUENCE of general names in list order. Every child must be a GeneralName4, otherwise
 * encoding throws error 222. Decoding builds each child as a new GeneralName4 through CreateChild.
 */
using System;

namespace CloudStorage2
{
    sealed class ExtensionList : Asn1ConstructedBase
    {
        public ExtensionList()
        {
            tagNumber = 48;
        }

        public override void Encode(AsnCodec b)
        {
            AsnCodec c = new AsnCodec();
            for (int i = 0; i < Children.Count; ++i)
            {
                if (!(Children[i] is GeneralName4))
                    throw new CodecException(222, "Type validation error in Extensions.");

                ((GeneralName4)Children[i]).Encode(c);
            }
            c.SetOuterTag(tagNumber);
            b.WriteBlock(c.BuildEncoded());
        }

        protected internal override Asn1Element CreateChild()
        {
            return new GeneralName4();
        }

    }
}
