using System;

namespace CloudStorage2
{
    internal sealed class AccountInfo : ICloneable
    {
        private long startOffset;
        private long endOffset;

        private TextBuffer container = new TextBuffer();
        private TextBuffer blobName = new TextBuffer();
        private TextBuffer snapshot = new TextBuffer();
        private TextBuffer leaseId = new TextBuffer();
        private TextBuffer eTag = new TextBuffer();
        private TextBuffer contentMd5 = new TextBuffer();

        public AccountInfo()
        {
            this.Reset();
        }

        public void Reset()
        {
            this.startOffset = -1;
            this.endOffset = -1;

            this.container.Q();
            this.blobName.Q();
            this.snapshot.Q();
            this.leaseId.Q();
            this.eTag.Q();
            this.contentMd5.Q();
        }
        public String GetContainer()
        {
            return this.container.R();
        }

        public void SetContainer(String text)
        {
            this.container.K(text);
        }
        public String GetBlobName()
        {
            return this.blobName.R();
        }

        public void SetBlobName(String text)
        {
            this.blobName.K(text);
        }
        public String GetSnapshot()
        {
            return this.snapshot.R();
        }

        public void SetSnapshot(String text)
        {
            this.snapshot.K(text);
        }
        public String GetLeaseId()
        {
            return this.leaseId.R();
        }

        public void SetLeaseId(String text)
        {
            this.leaseId.K(text);
        }
        public String GetETag()
        {
            return this.eTag.R();
        }

        public void SetETag(String text)
        {
            this.eTag.K(text);
        }
        public String GetContentMd5()
        {
            return this.contentMd5.R();
        }

        public void SetContentMd5(String text)
        {
            this.contentMd5.K(text);
        }
        public long GetStartOffset()
        {
            return startOffset;
        }

        public void SetStartOffset(long offset)
        {
            startOffset = offset;
        }
        public long GetEndOffset()
        {
            return endOffset;
        }

        public void SetEndOffset(long offset)
        {
            endOffset = offset;
        }

        #region ICloneable Members

        public object Clone()
        {
            return this.MemberwiseClone();
        }

        #endregion
    }
}
