namespace CloudStorage2
{
    /// <summary>
    /// Two long offsets plus five text fields. There is no check that start is at most end, so
    /// negative or reversed ranges are stored as given.
    /// </summary>
    internal sealed class Segment2 : System.ICloneable
    {
        private long startOffset;
        private long endOffset;
        private TextBuilder3 primaryText = new TextBuilder3();
        private TextBuilder3 secondaryText = new TextBuilder3();
        private TextBuilder3 tertiaryText = new TextBuilder3();
        private TextBuilder3 notes = new TextBuilder3();
        private TextBuilder3 reference = new TextBuilder3();
        /// <summary>
        /// Parameter order is not grouped: the offsets sit between the third text and notes. Keep
        /// Clone in sync with this order, or fields will be swapped silently.
        /// </summary>
        public Segment2(string primary, string secondary, string tertiary, long start, long end, string notesText, string referenceText)
        {
            primaryText.y(primary);
            secondaryText.y(secondary);
            tertiaryText.y(tertiary);
            notes.y(notesText);
            reference.y(referenceText);
            startOffset = start;
            endOffset = end;
        }
        public Segment2()
        {
            this.ResetSegment();
        }
        /// <summary>
        /// Both offsets return to 0, so a reset segment reads as the empty range from 0 to 0.
        /// </summary>
        public void ResetSegment()
        {
            primaryText.K();
            secondaryText.K();
            tertiaryText.K();
            notes.K();
            reference.K();
            startOffset = 0;
            endOffset = 0;
        }
        public string GetPrimaryText()
        {
            return primaryText.t();
        }
        public string GetSecondaryText()
        {
            return secondaryText.t();
        }
        public string GetTertiaryText()
        {
            return tertiaryText.t();
        }
        public string GetNotes()
        {
            return notes.t();
        }
        public string GetReference()
        {
            return reference.t();
        }
        public long GetStartOffset()
        {
            return startOffset;
        }
        public long GetEndOffset()
        {
            return endOffset;
        }
        public void SetPrimaryText(string value)
        {
            primaryText.y(value);
        }
        public void SetSecondaryText(string value)
        {
            secondaryText.y(value);
        }
        public void SetTertiaryText(string value)
        {
            tertiaryText.y(value);
        }
        public void SetNotes(string value)
        {
            notes.y(value);
        }
        public void SetReference(string value)
        {
            reference.y(value);
        }
        /// <summary>
        /// Start and end are set separately, so a caller can leave the range reversed between the
        /// two calls.
        /// </summary>
        public void SetStartOffset(long value)
        {
            startOffset = value;
        }
        public void SetEndOffset(long value)
        {
            endOffset = value;
        }
        /// <summary>
        /// Arguments follow the constructor order: three texts, start, end, notes, then reference.
        /// Each copy has its own TextBuilder3 objects.
        /// </summary>
        public object Clone()
        {
            return new Segment2(primaryText.t(), secondaryText.t(), tertiaryText.t(), startOffset, endOffset, notes.t(), reference.t());
        }
    }
}
