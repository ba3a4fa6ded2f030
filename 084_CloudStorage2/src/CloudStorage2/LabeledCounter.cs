/*
 * Pairs an integer index and count with a text label held in a TextBuffer; both constructors run
 * ResetCounter first, the label can be copied into another buffer through AppendBase64, and
 * CloneCounter makes a shallow copy.
 */
namespace CloudStorage2
{
    internal sealed class LabeledCounter
    {
        private int index;
        private int count;
        private TextBuffer label = new TextBuffer();
        public LabeledCounter()
        {
            this.ResetCounter();
        }
        public LabeledCounter(string label, int count)
        {
            this.ResetCounter();
            SetLabel(label);
            this.SetCount(count);
        }
        public void ResetCounter()
        {
            // A reset or freshly built counter reports index -1 and count 0, and the two-argument
            // constructor leaves index at -1.
            index = -1;
            count = 0;
            label.Reset();
        }
        public void CopyLabelInto(TextBuffer target)
        {
            target.Reset();
            target.AppendBase64(label.AsString(), label.CharCount());
        }
        public string GetLabel()
        {
            return label.AsString();
        }
        public void SetLabel(string value)
        {
            label.SetTo(value);
        }
        public int GetIndex()
        {
            return index;
        }
        public void SetIndex(int value)
        {
            index = value;
        }
        public int GetCount()
        {
            return count;
        }
        public void SetCount(int value)
        {
            count = value;
        }
        public object CloneCounter()
        {
            // MemberwiseClone copies index and count by value, but the clone shares this object's
            // label TextBuffer.
            return MemberwiseClone();
        }
    }
}
