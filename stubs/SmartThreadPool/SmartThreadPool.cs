// Stand-in for the thread-pool library Amib.Threading, which no package source serves here: a pool of at most
// maxThreads worker threads that runs queued work items in order, with the members its callers use.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Amib.Threading
{
    public delegate void Action();

    public interface IWorkItemResult
    {
        bool IsCompleted { get; }
        bool IsCanceled { get; }

        /// <summary>Cancels the item if it has not started yet; true when it will not run.</summary>
        bool Cancel();
    }

    public sealed class SmartThreadPool : IDisposable
    {
        private readonly Queue<WorkItem> queue = new Queue<WorkItem>();
        private readonly List<Thread> threads = new List<Thread>();
        private readonly int idleTimeout;
        private readonly int maxThreads;
        private bool suspended;
        private bool shutdown;
        private int inUse;

        public SmartThreadPool(int idleTimeout, int maxThreads, int minThreads)
        {
            this.idleTimeout = idleTimeout;
            this.maxThreads = Math.Max(1, maxThreads);
        }

        /// <summary>Worker threads that exist now.</summary>
        public int ActiveThreads
        {
            get { lock (queue) return threads.Count; }
        }

        /// <summary>Worker threads that run an item now.</summary>
        public int InUseThreads
        {
            get { lock (queue) return inUse; }
        }

        /// <summary>Queued items wait until Start.</summary>
        public void Suspend()
        {
            lock (queue)
                suspended = true;
        }

        public void Start()
        {
            lock (queue)
            {
                suspended = false;
                StartWorkers();
                Monitor.PulseAll(queue);
            }
        }

        public IWorkItemResult QueueWorkItem(Action callback)
        {
            var item = new WorkItem(callback);
            lock (queue)
            {
                if (shutdown)
                    throw new InvalidOperationException("The pool has been shut down");
                queue.Enqueue(item);
                StartWorkers();
                Monitor.Pulse(queue);
            }
            return item;
        }

        private void StartWorkers()
        {
            if (suspended)
                return;
            while (threads.Count < maxThreads && threads.Count - inUse < queue.Count)
            {
                var thread = new Thread(Work) { IsBackground = true, Name = "SmartThreadPool worker" };
                threads.Add(thread);
                thread.Start();
            }
        }

        private void Work()
        {
            while (true)
            {
                WorkItem item;
                lock (queue)
                {
                    while (!shutdown && (suspended || queue.Count == 0))
                    {
                        if (!Monitor.Wait(queue, idleTimeout) && queue.Count == 0)
                        {
                            threads.Remove(Thread.CurrentThread);
                            return;
                        }
                    }
                    if (shutdown)
                    {
                        threads.Remove(Thread.CurrentThread);
                        return;
                    }
                    item = queue.Dequeue();
                    inUse++;
                }
                item.Run();
                lock (queue)
                    inUse--;
            }
        }

        /// <summary>Stops taking items: queued ones are canceled, running ones get the timeout to finish (then are aborted when forceAbort).</summary>
        public void Shutdown(bool forceAbort, TimeSpan timeout)
        {
            Thread[] running;
            lock (queue)
            {
                shutdown = true;
                while (queue.Count > 0)
                    queue.Dequeue().Cancel();
                Monitor.PulseAll(queue);
                running = threads.ToArray();
            }
            var deadline = DateTime.UtcNow + timeout;
            foreach (var thread in running)
            {
                var left = deadline - DateTime.UtcNow;
                if (!thread.Join(left > TimeSpan.Zero ? left : TimeSpan.Zero) && forceAbort)
                    thread.Abort();
            }
        }

        /// <summary>True when every item has completed or was canceled within the timeout.</summary>
        public static bool WaitAll(IWorkItemResult[] items, int millisecondsTimeout, bool exitContext)
        {
            var deadline = DateTime.UtcNow.AddMilliseconds(millisecondsTimeout);
            foreach (var item in items.OfType<WorkItem>())
            {
                var left = deadline - DateTime.UtcNow;
                if (!item.Done.WaitOne(left > TimeSpan.Zero ? left : TimeSpan.Zero, exitContext))
                    return false;
            }
            return true;
        }

        public void Dispose()
        {
            Shutdown(false, TimeSpan.FromSeconds(1));
        }

        private sealed class WorkItem : IWorkItemResult
        {
            private readonly Action callback;
            private int state; // 0 queued, 1 running, 2 completed, 3 canceled

            public WorkItem(Action callback)
            {
                this.callback = callback;
            }

            public readonly ManualResetEvent Done = new ManualResetEvent(false);

            public bool IsCompleted { get { return state == 2; } }
            public bool IsCanceled { get { return state == 3; } }

            public bool Cancel()
            {
                if (Interlocked.CompareExchange(ref state, 3, 0) != 0)
                    return state == 3;
                Done.Set();
                return true;
            }

            public void Run()
            {
                if (Interlocked.CompareExchange(ref state, 1, 0) != 0)
                    return;
                try
                {
                    callback();
                }
                finally
                {
                    state = 2;
                    Done.Set();
                }
            }
        }
    }
}
