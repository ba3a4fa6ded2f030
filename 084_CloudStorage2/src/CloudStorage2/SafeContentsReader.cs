/*
 * Decodes a SEQUENCE of ContentItem entries, decoding each in turn and adding it to Items, which
 * stays empty for an empty sequence.
 */
using System.Collections.Generic;

namespace CloudStorage2 {
    internal sealed class SafeContentsReader
    {
        public void Decode(AsnReader reader)
        {
            reader.BeginSequence();
            while (reader.HasMoreChildren())
            {
                ContentItem item = new ContentItem();
                item.Decode(reader);
                Items.Add(item);
            }
            reader.EndSequence();
        }

        public List<ContentItem> Items = new List<ContentItem>();
    }
}
