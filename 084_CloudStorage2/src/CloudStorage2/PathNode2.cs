/*
 * Base node holding a depth, an offset and a caller-supplied text buffer set by the constructor,
 * plus a parent engine reference and its own pending buffer.
 */
namespace CloudStorage2 {
    internal class PathNode2 {
        public int Depth = -1;
        public int Offset = -1;
        public TextBuilder3 Buffer = null;
        public CryptoEngine Parent = null;
        public TextBuilder3 Pending = new TextBuilder3();
        public PathNode2(int depth, int offset, TextBuilder3 buffer) {
            Depth = depth;
            Offset = offset;
            Buffer = buffer;
        }
    }
}
