using System;
using System.Collections.Generic;
using System.Threading;

namespace dradaria.agent.framework.util
{
    /// <summary>
    /// A critical thread as its registration hands it out.
    /// </summary>
    public interface IThreadInfo
    {
        void StartWatching();

        void Abort();
    }

    /// <summary>
    /// The agent's critical threads, by unique name: a watched thread is started, and started again
    /// whenever it ends, until it is aborted.
    /// </summary>
    public class CriticalThreads
    {
        private const int WatchIntervalMilliseconds = 1000;

        private static readonly CriticalThreads instance = new CriticalThreads();

        private readonly Dictionary<string, ThreadInfo> threads = new Dictionary<string, ThreadInfo>();

        public static CriticalThreads Instance
        {
            get { return instance; }
        }

        public IThreadInfo AddThread(Action work, string name)
        {
            lock (threads)
            {
                if (threads.ContainsKey(name))
                    throw new InvalidOperationException("The critical thread name " + name + " is already used.");
                ThreadInfo info = new ThreadInfo(work, name);
                threads.Add(name, info);
                return info;
            }
        }

        private class ThreadInfo : IThreadInfo
        {
            private readonly Action work;
            private readonly string name;
            private readonly ManualResetEvent aborted = new ManualResetEvent(false);
            private Thread watcher;
            private Thread thread;

            public ThreadInfo(Action work, string name)
            {
                this.work = work;
                this.name = name;
            }

            public void StartWatching()
            {
                lock (this)
                {
                    if (watcher != null)
                        return;
                    aborted.Reset();
                    watcher = new Thread(Watch) { Name = name + " watcher", IsBackground = true };
                    watcher.Start();
                }
            }

            private void Watch()
            {
                do
                {
                    lock (this)
                    {
                        if (aborted.WaitOne(0))
                            return;
                        if (thread == null || !thread.IsAlive)
                        {
                            thread = new Thread(() => work()) { Name = name, IsBackground = true };
                            thread.Start();
                        }
                    }
                } while (!aborted.WaitOne(WatchIntervalMilliseconds));
            }

            /// <summary>
            /// Ends the watching and aborts the thread.
            /// </summary>
            public void Abort()
            {
                Thread running;
                lock (this)
                {
                    aborted.Set();
                    watcher = null;
                    running = thread;
                }
                if (running != null && running.IsAlive)
                    running.Abort();
            }
        }
    }
}
