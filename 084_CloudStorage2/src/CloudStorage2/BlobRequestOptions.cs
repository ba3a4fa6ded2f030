/*
 * Collects the inputs for one request: container and blob names, a byte range, a copy source,
 * lease id, cache control, destination, continuation text and a timeout. Each value is written and
 * read through a Get/Set pair and is stored as given. Nothing here checks related values against
 * each other, such as the two range ends. Reset, which the constructor calls, restores the
 * defaults, so one instance can serve several requests in turn, and Clone gives a MemberwiseClone
 * copy.
 */
using System;

namespace CloudStorage2
{
    //Blob service operation options
    internal sealed class BlobRequestOptions : ICloneable
    {
        /// <summary>
        /// Both range ends use -1 as the unset value after Reset, so 0 remains a usable offset.
        /// </summary>
        private long rangeStart;
        private long rangeEnd;
        /// <summary>
        /// Timeout is 0 after Reset; this class gives 0 no special meaning of its own.
        /// </summary>
        private long timeout;

        private TextBuffer containerName = new TextBuffer();
        private TextBuffer blobName = new TextBuffer();
        private TextBuffer copySource = new TextBuffer();
        private TextBuffer leaseId = new TextBuffer();

        private TextBuffer cacheControl = new TextBuffer();
        private TextBuffer destination = new TextBuffer();
        /// <summary>
        /// Like every text field here, it keeps its value across requests until Reset or its setter
        /// replaces it.
        /// </summary>
        private TextBuffer continuation = new TextBuffer();

        public BlobRequestOptions()
        {
            Reset();
        }

        /// <summary>
        /// Restores every value in place instead of assigning new buffers, so the TextBuffer
        /// objects created by the field initializers stay in use for the object's whole lifetime.
        /// </summary>
        public void Reset()
        {
            rangeStart = -1;
            rangeEnd = -1;
            timeout = 0;

            this.containerName.Reset();
            this.blobName.Reset();
            this.copySource.Reset();
            this.leaseId.Reset();

            this.cacheControl.Reset();
            this.destination.Reset();
            this.continuation.Reset();
        }
        public String GetContainerName()
        {
            return this.containerName.AsString();
        }

        public void SetContainerName(String text)
        {
            this.containerName.SetTo(text);
        }
        public String GetBlobName()
        {
            return this.blobName.AsString();
        }

        public void SetBlobName(String text)
        {
            this.blobName.SetTo(text);
        }
        public long GetRangeStart()
        {
            return rangeStart;
        }

        /// <summary>
        /// Stored as given, with no check that it lies at or before the range end.
        /// </summary>
        public void SetRangeStart(long offset)
        {
            rangeStart = offset;
        }
        public String GetCopySource()
        {
            return this.copySource.AsString();
        }

        public void SetCopySource(String text)
        {
            this.copySource.SetTo(text);
        }
        public String GetLeaseId()
        {
            return this.leaseId.AsString();
        }

        public void SetLeaseId(String text)
        {
            this.leaseId.SetTo(text);
        }
        public String GetCacheControl()
        {
            return this.cacheControl.AsString();
        }

        public void SetCacheControl(String text)
        {
            this.cacheControl.SetTo(text);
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
            return this.destination.AsString();
        }

        public void SetDestination(String text)
        {
            this.destination.SetTo(text);
        }
        public String GetContinuation()
        {
            return this.continuation.AsString();
        }

        public void SetContinuation(String text)
        {
            this.continuation.SetTo(text);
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
