using System;

namespace CloudStorage2
{
    internal sealed class BlobProperties : ICloneable
    {
        private long size;

        private TextBuffer path = new TextBuffer();
        private TextBuffer contentDisposition = new TextBuffer();
        private TextBuffer contentEncoding = new TextBuffer();
        private TextBuffer cacheControl = new TextBuffer();
        private TextBuffer lastModified = new TextBuffer();

        public BlobProperties()
        {
            Reset();
        }

        public void Reset()
        {
            size = -1;
            this.path.Q();
            this.contentDisposition.Q();
            this.contentEncoding.Q();
            this.cacheControl.Q();
            this.lastModified.Q();
        }
        public String GetPath()
        {
            return this.path.R();
        }

        public void SetPath(String text)
        {
            this.path.K(text);
        }
        public String GetContentDisposition()
        {
            return this.contentDisposition.R();
        }

        public void SetContentDisposition(String text)
        {
            this.contentDisposition.K(text);
        }
        public String GetContentEncoding()
        {
            return this.contentEncoding.R();
        }

        public void SetContentEncoding(String text)
        {
            this.contentEncoding.K(text);
        }
        public long GetSize()
        {
            return size;
        }

        public void SetSize(long value)
        {
            size = value;
        }
        public String GetCacheControl()
        {
            return this.cacheControl.R();
        }

        public void SetCacheControl(String text)
        {
            this.cacheControl.K(text);
        }
        public String GetLastModified()
        {
            return this.lastModified.R();
        }

        public void SetLastModified(String text)
        {
            this.lastModified.K(text);
        }
        #region ICloneable Members

        public object Clone()
        {
            return this.MemberwiseClone();
        }

        #endregion
    }
}
