/*
 * Pairs a key text with a value text, each held in its own TextBuffer and filled either by the
 * two-argument constructor or by SetKey and SetValue.
 */
using System;

namespace CloudStorage2
{
    internal sealed class KeyValue : ICloneable
    {
        private TextBuffer key = new TextBuffer();
        private TextBuffer value = new TextBuffer();

        /// <summary>
        /// Makes no SetTo call, so both buffers keep the state their field initializers gave them.
        /// </summary>
        public KeyValue()
        {
        }

        public KeyValue(string keyText, string valueText)
        {
            this.key.SetTo(keyText);
            this.value.SetTo(valueText);
        }

        public String GetKey()
        {
            return key.AsString();
        }

        public void SetKey(String text)
        {
            this.key.SetTo(text);
        }

        public String GetValue()
        {
            return value.AsString();
        }

        public void SetValue(String text)
        {
            this.value.SetTo(text);
        }

        #region ICloneable

        public object Clone()
        {
            return this.MemberwiseClone();
        }

        #endregion
    }
}
