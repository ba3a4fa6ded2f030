/*
 * Holds a status entry as five flags, two int fields (priority and weight) and four text fields in
 * TextBuffers, with Get and Set pairs that copy text in with SetTo and out with AsString.
 * ResetRecord, which the constructor runs, clears everything, and CloneRecord produces a copy
 * whose buffers are separate objects.
 */
namespace CloudStorage2
{
    internal sealed class StatusRecord2
    {
        private bool ready;
        private bool open;
        private bool pending;
        private bool hidden;
        private int priority;
        private int weight;
        private bool dirty;
        private TextBuffer code = new TextBuffer();
        private TextBuffer description = new TextBuffer();
        private TextBuffer summary = new TextBuffer();
        private TextBuffer tag = new TextBuffer();
        public StatusRecord2()
        {
            this.ResetRecord();
        }
        public void ResetRecord()
        {
            // Every flag resets to false and both numbers to 0; unlike the counter and profile
            // records, no field here starts at -1.
            ready = false;
            open = false;
            pending = false;
            hidden = false;
            priority = 0;
            weight = 0;
            dirty = false;
            // A new TextBuffer field needs a Reset line here and a CopyBuffer line in CloneRecord,
            // or reset and clone would skip it.
            code.Reset();
            description.Reset();
            summary.Reset();
            tag.Reset();
        }
        public string GetCode()
        {
            return code.AsString();
        }
        public void SetCode(string value)
        {
            code.SetTo(value);
        }
        public bool IsReady()
        {
            return ready;
        }
        public void SetReady(bool value)
        {
            ready = value;
        }
        public bool IsOpen()
        {
            return open;
        }
        public void SetOpen(bool value)
        {
            open = value;
        }
        public bool IsPending()
        {
            return pending;
        }
        public void SetPending(bool value)
        {
            pending = value;
        }
        public bool IsHidden()
        {
            return hidden;
        }
        public void SetHidden(bool value)
        {
            hidden = value;
        }
        public int GetPriority()
        {
            return priority;
        }
        /// <summary>
        /// priority and weight are stored as given with no range check, and nothing here combines
        /// or compares them.
        /// </summary>
        public void SetPriority(int value)
        {
            priority = value;
        }
        public string GetDescription()
        {
            return description.AsString();
        }
        public void SetDescription(string value)
        {
            description.SetTo(value);
        }
        public string GetSummary()
        {
            return summary.AsString();
        }
        public void SetSummary(string value)
        {
            summary.SetTo(value);
        }
        public int GetWeight()
        {
            return weight;
        }
        public void SetWeight(int value)
        {
            weight = value;
        }
        public bool IsDirty()
        {
            return dirty;
        }
        public void SetDirty(bool value)
        {
            dirty = value;
        }
        public string GetTag()
        {
            return tag.AsString();
        }
        public void SetTag(string value)
        {
            tag.SetTo(value);
        }
        /// <summary>
        /// MemberwiseClone copies the bool and int fields; the code, description, summary and tag
        /// buffers are then replaced with new buffers holding the same text, so the clone and the
        /// original change independently.
        /// </summary>
        public object CloneRecord()
        {
            // The cast always succeeds because MemberwiseClone returns an object of this same
            // runtime type; the seven scalars are copied here and the buffers below.
            StatusRecord2 clone = (StatusRecord2)MemberwiseClone();
            clone.code = CopyBuffer(code);
            clone.description = CopyBuffer(description);
            clone.summary = CopyBuffer(summary);
            clone.tag = CopyBuffer(tag);
            // Returned as object, so callers cast it to StatusRecord2.
            return clone;
        }
        /// <summary>
        /// Same private helper as in ProfileRecord: a new buffer filled from the source's AsString
        /// result, only reading the source.
        /// </summary>
        private static TextBuffer CopyBuffer(TextBuffer source)
        {
            TextBuffer copy = new TextBuffer();
            copy.SetTo(source.AsString());
            return copy;
        }
    }
}
