/*
 * Gathers the header values for one request: date, content type, content MD5, range, If-Match,
 * content language and authorization text, plus a content length and a retry count. Each value is
 * set and read through a Get/Set pair and stored as given. The constructor runs Reset, so a fresh
 * object and a reset one hold the same values. Clone gives a MemberwiseClone copy.
 */
using System;

namespace CloudStorage2
{
    internal sealed class RequestHeaders : ICloneable
    {
        /// <summary>
        /// Content length starts at 0 here, unlike the -1 used for unset sizes and lengths in
        /// BlobProperties and SharedKeyAuthorizer, so 0 is both the default and a real empty-body
        /// length.
        /// </summary>
        private long contentLength;
        /// <summary>
        /// Starts at 0 on Reset. SetRetryCount replaces the value outright, so a caller counting
        /// attempts must read it, add one and set it back.
        /// </summary>
        private int retryCount;
        private TextBuffer date = new TextBuffer();
        private TextBuffer contentType = new TextBuffer();
        private TextBuffer contentMd5 = new TextBuffer();
        private TextBuffer range = new TextBuffer();
        private TextBuffer ifMatch = new TextBuffer();
        private TextBuffer contentLanguage = new TextBuffer();
        private TextBuffer authorization = new TextBuffer();

        // initialize operation options to defaults
        public RequestHeaders()
        {
            Reset();
        }

        // initialize operation options to defaults
        public void Reset()
        {
            contentLength = 0;
            retryCount = 0;

            this.date.Reset();
            this.contentType.Reset();
            this.contentMd5.Reset();
            this.range.Reset();
            this.ifMatch.Reset();
            this.contentLanguage.Reset();
            this.authorization.Reset();
        }
        public String GetDate()
        {
            return this.date.AsString();
        }

        public void SetDate(String text)
        {
            this.date.SetTo(text);
        }
        public String GetContentType()
        {
            return this.contentType.AsString();
        }

        public void SetContentType(String text)
        {
            this.contentType.SetTo(text);
        }
        public String GetContentMd5()
        {
            return this.contentMd5.AsString();
        }

        public void SetContentMd5(String text)
        {
            this.contentMd5.SetTo(text);
        }
        public String GetRange()
        {
            return this.range.AsString();
        }

        public void SetRange(String text)
        {
            this.range.SetTo(text);
        }
        public String GetIfMatch()
        {
            return this.ifMatch.AsString();
        }

        public void SetIfMatch(String text)
        {
            this.ifMatch.SetTo(text);
        }
        public String GetContentLanguage()
        {
            return this.contentLanguage.AsString();
        }

        public void SetContentLanguage(String text)
        {
            this.contentLanguage.SetTo(text);
        }
        public String GetAuthorization()
        {
            return this.authorization.AsString();
        }

        /// <summary>
        /// Takes the finished header text as given; this class neither builds nor checks it.
        /// </summary>
        public void SetAuthorization(String text)
        {
            this.authorization.SetTo(text);
        }
        public long GetContentLength()
        {
            return contentLength;
        }

        public void SetContentLength(long length)
        {
            contentLength = length;
        }
        public int GetRetryCount()
        {
            return retryCount;
        }

        public void SetRetryCount(int count)
        {
            retryCount = count;
        }
        #region ICloneable Members

        public object Clone()
        {
            return this.MemberwiseClone();
        }

        #endregion
    }
}
