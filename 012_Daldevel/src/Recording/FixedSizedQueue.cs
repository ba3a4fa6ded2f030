/*
 * A queue that keeps at most MaxQueueSize items: adding past the limit drops the oldest, so with a
 * limit of 3 the fourth Enqueue removes the first item.
 */
using System.Collections.Generic;

namespace Daldevel.Recording
{
    public class FixedSizedQueue<T> : Queue<T>
    {
        private readonly object lockObject = new object();

        public FixedSizedQueue(int maxQueueSize)
        {
            MaxQueueSize = maxQueueSize;
        }

        public int MaxQueueSize { get; }

        public new void Enqueue(T item)
        {
            lock (lockObject)
            {
                base.Enqueue(item);

                if (Count > MaxQueueSize)
                {
                    Dequeue();
                }
            }
        }
    }
}
