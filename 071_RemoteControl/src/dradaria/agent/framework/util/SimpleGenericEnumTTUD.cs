using System;
using System.Threading;

namespace dradaria.agent.framework.util
{
    /// <summary>
    /// A worker thread that runs ExecuteTask whenever it is asked to; asking again while a run is
    /// waiting replaces that run, so at most one waits at a time.
    /// </summary>
    public class SimpleGenericEnumTTUD
    {
        public delegate void ExecuteTaskHandler();

        public event ExecuteTaskHandler ExecuteTask;

        private readonly string threadName;
        private readonly AutoResetEvent queued = new AutoResetEvent(false);
        private Thread thread;
        private volatile bool stopping;

        public SimpleGenericEnumTTUD(string threadName)
        {
            this.threadName = threadName;
        }

        public AgentLog Logger { get; set; }

        public void Start()
        {
            lock (queued)
            {
                if (thread != null && thread.IsAlive)
                {
                    return;
                }
                stopping = false;
                thread = new Thread(Run);
                thread.Name = threadName;
                thread.IsBackground = true;
                thread.Start();
            }
        }

        public void Stop()
        {
            stopping = true;
            queued.Set();
        }

        public void EnqueueReplace()
        {
            queued.Set();
        }

        private void Run()
        {
            while (true)
            {
                queued.WaitOne();
                if (stopping)
                {
                    return;
                }
                try
                {
                    ExecuteTaskHandler handler = ExecuteTask;
                    if (handler != null)
                    {
                        handler();
                    }
                }
                catch (Exception e)
                {
                    if (Logger != null)
                    {
                        Logger.Error(threadName + ": exception in ExecuteTask", e);
                    }
                }
            }
        }
    }
}
