/*
 * Holds one named block from the capaths section. FromRealms[i] and ToRealms[i] are the key and
 * value of that block's i-th line.
 */
namespace CloudStorage2 {
    internal sealed class CapathEntry {
        public string Name = "";
        public System.Collections.Generic.List<string> FromRealms = new System.Collections.Generic.List<string>();
        public System.Collections.Generic.List<string> ToRealms = new System.Collections.Generic.List<string>();
    }
}
