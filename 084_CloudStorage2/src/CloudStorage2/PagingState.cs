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
            this.pageSize = 0;
            this.pageCount = 0;

            this.nextPartitionKey.Q();
            this.nextRowKey.Q();
            this.continuationToken.Q();
        }
        public String GetNextPartitionKey()
        {
            return this.nextPartitionKey.R();
        }

        public void SetNextPartitionKey(String text)
        {
            this.nextPartitionKey.K(text);
        }
        public String GetNextRowKey()
        {
            return this.nextRowKey.R();
        }

        public void SetNextRowKey(String text)
        {
            this.nextRowKey.K(text);
        }
        public String GetContinuationToken()
        {
            return this.continuationToken.R();
        }

        public void SetContinuationToken(String text)
        {
            this.continuationToken.K(text);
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
            return this.MemberwiseClone();
        }

        #endregion
    }
}
