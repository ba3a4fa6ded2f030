/*
 * Records transfer progress as a completed flag plus counts of bytes sent and bytes in total.
 * Reset, called by the constructor, clears the flag and zeroes both counts, and Clone returns a
 * MemberwiseClone copy.
 */
using System;

namespace CloudStorage2
{
    internal sealed class TransferStatus : ICloneable
    {
        private bool completed;
        private long bytesSent;
        private long bytesTotal;

        public TransferStatus()
        {
            Reset();
        }

        public void Reset()
        {
            this.completed = false;
            this.bytesSent = 0;
            this.bytesTotal = 0;
        }
        public bool IsCompleted()
        {
            return this.completed;
        }

        public void SetCompleted(bool done)
        {
            this.completed = done;
        }
        public long GetBytesSent()
        {
            return this.bytesSent;
        }

        /// <summary>
        /// Stored as given, with no check against the total. It has no effect on the completed
        /// flag, which only SetCompleted changes.
        /// </summary>
        public void SetBytesSent(long count)
        {
            this.bytesSent = count;
        }
        public long GetBytesTotal()
        {
            return this.bytesTotal;
        }

        public void SetBytesTotal(long count)
        {
            this.bytesTotal = count;
        }

        #region ICloneable Members

        public object Clone()
        {
            return this.MemberwiseClone();
        }

        #endregion
    }
}
