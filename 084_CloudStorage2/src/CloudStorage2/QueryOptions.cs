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
            maxResults = -1;
            this.prefix.Q();
            this.delimiter.Q();
            this.marker.Q();
        }
        public String GetPrefix()
        {
            return this.prefix.R();
        }

        public void SetPrefix(String text)
        {
            this.prefix.K(text);
        }
        public String GetDelimiter()
        {
            return this.delimiter.R();
        }

        public void SetDelimiter(String text)
        {
            this.delimiter.K(text);
        }
        public String GetMarker()
        {
            return this.marker.R();
        }

        public void SetMarker(String text)
        {
            this.marker.K(text);
        }
        public long GetMaxResults()
        {
            return maxResults;
        }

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
