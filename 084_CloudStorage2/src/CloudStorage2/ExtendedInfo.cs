/*
 * Decodes an implicitly tagged structure whose outer tag is given by the caller. All its fields
 * are required and are read in this order: integer Version, a DataChoice inside an explicit [0], a
 * byte string inside an explicit [1], an algorithm identifier, and a SEQUENCE of RecipientWrapper
 * items. Items gains one entry per child of that sequence and is never cleared.
 */
namespace CloudStorage2 {
    using System.Collections.Generic;


    internal sealed class ExtendedInfo {
        public int Version = 3;
        public DataChoice Choice = new DataChoice();
        public byte[] Payload = null;
        public AlgorithmIdentifier3 Certificates = new AlgorithmIdentifier3();
        public List<RecipientWrapper> Items = new List<RecipientWrapper>();

        #region Public methods
        public void ReadExtended(AsnParser parser, int tag) {
            parser.BeginElement(tag);
            this.Version = parser.ReadInt32();
            parser.BeginElement(160);
            Choice.ReadDataChoice(parser);
            parser.EndElement();
            parser.BeginElement(161);
            Payload = parser.ReadContent();
            parser.EndElement();
            Certificates.DecodeFrom(parser);
            parser.BeginSequence();
            while (parser.HasMoreChildren()) {
                    RecipientWrapper wrapper = new RecipientWrapper();
                    wrapper.ReadWrapper(parser);
                    Items.Add(wrapper);

            }

            parser.EndSequence();
            parser.EndElement();
        }
        #endregion
    }
}
