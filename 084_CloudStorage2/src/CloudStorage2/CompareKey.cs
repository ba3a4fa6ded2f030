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
            primary.K(primaryText);
            secondary.K(secondaryText);
        }

        public string GetPrimary() {
            return primary.R();
        }

        public void SetPrimary(string value) {
            primary.K(value);
        }

        public void SetPrimaryIndexed(string value, int index) {
            primary.o(value, index);
        }

        public void SetPrimaryPair(string first, string second) {
            primary.u(first, second);
        }

        public string GetSecondary() {
            return secondary.R();
        }

        public void SetSecondary(string value) {
            secondary.K(value);
        }

        public void SetSecondaryIndex(int value) {
            secondary.Q();
            secondary.v(value);
        }

        public void SetSecondaryNumber(long value) {
            secondary.C(value);
        }

        /// <summary>
        /// MemberwiseClone is shallow, so the clone shares the same primary and secondary
        /// TextBuffer objects with this key, and a setter called on either key changes both.
        /// </summary>
        public virtual object Clone() {
            return this.MemberwiseClone();
        }

        internal void AppendSecondary(string value) {
            secondary.y(value);
        }

        internal int Compare(CompareKey other, bool alternate) {
            return CompareParts(primary.R(), secondary.R(), other.primary.R(), other.secondary.R(), alternate);
        }

        internal static int CompareParts(string primaryA, string secondaryA, string primaryB, string secondaryB, bool alternate) {
            // The same mode is used for both parts, so two keys are never ordered by a mix of
            // comparison modes.
            int i = alternate ? TextBuffer.n(primaryA, primaryB) : TextBuffer.M(primaryA, primaryB);

            // The secondary parts are compared only when the primary parts tie, so they decide
            // only the order among keys with equal primaries.
            return i == 0 ? alternate ? TextBuffer.n(secondaryA, secondaryB) : TextBuffer.M(secondaryA, secondaryB) : i;
        }
    }
}
