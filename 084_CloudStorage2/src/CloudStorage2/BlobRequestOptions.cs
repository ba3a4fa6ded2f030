using System;

namespace CloudStorage2
{
    //Blob service operation options
    internal sealed class BlobRequestOptions : ICloneable
    {
        private long rangeStart;
        private long rangeEnd;
        private long timeout;

        private TextBuffer containerName = new TextBuffer();
        private TextBuffer blobName = new TextBuffer();
        private TextBuffer copySource = new TextBuffer();
        private TextBuffer leaseId = new TextBuffer();

        private TextBuffer cacheControl = new TextBuffer();
        private TextBuffer destination = new TextBuffer();
        private TextBuffer continuation = new TextBuffer();

        public BlobRequestOptions()
        {
            Reset();
        }

        public void Reset()
        {
            rangeStart = -1;
            rangeEnd = -1;
            timeout = 0;

            this.containerName.Q();
            this.blobName.Q();
            this.copySource.Q();
            this.leaseId.Q();

            this.cacheControl.Q();
            this.destination.Q();
            this.continuation.Q();
        }
        public String GetContainerName()
        {
            return this.containerName.R();
        }

        public void SetContainerName(String text)
        {
            this.containerName.K(text);
        }
        public String GetBlobName()
        {
            return this.blobName.R();
        }

        public void SetBlobName(String text)
        {
            this.blobName.K(text);
        }
        public long GetRangeStart()
        {
            return rangeStart;
        }

        public void SetRangeStart(long offset)
        {
            rangeStart = offset;
        }
        public String GetCopySource()
        {
            return this.copySource.R();
        }

        public void SetCopySource(String text)
        {
            this.copySource.K(text);
        }
        public String GetLeaseId()
        {
            return this.leaseId.R();
        }

        public void SetLeaseId(String text)
        {
            this.leaseId.K(text);
        }
        public String GetCacheControl()
        {
            return this.cacheControl.R();
        }

        public void SetCacheControl(String text)
        {
            this.cacheControl.K(text);
        }
        public long GetRangeEnd()
        {
            return rangeEnd;
        }

        public void SetRangeEnd(long offset)
        {
            rangeEnd = offset;
        }
        public String GetDestination()
        {
            return this.destination.R();
        }

        public void SetDestination(String text)
        {
            this.destination.K(text);
        }
        public String GetContinuation()
        {
            return this.continuation.R();
        }

        public void SetContinuation(String text)
        {
            this.continuation.K(text);
        }
        public long GetTimeout()
        {
            return timeout;
        }

        public void SetTimeout(long value)
        {
            timeout = value;
        }
        #region ICloneable Members

        public object Clone()
        {
            return this.MemberwiseClone();
        }

        #endregion
    }
}
