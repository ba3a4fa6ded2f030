/*
 * Pairs an Id and an Index, both -1 until set, with a pending text buffer.
 */
namespace CloudStorage2 {
    internal sealed class KeyCacheEntry {
        public int Id = -1;
        public int Index = -1;
        public TextBuilder3 Pending = new TextBuilder3();
    }
}
