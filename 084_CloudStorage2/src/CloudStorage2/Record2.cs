/*
 * Holds one record: numeric fields plus six text fields, each kept in its own TextBuffer and read
 * or written as a string. Reset returns every field to zero or an empty buffer. CopyFrom copies
 * another record's values field by field. Clone instead makes a shallow copy.
 */
using System;

namespace CloudStorage2
{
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

        /// <summary>
        /// The constructor also calls this, so a new record and a reset record start in the same
        /// state.
        /// </summary>
        public void Reset()
        {
            id = 0L;
            startTime = 0L;
            endTime = 0L;
            length = 0L;
            level = 0;
            stamp = 0L;
            order = 0;

            name.Reset();
            key.Reset();
            label.Reset();
            text.Reset();
            note.Reset();
            tag.Reset();
        }

        public long GetId() => id;
        public void SetId(long value) => id = value;

        public long GetStartTime() => startTime;
        public void SetStartTime(long value) => startTime = value;

        public long GetEndTime() => endTime;
        public void SetEndTime(long value) => endTime = value;

        public string GetName() => name.AsString();
        public void SetName(string value) => name.SetTo(value);

        public long GetLength() => length;
        public void SetLength(long value) => length = value;

        public string GetKey() => key.AsString();
        public void SetKey(string value) => key.SetTo(value);

        public string GetLabel() => label.AsString();
        public void SetLabel(string value) => label.SetTo(value);

        public string GetText() => text.AsString();
        public void SetText(string value) => text.SetTo(value);

        /// <summary>
        /// The text becomes value followed by the current key. For example, with key "ab",
        /// SetTextAndKey("x") leaves text as "xab".
        /// </summary>
        internal void SetTextAndKey(string value)
        {
            // When the key holds no characters, nothing changes, and text keeps its earlier value.
            if (key.CharCount() == 0) return;

            text.SetTo(value);
            text.AppendText(key.AsString());
        }

        public string GetNote() => note.AsString();
        public void SetNote(string value) => note.SetTo(value);

        public int GetLevel() => level;
        public void SetLevel(int value) => level = value;

        public long GetStamp() => stamp;
        public void SetStamp(long value) => stamp = value;

        public string GetTag() => tag.AsString();
        public void SetTag(string value) => tag.SetTo(value);

        public int GetOrder() => order;
        public void SetOrder(int value) => order = value;

        /// <summary>
        /// A shallow copy: the clone and the original share the same six TextBuffer objects, and
        /// only the numeric fields are separate.
        /// </summary>
        public object Clone() => MemberwiseClone();

        /// <summary>
        /// All thirteen fields go through their getters and setters. The text fields therefore pass
        /// as strings into this record's own buffers, so nothing here is shared with other, unlike
        /// Clone.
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
