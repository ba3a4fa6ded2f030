/*
 * Decodes a SEQUENCE of ContentInfo2 entries and appends each to Items in order. An empty sequence
 * leaves Items empty, and because Items is never cleared, a second call adds to the earlier
 * results.
 */
namespace CloudStorage2 {
    using System.Collections.Generic;


    internal sealed class ContentInfoList {
        public List<ContentInfo2> Items = new List<ContentInfo2>();

        #region Public methods
        public void ReadList(AsnParser parser) {
            parser.BeginSequence();
            while (parser.HasMoreChildren()) {
                    ContentInfo2 item = new ContentInfo2();
                    item.ReadContentInfo(parser);
                    Items.Add(item);

            }

            parser.EndSequence();
        }
        #endregion
    }
}
