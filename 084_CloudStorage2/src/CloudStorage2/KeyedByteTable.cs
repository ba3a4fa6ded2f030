/*
 * Maps int keys to byte arrays through two parallel lists that must stay the same length.
 */
namespace CloudStorage2 {
    internal sealed class KeyedByteTable {
        /// <summary>
        /// Linear search that returns the value of the first matching key, so later duplicates are
        /// never found. It returns null when the key is absent.
        /// </summary>
        public byte[] Find(int key) {
            for (int b = 0; b < Keys.Count; b++) {
                if (Keys[b] == key) {
                    return Values[b];
                }
            }
            return null;
        }
        public System.Collections.Generic.List<int> Keys = new System.Collections.Generic.List<int>();
        public System.Collections.Generic.List<byte[]> Values = new System.Collections.Generic.List<byte[]>();
    }
}
