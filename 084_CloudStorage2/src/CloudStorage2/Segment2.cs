/*
 * Describes a segment by a start and end offset, both long, with five text fields held in separate
 * TextBuilder3 instances: primary, secondary, tertiary, notes and reference. The full constructor
 * and the setters write the fields, and the getters return the texts as strings and the offsets as
 * raw values. ResetSegment clears all seven and serves the parameterless constructor, and Clone
 * produces an independent copy.
 */
namespace CloudStorage2
{
    internal sealed class Segment2 : System.ICloneable
    {
        /// <summary>
        /// Neither the constructor nor SetStartOffset and SetEndOffset compare the two offsets, so
        /// a segment with start 10 and end 4 is stored as given.
        /// </summary>
        private long startOffset;
        private long endOffset;
        private TextBuilder3 primaryText = new TextBuilder3();
        private TextBuilder3 secondaryText = new TextBuilder3();
        private TextBuilder3 tertiaryText = new TextBuilder3();
        private TextBuilder3 notes = new TextBuilder3();
        private TextBuilder3 reference = new TextBuilder3();
        /// <summary>
        /// The two offsets sit between the third text and notes in the parameter list, unlike the
        /// field order, so positional calls must place start and end fourth and fifth.
        /// </summary>
        public Segment2(string primary, string secondary, string tertiary, long start, long end, string notesText, string referenceText)
        {
            primaryText.SetTo(primary);
            secondaryText.SetTo(secondary);
            tertiaryText.SetTo(tertiary);
            notes.SetTo(notesText);
            reference.SetTo(referenceText);
            startOffset = start;
            endOffset = end;
        }
        public Segment2()
        {
            this.ResetSegment();
        }
        public void ResetSegment()
        {
            primaryText.Reset();
            secondaryText.Reset();
            tertiaryText.Reset();
            notes.Reset();
            reference.Reset();
            startOffset = 0;
            endOffset = 0;
        }
        public string GetPrimaryText()
        {
            return primaryText.AsString();
        }
        public string GetSecondaryText()
        {
            return secondaryText.AsString();
        }
        public string GetTertiaryText()
        {
            return tertiaryText.AsString();
        }
        public string GetNotes()
        {
            return notes.AsString();
        }
        public string GetReference()
        {
            return reference.AsString();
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
            primaryText.SetTo(value);
        }
        public void SetSecondaryText(string value)
        {
            secondaryText.SetTo(value);
        }
        public void SetTertiaryText(string value)
        {
            tertiaryText.SetTo(value);
        }
        public void SetNotes(string value)
        {
            notes.SetTo(value);
        }
        public void SetReference(string value)
        {
            reference.SetTo(value);
        }
        public void SetStartOffset(long value)
        {
            startOffset = value;
        }
        public void SetEndOffset(long value)
        {
            endOffset = value;
        }
        public object Clone()
        {
            // Argument order mirrors the constructor, offsets fourth and fifth; the copy gets its
            // own builders, so editing its text does not affect this segment.
            return new Segment2(primaryText.AsString(), secondaryText.AsString(), tertiaryText.AsString(), startOffset, endOffset, notes.AsString(), reference.AsString());
        }
    }
}
