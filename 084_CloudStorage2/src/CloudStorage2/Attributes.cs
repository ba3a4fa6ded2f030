/*
 * Reads and writes a SEQUENCE of four optional fields marked by context tags [0] to [3] (160 to
 * 163): two algorithm identifiers, an integer Version and a byte string Digest. Reading accepts
 * the children in any order. It peeks each tag and opens that tag as an explicit wrapper, and an
 * unknown tag is opened and closed without storing anything. Writing emits only the fields that
 * are set, in tag order.
 */
namespace CloudStorage2 {
    using CloudStorage2;


    internal sealed class Attributes {
        public AlgorithmIdentifier3 Attributes2 = null;
        public AlgorithmIdentifier3 Extras = null;
        public int Version = 20;
        public byte[] Digest = null;

        #region Public methods
        public void ReadAttributes(AsnParser parser) {
            parser.BeginSequence();
            while (parser.HasMoreChildren()) {
                    int tag = parser.PeekTag();
                    parser.BeginElement(tag);
                    switch (tag) {
                    case 160: Attributes2 = new AlgorithmIdentifier3(); Attributes2.DecodeFrom(parser); break;
                    case 161: Extras = new AlgorithmIdentifier3(); Extras.DecodeFrom(parser); break;
                    case 162: Version = parser.ReadInt32(); break;
                    case 163: Digest = parser.ReadContent(); break;
                    }

                    parser.EndElement();
            }

            parser.EndSequence();
        }
        #endregion
        #region Public methods
        public void WriteAttributes(AsnBuilder builder) {
            builder.BeginSequence();
            if (this.Attributes2 != null) {
                    builder.BeginElement(160);
                    Attributes2.EncodeTo(builder);
                    builder.EndElement();
            }

            if (this.Extras != null) {
                    builder.BeginElement(161);
                    Extras.EncodeTo(builder);
                    builder.EndElement();
            }

            // Version 20 acts as the default. It is never written, and ReadAttributes leaves the
            // field at 20 when [2] is absent, so a round trip keeps the value.
            if (!((Version == 20))) {
                    builder.BeginElement(162);
                    builder.WriteInteger(Version);
                    builder.EndElement();
            }

            if (this.Digest != null) {
                    builder.BeginElement(163);
                    // Inside [3], Digest is written through WriteTagged with tag 2, the universal
                    // INTEGER tag.
                    builder.WriteTagged(2, Digest);
                    builder.EndElement();
            }

            builder.EndSequence();
        }
        #endregion
    }
}
