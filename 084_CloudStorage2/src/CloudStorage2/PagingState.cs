/*
 * Tracks position across pages of results with a page size, a page count, and text for the next
 * partition key, the next row key and a continuation token. Values pass through Get/Set pairs and
 * are stored as given. Reset, called from the constructor, zeroes the counts and restores the
 * buffers. Clone produces a copy that owns separate buffers.
 */
using System;

namespace CloudStorage2
{
    internal sealed class PagingState : ICloneable
    {
        private int pageSize;
        private int pageCount;

        private TextBuffer nextPartitionKey = new TextBuffer();
        private TextBuffer nextRowKey = new TextBuffer();
        private TextBuffer continuationToken = new TextBuffer();

        public PagingState()
        {
            this.Reset();
        }

        public void Reset()
        {
            // Both counts start at 0 rather than -1, so 0 is what an unconfigured instance
            // reports.
            this.pageSize = 0;
            this.pageCount = 0;

            this.nextPartitionKey.Reset();
            this.nextRowKey.Reset();
            this.continuationToken.Reset();
        }
        public String GetNextPartitionKey()
        {
            return this.nextPartitionKey.AsString();
        }

        public void SetNextPartitionKey(String text)
        {
            this.nextPartitionKey.SetTo(text);
        }
        public String GetNextRowKey()
        {
            return this.nextRowKey.AsString();
        }

        public void SetNextRowKey(String text)
        {
            this.nextRowKey.SetTo(text);
        }
        public String GetContinuationToken()
        {
            return this.continuationToken.AsString();
        }

        public void SetContinuationToken(String text)
        {
            this.continuationToken.SetTo(text);
        }
        public int GetPageSize()
        {
            return pageSize;
        }

        public void SetPageSize(int size)
        {
            pageSize = size;
        }
        public int GetPageCount()
        {
            return pageCount;
        }

        public void SetPageCount(int count)
        {
            pageCount = count;
        }
        #region ICloneable

        public object Clone()
        {
            // MemberwiseClone copies the two ints, but its copy would share this object's
            // TextBuffer instances. The three text fields are therefore given new buffers and
            // refilled from this instance's text, so a later change to one object's keys or token
            // leaves the other unchanged.
            PagingState copy = (PagingState)this.MemberwiseClone();
            copy.nextPartitionKey = new TextBuffer();
            copy.nextRowKey = new TextBuffer();
            copy.continuationToken = new TextBuffer();
            copy.SetNextPartitionKey(this.GetNextPartitionKey());
            copy.SetNextRowKey(this.GetNextRowKey());
            copy.SetContinuationToken(this.GetContinuationToken());
            return copy;
        }

        #endregion
    }
}
