/*
 * Keeps a journal of entries as three parallel lists filled together by Append, plus a set of
 * scalar positions read and written through plain accessors. A selected row index points into all
 * three lists at once, so the Selected* methods return one row's time, label and value.
 */
using System;

namespace CloudStorage2
{
    internal sealed class Journal : ICloneable
    {
        private long cursor;
        private long anchor;
        private long marker;
        private long total;
        private long pendingMark;
        private long offset;
        private int selected;

        /// <summary>
        /// Index i in times, labels and values is one entry; only Append adds to them, one item to
        /// each list, so all three stay the same length.
        /// </summary>
        private LongList times = new LongList();
        private ValueList labels = new ValueList();
        private LongList values = new LongList();

        public Journal()
        {
            Reset();
        }

        public void Reset()
        {
            cursor = 0L;
            anchor = 0L;
            // Here -1 stands for no marker, and the same holds for pendingMark and for selected.
            marker = -1L;
            total = 0L;
            pendingMark = -1L;
            offset = 0L;
            selected = -1;

            labels.Clear();
            times.Reset();
            values.Reset();
        }

        internal void Append(long time, string label, long value)
        {
            times.Add(time);
            labels.AddText(label);
            values.Add(value);
        }

        public long GetCursor() => cursor;
        public void SetCursor(long value) => cursor = value;

        public long GetAnchor() => anchor;
        public void SetAnchor(long value) => anchor = value;

        public long GetMarker() => marker;
        public void SetMarker(long value) => marker = value;

        public long GetTotal() => total;
        public void SetTotal(long value) => total = value;

        public long GetPendingMark() => pendingMark;
        public void SetPendingMark(long value) => pendingMark = value;

        public long GetOffset() => offset;
        public void SetOffset(long value) => offset = value;

        /// <summary>
        /// With no selection this returns -1, SelectedLabel returns an empty string and
        /// SelectedValue returns 0.
        /// </summary>
        public long SelectedTime() => selected > -1 ? times.GetItem(selected) : -1;

        public int Count() => times.GetCount();

        public int GetSelected() => selected;
        public void SetSelected(int index)
        {
            // An index outside -1 to Count()-1 is ignored and the old selection stays; -1 clears
            // the selection.
            if (index >= -1 && index < Count())
                selected = index;
        }
        public string SelectedLabel() => selected > -1 ? labels.GetText(selected) : "";
        public long SelectedValue() => selected > -1 ? values.GetItem(selected) : 0L;

        /// <summary>
        /// MemberwiseClone copies the scalars but not the lists, so the clone and the original hold
        /// the same three list objects.
        /// </summary>
        public object Clone() => MemberwiseClone();
    }
}
