/*
 * Encoded bytes plus an offset that, above zero, marks indefinite-length content.
 */
namespace CloudStorage2 {
    internal sealed class EncodedBlock2 {
        internal byte[] Data;
        internal int IndefiniteOffset = 0;
    }
}
