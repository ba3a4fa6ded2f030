using System;

namespace CloudStorage2
{
    internal sealed class KeyValue : ICloneable
    {
        private TextBuffer key = new TextBuffer();
        private TextBuffer value = new TextBuffer();

        public KeyValue()
        {
        }

        public KeyValue(string keyText, string valueText)
        {
            this.key.K(keyText);
            this.value.K(valueText);
        }

        public String GetKey()
        {
            return key.R();
        }

        public void SetKey(String text)
        {
            this.key.K(text);
        }

        public String GetValue()
        {
            return value.R();
        }

        public void SetValue(String text)
        {
            this.value.K(text);
        }

        #region ICloneable

        public object Clone()
        {
            return this.MemberwiseClone();
        }

        #endregion
    }
}
