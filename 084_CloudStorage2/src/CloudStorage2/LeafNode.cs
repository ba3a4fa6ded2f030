/*
 * Extends PathNode2 with an owning engine, two text buffers and a size; the constructor only
 * forwards depth, offset and buffer to the base.
 */
namespace CloudStorage2 {
    internal sealed class LeafNode : PathNode2 {
        public CryptoEngine Owner = null;
        public TextBuilder3 Left = new TextBuilder3();
        public TextBuilder3 Right = new TextBuilder3();
        public int Size = 0;
        public LeafNode(int depth, int offset, TextBuilder3 buffer) : base(depth, offset, buffer) {
        }
    }
}
