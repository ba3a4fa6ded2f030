using System;

namespace CloudStorage2
{
    /// <summary>
    /// Holds one item's fields; the six text fields are separate buffers, cleared by Reset and
    /// copied by value in CopyFrom.
    /// </summary>
    internal sealed class Record2 : ICloneable
    {
        private long id;
        private long startTime;
        private long endTime;
        private long length;
        private int level;
        private long stamp;
        private int order;

        private TextBuffer name = new TextBuffer();
        private TextBuffer key = new TextBuffer();
        private TextBuffer label = new TextBuffer();
        private TextBuffer text = new TextBuffer();
        private TextBuffer note = new TextBuffer();
        private TextBuffer tag = new TextBuffer();

        public Record2()
        {
            Reset();
        }

        public void Reset()
        {
            id = 0L;
            startTime = 0L;
            endTime = 0L;
            length = 0L;
            level = 0;
            stamp = 0L;
            order = 0;

            name.Q();
            key.Q();
            label.Q();
            text.Q();
            note.Q();
            tag.Q();
        }

        public long GetId() => id;
        public void SetId(long value) => id = value;

        public long GetStartTime() => startTime;
        public void SetStartTime(long value) => startTime = value;

        public long GetEndTime() => endTime;
        public void SetEndTime(long value) => endTime = value;

        public string GetName() => name.R();
        public void SetName(string value) => name.K(value);

        public long GetLength() => length;
        public void SetLength(long value) => length = value;

        public string GetKey() => key.R();
        public void SetKey(string value) => key.K(value);

        public string GetLabel() => label.R();
        public void SetLabel(string value) => label.K(value);

        public string GetText() => text.R();
        public void SetText(string value) => text.K(value);

        /// <summary>
        /// Does nothing while the key buffer is empty, so text is only replaced when a key has been
        /// set.
        /// </summary>
        internal void SetTextAndKey(string value)
        {
            if (key.C() == 0) return;

            // The value is stored first and the key applied after, so the order of these two calls
            // matters.
            text.K(value);
            text.y(key.R());
        }

        public string GetNote() => note.R();
        public void SetNote(string value) => note.K(value);

        public int GetLevel() => level;
        public void SetLevel(int value) => level = value;

        public long GetStamp() => stamp;
        public void SetStamp(long value) => stamp = value;

        public string GetTag() => tag.R();
        public void SetTag(string value) => tag.K(value);

        public int GetOrder() => order;
        public void SetOrder(int value) => order = value;

        /// <summary>
        /// The copy shares the same TextBuffer instances, so a later SetName or SetKey on either
        /// record changes both; use CopyFrom for independent text.
        /// </summary>
        public object Clone() => MemberwiseClone();

        /// <summary>
        /// Copies each field through the setters so text is written into this record's own buffers;
        /// other must not be null.
        /// </summary>
        public void CopyFrom(Record2 other)
        {
            SetId(other.GetId());
            SetStartTime(other.GetStartTime());
            SetEndTime(other.GetEndTime());
            SetName(other.GetName());
            SetLength(other.GetLength());
            SetKey(other.GetKey());
            SetLabel(other.GetLabel());
            SetText(other.GetText());
            SetNote(other.GetNote());
            SetLevel(other.GetLevel());
            SetStamp(other.GetStamp());
            SetTag(other.GetTag());
            SetOrder(other.GetOrder());
        }
    }
}
