/*
 * Holds a count and a label kept in a TextBuilder3, with getters, setters, a reset to zero and
 * empty text, and a Clone that builds a new Badge from the current values.
 */
namespace CloudStorage2
{
    internal sealed class Badge : System.ICloneable
    {
        private int count;
        private TextBuilder3 label = new TextBuilder3();
        public Badge(int countValue, string labelText)
        {
            this.label.SetTo(labelText);
            count = countValue;
        }
        public Badge()
        {
            this.ResetBadge();
        }
        public void ResetBadge()
        {
            this.label.Reset();
            count = 0;
        }
        public string GetLabel()
        {
            return this.label.AsString();
        }
        public int GetCount()
        {
            return count;
        }
        public void SetLabel(string value)
        {
            this.label.SetTo(value);
        }
        public void SetCount(int value)
        {
            count = value;
        }
        /// <summary>
        /// The clone gets its own TextBuilder3 from the field initializer, so later label edits on
        /// either copy leave the other unchanged.
        /// </summary>
        public object Clone()
        {
            return new Badge(count, this.label.AsString());
        }
    }
}
