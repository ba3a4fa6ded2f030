/*
 * Holds one name/value pair of text, with the name and the value each in a TextBuffer filled by
 * the two-argument constructor or by SetName and SetValue.
 */
using System;

namespace CloudStorage2
{
    internal sealed class MetadataPair : ICloneable
    {
        private TextBuffer name = new TextBuffer();
        private TextBuffer value = new TextBuffer();

        /// <summary>
        /// Leaves both buffers as their field initializers created them; nothing is set until a
        /// setter is called.
        /// </summary>
        public MetadataPair()
        {
        }

        public MetadataPair(string nameText, string valueText)
        {
            this.name.SetTo(nameText);
            this.value.SetTo(valueText);
        }

        public String GetName()
        {
            return name.AsString();
        }

        public void SetName(String text)
        {
            this.name.SetTo(text);
        }

        public String GetValue()
        {
            return this.value.AsString();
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
