/*
 * Keeps a stack of path levels and renders it as a slash-separated path. Each level has a name, an
 * integer flag and a running count. Three parallel arrays share one size and capacity. The counts
 * number siblings at each depth, and popping a parent clears its children's counter.
 */
namespace CloudStorage2 {
    internal sealed class ComponentStack {
        public void Push(string name) {
            // When the stack is full, all three arrays are doubled together so they keep the same
            // capacity, and the live slots are copied across.
            if (size == this.capacity) {
                this.capacity *= 2;
                string[] grownNames = new string[this.capacity];
                System.Array.Copy(names, 0, grownNames, 0, size);
                names = grownNames;
                int[] grownFlags = new int[this.capacity];
                System.Array.Copy(flags, 0, grownFlags, 0, size);
                flags = grownFlags;
                int[] grownCounts = new int[this.capacity];
                System.Array.Copy(counts, 0, grownCounts, 0, size);
                counts = grownCounts;
            }
            // Counts the entries pushed at this depth since the parent level was pushed; the value
            // survives Pop of this level. Example: Push a, Push b, Pop, Push c leaves counts[1] at
            // 2.
            counts[size]++;
            names[size] = name;
            flags[size] = 0;
            size++;
        }
        public void Pop() {
            // Clears the counter one level below the entry being popped, so the next entry at this
            // depth numbers its children from 1 again. The guard skips the write when that slot is
            // past the arrays' end.
            if (size < this.capacity) counts[size] = 0;
            size--;
        }
        /// <summary>
        /// The mode value is only stored and returned; no other member reads it.
        /// </summary>
        public void SetMode(int value) {
            this.mode = value;
        }
        public int GetMode() {
            return this.mode;
        }
        public string Peek() {
            return names[size - 1];
        }
        public string GetAt(int index) {
            return names[index];
        }
        public void SetTopFlag(int value) {
            flags[size - 1] = value;
        }
        public int GetFlag(int index) {
            return flags[index];
        }
        public void IncrementTopFlag() {
            flags[size - 1]++;
        }
        public int FlagAt(int index) { return GetFlag(index); }
        public string NameAt(int index) { return GetAt(index); }
        public int LevelCount() { return Depth(); }
        public int Depth() {
            return size;
        }
        /// <summary>
        /// A named level adds "/name" and an unnamed level adds "/[count]". For example, levels "a"
        /// and "" with counts 1 and 2 give "/a/[2]", and an empty stack gives "".
        /// </summary>
        public string BuildPath() {
            string path = "";
            for (int i = 0; i < size; i++) {
                if (names[i].Length > 0) {
                    path = path + "/" + names[i];
                } else {
                    path = path + "/[" + counts[i].ToString() + "]";
                }
            }
            return path;
        }
        private string[] names = new string[16];
        private int[] flags = new int[16];
        private int[] counts = new int[16];
        private int capacity = 16;
        private int size = 0;
        private int mode = 0;
    }
}
