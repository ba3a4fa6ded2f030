/*
 * Holds a key type number with its key bytes and initialisation vector bytes.
 */
namespace CloudStorage2 {
    internal sealed class EncryptionKey {
        public int KeyType;
        public byte[] Key;
        public byte[] InitVector;
    }
}
