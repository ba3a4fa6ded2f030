/*
 * Last-in, first-out stack of ints on an array that starts at 16 slots and doubles when it fills.
 */
namespace CloudStorage2 {
    internal sealed class IntStack2 {
        /// <summary>
        /// Only the count is reset; the array keeps its grown size.
        /// </summary>
        public void Clear() {
            count = 0;
        }
        public void Push(int value) {
            // The write comes first and growth follows as soon as the array is full, so a free
            // slot is always ready for the next push.
            items[count++] = value;
            if (count == capacity) {
                capacity *= 2;
                int[] grown = new int[capacity];
                System.Array.Copy(items, 0, grown, 0, count);
                items = grown;
            }
        }
        public int Pop() {
            count--;
            return items[count];
        }
        public int Peek() {
            return items[count - 1];
        }
        public int Count() {
            return count;
        }
        private int[] items = new int[16];
        private int capacity = 16;
        private int count = 0;
    }
}
