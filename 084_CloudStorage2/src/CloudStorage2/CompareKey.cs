/*
 * Holds a two-part key in two TextBuffer fields and orders keys by primary text, then secondary
 * text. Setters change the buffers in place. Compare reads both keys' buffers as strings and
 * passes them to CompareParts, where the alternate flag picks case-insensitive or exact comparison
 * for both parts.
 */
using System;

namespace CloudStorage2 {
    /// <summary>
    /// Summary description for Key.
    /// </summary>
    internal class CompareKey : ICloneable {
        private TextBuffer primary = new TextBuffer();
        private TextBuffer secondary = new TextBuffer();
        public CompareKey() {}
        public CompareKey(string primaryText, string secondaryText) {
            primary.SetTo(primaryText);
            secondary.SetTo(secondaryText);
        }

        public string GetPrimary() {
            return primary.AsString();
        }

        public void SetPrimary(string value) {
            primary.SetTo(value);
        }

        public void SetPrimaryIndexed(string value, int index) {
            primary.SetToStart(value, index);
        }

        public void SetPrimaryPair(string first, string second) {
            primary.ReplaceAll(first, second);
        }

        public string GetSecondary() {
            return secondary.AsString();
        }

        public void SetSecondary(string value) {
            secondary.SetTo(value);
        }

        public void SetSecondaryIndex(int value) {
            secondary.Reset();
            secondary.AppendInteger(value);
        }

        public void SetSecondaryNumber(long value) {
            secondary.SetToNumber(value);
        }

        /// <summary>
        /// MemberwiseClone copies only the field references, so the clone shares both TextBuffer
        /// objects with this key, and a later setter call on either key changes both.
        /// </summary>
        public virtual object Clone() {
            return this.MemberwiseClone();
        }

        internal void AppendSecondary(string value) {
            secondary.AppendText(value);
        }

        internal int Compare(CompareKey other, bool alternate) {
            return CompareParts(primary.AsString(), secondary.AsString(), other.primary.AsString(), other.secondary.AsString(), alternate);
        }

        internal static int CompareParts(string primaryA, string secondaryA, string primaryB, string secondaryB, bool alternate) {
            int i = alternate ? TextBuffer.CompareIgnoreCase(primaryA, primaryB) : TextBuffer.CompareExact(primaryA, primaryB);

            // The secondary parts matter only on a primary tie: for keys ("a","2") and ("a","1"),
            // i is 0, so the secondary comparison decides; otherwise i is returned unchanged.
            return i == 0 ? alternate ? TextBuffer.CompareIgnoreCase(secondaryA, secondaryB) : TextBuffer.CompareExact(secondaryA, secondaryB) : i;
        }
    }
}
