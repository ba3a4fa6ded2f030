using System;

namespace CloudStorage2
{
    internal sealed class MetadataPair : ICloneable
    {
        private TextBuffer name = new TextBuffer();
        private TextBuffer value = new TextBuffer();

        public MetadataPair()
        {
        }

        public MetadataPair(string nameText, string valueText)
        {
            this.name.K(nameText);
            this.value.K(valueText);
        }

        public String GetName()
        {
            return name.R();
        }

        public void SetName(String text)
        {
            this.name.K(text);
        }

        public String GetValue()
        {
            return this.value.R();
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
