using System;

namespace CloudStorage2
{
    internal sealed class RequestHeaders : ICloneable
    {
        private long contentLength;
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

            this.date.Q();
            this.contentType.Q();
            this.contentMd5.Q();
            this.range.Q();
            this.ifMatch.Q();
            this.contentLanguage.Q();
            this.authorization.Q();
        }
        public String GetDate()
        {
            return this.date.R();
        }

        public void SetDate(String text)
        {
            this.date.K(text);
        }
        public String GetContentType()
        {
            return this.contentType.R();
        }

        public void SetContentType(String text)
        {
            this.contentType.K(text);
        }
        public String GetContentMd5()
        {
            return this.contentMd5.R();
        }

        public void SetContentMd5(String text)
        {
            this.contentMd5.K(text);
        }
        public String GetRange()
        {
            return this.range.R();
        }

        public void SetRange(String text)
        {
            this.range.K(text);
        }
        public String GetIfMatch()
        {
            return this.ifMatch.R();
        }

        public void SetIfMatch(String text)
        {
            this.ifMatch.K(text);
        }
        public String GetContentLanguage()
        {
            return this.contentLanguage.R();
        }

        public void SetContentLanguage(String text)
        {
            this.contentLanguage.K(text);
        }
        public String GetAuthorization()
        {
            return this.authorization.R();
        }

        public void SetAuthorization(String text)
        {
            this.authorization.K(text);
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
