/*
 * Carries the values that locate one blob and its state: container, blob name, snapshot, lease id,
 * ETag, content MD5 and a start/end byte offset pair. Text values live in TextBuffer fields behind
 * Get/Set pairs, and the offsets are plain longs. The constructor runs Reset, so an instance can
 * be reused between operations by calling Reset again, and Clone returns a MemberwiseClone copy.
 */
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

        /// <summary>
        /// Delegates to Reset, so a new instance and a reset one start from identical values.
        /// </summary>
        public AccountInfo()
        {
            this.Reset();
        }

        public void Reset()
        {
            // Both offsets start at -1, which no non-negative offset can equal, so an unset offset
            // can be told apart from offset 0.
            this.startOffset = -1;
            this.endOffset = -1;

            this.container.Reset();
            this.blobName.Reset();
            this.snapshot.Reset();
            this.leaseId.Reset();
            this.eTag.Reset();
            this.contentMd5.Reset();
        }
        public String GetContainer()
        {
            return this.container.AsString();
        }

        public void SetContainer(String text)
        {
            this.container.SetTo(text);
        }
        public String GetBlobName()
        {
            return this.blobName.AsString();
        }

        public void SetBlobName(String text)
        {
            this.blobName.SetTo(text);
        }
        public String GetSnapshot()
        {
            return this.snapshot.AsString();
        }

        public void SetSnapshot(String text)
        {
            this.snapshot.SetTo(text);
        }
        public String GetLeaseId()
        {
            return this.leaseId.AsString();
        }

        public void SetLeaseId(String text)
        {
            this.leaseId.SetTo(text);
        }
        public String GetETag()
        {
            return this.eTag.AsString();
        }

        public void SetETag(String text)
        {
            this.eTag.SetTo(text);
        }
        public String GetContentMd5()
        {
            return this.contentMd5.AsString();
        }

        public void SetContentMd5(String text)
        {
            this.contentMd5.SetTo(text);
        }
        public long GetStartOffset()
        {
            return startOffset;
        }

        /// <summary>
        /// Stored as given; nothing here checks the value against the end offset.
        /// </summary>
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

        /// <summary>
        /// Returns the MemberwiseClone result typed as object, so callers cast it back to
        /// AccountInfo.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        #endregion
    }
}
