/*
 * Holds listing options: a maximum result count plus prefix, delimiter and marker text. Reset, run
 * by the constructor, sets maxResults to -1 and restores the buffers. Clone returns a
 * MemberwiseClone copy.
 */
using System;
using CloudStorage2;

namespace CloudStorage2
{
    internal sealed class QueryOptions : ICloneable
    {
        private long maxResults;
        private TextBuffer prefix = new TextBuffer();
        private TextBuffer delimiter = new TextBuffer();
        private TextBuffer marker = new TextBuffer();

        public QueryOptions()
        {
            Reset();
        }

        public void Reset()
        {
            // -1 stands for no count having been set, which keeps it apart from an explicit count
            // such as 0.
            maxResults = -1;
            this.prefix.Reset();
            this.delimiter.Reset();
            this.marker.Reset();
        }
        public String GetPrefix()
        {
            return this.prefix.AsString();
        }

        public void SetPrefix(String text)
        {
            this.prefix.SetTo(text);
        }
        public String GetDelimiter()
        {
            return this.delimiter.AsString();
        }

        public void SetDelimiter(String text)
        {
            this.delimiter.SetTo(text);
        }
        public String GetMarker()
        {
            return this.marker.AsString();
        }

        public void SetMarker(String text)
        {
            this.marker.SetTo(text);
        }
        public long GetMaxResults()
        {
            return maxResults;
        }

        /// <summary>
        /// Stored as given; a negative value other than -1 is kept as it is and is not clamped.
        /// </summary>
        public void SetMaxResults(long count)
        {
            maxResults = count;
        }
        #region ICloneable Members

        public object Clone()
        {
            return this.MemberwiseClone();
        }

        #endregion
    }
}
