/*
 * Carries descriptive properties of one stored item: a size plus path, content disposition,
 * content encoding, cache control and last-modified text. Values are read and written through
 * Get/Set pairs. The constructor calls Reset, which restores the initial state. Clone builds a
 * separate instance rather than copying fields in place.
 */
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
            // -1 marks the size as not yet known, which keeps it apart from a real size of 0.
            size = -1;
            this.path.Reset();
            this.contentDisposition.Reset();
            this.contentEncoding.Reset();
            this.cacheControl.Reset();
            this.lastModified.Reset();
        }
        public String GetPath()
        {
            return this.path.AsString();
        }

        public void SetPath(String text)
        {
            this.path.SetTo(text);
        }
        public String GetContentDisposition()
        {
            return this.contentDisposition.AsString();
        }

        public void SetContentDisposition(String text)
        {
            this.contentDisposition.SetTo(text);
        }
        public String GetContentEncoding()
        {
            return this.contentEncoding.AsString();
        }

        public void SetContentEncoding(String text)
        {
            this.contentEncoding.SetTo(text);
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
            return this.cacheControl.AsString();
        }

        public void SetCacheControl(String text)
        {
            this.cacheControl.SetTo(text);
        }
        public String GetLastModified()
        {
            return this.lastModified.AsString();
        }

        public void SetLastModified(String text)
        {
            this.lastModified.SetTo(text);
        }
        #region ICloneable Members

        public object Clone()
        {
            // The fresh object gets its own TextBuffer fields from its initializers, and each
            // value is then copied in through the setters. Later Set calls on the copy or on the
            // original therefore never reach the other object's buffers.
            BlobProperties copy = new BlobProperties();
            copy.SetSize(size);
            copy.SetPath(GetPath());
            copy.SetContentDisposition(GetContentDisposition());
            copy.SetContentEncoding(GetContentEncoding());
            copy.SetCacheControl(GetCacheControl());
            copy.SetLastModified(GetLastModified());
            return copy;
        }

        #endregion
    }
}
