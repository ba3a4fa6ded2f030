/*
 * Builds one attribute by hand as a SEQUENCE of: an integer, an inner sequence holding the
 * Identifier OID, and Payload written with tag 4 inside an element opened by BeginContext(4).
 */
namespace CloudStorage2
{
    sealed class ExtensionAttribute : Asn1Element
    {
        internal string Identifier;
        internal byte[] Payload;
        internal byte[] OptionalPayload;

        public ExtensionAttribute()
        {
            tagNumber = 48;
        }

        public override void Encode(AsnCodec b)
        {
            bool c = OptionalPayload != null && OptionalPayload.Length != 0;
            // The leading integer is 1 when OptionalPayload is non-empty, otherwise 0. In the
            // first case the optional payload is appended with tag 129.
            int d = c ? 1 : 0;
            AsnCodec f = new AsnCodec();
            f.BeginSequence();
            f.WriteInteger(d);
            f.BeginSequence();
            f.WriteOidString(Identifier);
            f.EndSequence();
            f.BeginContext(4);
            f.WriteBytes(Payload, 4);
            f.CloseDefiniteElement();
            if (c)
            {
                f.WriteBytes(OptionalPayload, 129);
            }
            f.EndSequence();
            b.WriteBlock(f.BuildEncoded());
        }
    }
}
