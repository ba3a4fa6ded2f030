/*
 * Runs a subclass's ThreadMain on its own managed thread, which registers itself with
 * GRPCClientThreadManager while it runs and can be asked to stop cooperatively. Start passes the
 * instance to ThreadWrapper as thread state. The wrapper records the OS thread id, calls
 * AddThread, runs ThreadMain unless the manager is stopping, logs any exception, and calls
 * RemoveThread in a finally. Each instance owns a manual-reset stop event that Stop sets. The
 * static Sleep, ShouldStop and wait helpers look up the calling worker through the manager and
 * wait on that event, together with the manager's own stop signal when a manager instance exists.
 * Join polls the thread with an optional timeout, and GetThreadTime reads CPU time through
 * kernel32.
 */
using System;
using System.Text;
using System.Threading;
using log4net;
using GRPCLogger;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using FILETIME = System.Runtime.InteropServices.ComTypes.FILETIME;

namespace GRPCClient.ThreadManager
{
    public abstract class GRPCClientThread
    {
        /// <summary>
        /// Created at construction with ThreadWrapper as its start routine. Start passes this
        /// object as the thread state, and the wrapper relies on that to find the instance.
        /// </summary>
        public Thread WorkerThread = new Thread(ThreadWrapper); // Should store friendly name as WorkerThread.Name
        public static Dictionary<uint, string> UnmanagedThreadNames = new Dictionary<uint, string>();
        /// <summary>
        /// Holds the OS thread id from GetCurrentThreadId, cast to IntPtr. It stays null until
        /// ThreadWrapper runs on the new thread, so GetThreadTime returns zero before then.
        /// </summary>
        public IntPtr? UnmanagedThreadPtr = null;
        public int ShutdownTimeout = ShutdownTimeoutDefault;
        /// <summary>
        /// Manual-reset, so once Stop sets it, it stays signalled. Every later ShouldStop and wait
        /// call on this thread then sees the request at once, not just the next waiter.
        /// </summary>
        private readonly ManualResetEvent _stopEvent = new ManualResetEvent(false);
        /// <summary>
        /// A single static logger shared by every instance. ThreadWrapper and the diagnostic paths
        /// check it for null before use.
        /// </summary>
        protected static readonly GRPCClientLogger Logger = new GRPCClientLogger(LogManager.GetLogger(GRPCClientLogger.LoggerType.GRPCClient.ToString()));

        /// <summary>
        /// Derived classes must supply the name, which becomes WorkerThread.Name. The parameterless
        /// constructor below is private and cannot be chained to.
        /// </summary>
        protected GRPCClientThread(string name)
        {
            WorkerThread.Name = name;
        }
        private GRPCClientThread()
        { }

        public const int ShutdownTimeoutDefault = 5000;

        /// <summary>
        /// Runs on WorkerThread inside ThreadWrapper. When it returns, the thread ends and is
        /// removed from the manager. Long loops can poll ShouldStop or block in the static wait
        /// helpers so that Stop or a manager shutdown wakes them.
        /// </summary>
        protected abstract void ThreadMain();

        /// <summary>
        /// Entry point for every worker. It checks the state, registers with the manager, runs
        /// ThreadMain, logs any exception so none escapes the thread, and unregisters at the end.
        /// </summary>
        private static void ThreadWrapper(object state)
        {
            GRPCClientThread gRPCClientThread = state as GRPCClientThread;
            // This early return comes before the try block, so a thread that never registered
            // never calls RemoveThread.
            if ((null == gRPCClientThread) || GRPCClientThreadManager.IsStopping())
            {
                return; // The state provided wasn't valid or the service is already stopping, so exit.
            }

            try
            {
                // Recorded before AddThread because the manager indexes its lists by this id.
                gRPCClientThread.UnmanagedThreadPtr = (IntPtr)GetCurrentThreadId();
                GRPCClientThreadManager.AddThread(gRPCClientThread); // Has to be called after we've set the UnmanagedThreadId value as it uses it to index internal lists

                try
                {
                    // Checked again after registering. A shutdown that begins between the first
                    // check and AddThread still keeps ThreadMain from running.
                    if (!GRPCClientThreadManager.IsStopping())
                    {
                        gRPCClientThread.ThreadMain();
                    }
                }
                catch (Exception ex)
                {
                    // Catching here stops an unhandled exception from leaving the thread, where
                    // .NET would end the process. The thread name, message, stack trace and every
                    // inner exception are logged instead.
                    StringBuilder sbMsg = new StringBuilder();
                    sbMsg.AppendLine(string.Format("Uncaught thread exception! {0} encountered an exception:", gRPCClientThread.WorkerThread.Name));
                    sbMsg.AppendLine(string.Format("Exception: {0}", ex.Message));
                    sbMsg.AppendLine(string.Format("Stack Trace: {0}", ex.StackTrace));
                    int i = 1;
                    // Walks the InnerException chain and numbers each level from 1. An exception
                    // with two nested causes logs "Inner Exception 1" and "Inner Exception 2",
                    // each with its own stack trace.
                    for (Exception innerEx = ex.InnerException; null != innerEx; innerEx = innerEx.InnerException, ++i)
                    {
                        sbMsg.AppendLine(string.Format("Inner Exception {0}: {1}", i, innerEx.Message));
                        sbMsg.AppendLine(string.Format("Stack Trace {0}: {1}", i, innerEx.StackTrace));
                    }
                    if (Logger != null) Logger.Error(sbMsg.ToString());
                }
            }
            finally
            {
                // Runs even when ThreadMain throws or ForceAbort aborts the thread, so the
                // manager's list does not keep finished threads.
                GRPCClientThreadManager.RemoveThread(gRPCClientThread);
            }
        }

        [DllImport("kernel32.dll")]
        static extern uint GetCurrentThreadId();

        [Flags]
        private enum DuplicateOptions : uint
        {
            DUPLICATE_CLOSE_SOURCE = (0x00000001),
            DUPLICATE_SAME_ACCESS = (0x00000002),
        }

        [Flags]
        private enum ThreadAccess : int
        {
            TERMINATE = (0x0001),
            SUSPEND_RESUME = (0x0002),
            GET_CONTEXT = (0x0008),
            SET_CONTEXT = (0x0010),
            SET_INFORMATION = (0x0020),
            QUERY_INFORMATION = (0x0040),
            SET_THREAD_TOKEN = (0x0080),
            IMPERSONATE = (0x0100),
            DIRECT_IMPERSONATION = (0x0200)
        }

        [DllImport("kernel32.dll", SetLastError = true)]
        static extern bool GetThreadTimes(IntPtr hThread, out FILETIME lpCreationTime, out FILETIME lpExitTime, out FILETIME lpKernelTime, out FILETIME lpUserTime);

        /// <summary>
        /// Joins the two 32-bit halves of a FILETIME into one count of 100-nanosecond units. For
        /// example, high 1 and low 5 give 4294967296 + 5 = 4294967301.
        /// </summary>
        private static long FileTimeToLong(FILETIME t)
        {
            long value = System.Convert.ToInt64(t.dwHighDateTime);
            value <<= 32;
            // The low word is cast to UInt32 so that a value with its top bit set is added as
            // unsigned. A low word of -1 adds 4294967295, not -1.
            value += (UInt32)(t.dwLowDateTime);
            return value;
        }

        [DllImport("kernel32.dll")]
        static extern IntPtr GetCurrentProcess();

        [DllImport("kernel32.dll")]
        static extern IntPtr OpenThread(ThreadAccess dwDesiredAccess, bool bInheritHandle, uint dwThreadId);

        [DllImport("Kernel32")]
        static extern bool CloseHandle(IntPtr handle);

        /// <summary>
        /// Defaults to the thread name. Subclasses can override it to give a richer description.
        /// </summary>
        public virtual string ThreadDescription
        {
            get
            {
                return WorkerThread.Name;
            }
        }

        /// <summary>
        /// A fresh Thread and a cleared stop event are made only when WorkerThread has been set to
        /// null. Otherwise the existing Thread object is started. It throws if the manager is
        /// stopping or the thread is already running.
        /// </summary>
        public virtual void Start()
        {
            if (null == WorkerThread)
            {
                WorkerThread = new Thread(ThreadWrapper);
                _stopEvent.Reset();
            }

            if (GRPCClientThreadManager.IsStopping()) throw new Exception("Cannot start a thread while the service is shutting down.");
            if (WorkerThread.IsAlive) throw new Exception("Cannot start a thread that is already running.");

            WorkerThread.Start(this);
        }

        /// <summary>
        /// Only signals the stop event and returns at once. Call Join afterwards to wait for
        /// ThreadMain to actually return.
        /// </summary>
        public virtual void Stop() { _stopEvent.Set(); }

        /// <summary>
        /// Raises ThreadAbortException inside the worker. ThreadWrapper's catch logs it as an
        /// uncaught exception, and its finally still unregisters the thread. Nothing happens if the
        /// thread is null or not alive.
        /// </summary>
        public void ForceAbort()
        {
            if ((null != WorkerThread) && (WorkerThread.IsAlive))
            {
                if (Logger != null && Logger.IsDebugEnabled) Logger.DebugFormat("ForceAbort=> On thread: [ {0} ]", WorkerThread.ManagedThreadId);
                WorkerThread.Abort();
            }
        }

        /// <summary>
        /// Returns true when the thread has finished or was never alive, and false when a finite
        /// timeout runs out. A timeout of -1 waits with no limit. A worker that tries to join
        /// itself gets an exception, because it would otherwise wait forever.
        /// </summary>
        public bool Join(int timeout = -1)
        {
            if ((null != WorkerThread) && (WorkerThread.IsAlive))
            {
                GRPCClientThread gRPCClientThread = GRPCClientThreadManager.GetCurrentWorkerThread();
                if ((null != gRPCClientThread) && (gRPCClientThread.WorkerThread.ManagedThreadId == WorkerThread.ManagedThreadId))
                {
                    throw new Exception("Error: Attempting to 'join' (wait for complete) of the thread that we are currently in.  That's not going to work.  ThreadID=" + WorkerThread.ManagedThreadId);
                }

                int waitTime = 0;

                // Polls every 250 ms rather than blocking once, so it can log slow shutdowns and
                // ask the manager for more time between polls.
                while (!WorkerThread.Join(250))
                {
                    // The elapsed count grows only for a finite timeout, in steps of 250. With a
                    // timeout of 1000, the fourth failed poll brings waitTime to 1000 and Join
                    // returns false. With 600, it returns after the third poll, at 750.
                    if (-1 != timeout)
                    {
                        waitTime += 250;
                    }

                    // Uses an equality test, so the message is logged once, on the poll where
                    // waitTime reaches exactly 2000.
                    if (2000 == waitTime)
                    {
                        if (Logger != null && Logger.IsDebugEnabled) Logger.DebugFormat("Join=> Waiting a long time to shut down thread: thread ID [ {0} ], thread [ {1} ]", WorkerThread.ManagedThreadId, WorkerThread.Name);
                    }

                    // While the manager is shutting down, each 250 ms poll asks it for 500 more
                    // milliseconds so that a slow worker can still finish.
                    if (GRPCClientThreadManager.IsStopping())
                    {
                        if (null != GRPCClientThreadManager.instance)
                            GRPCClientThreadManager.RequestAdditionalTime(500);
                    }

                    if ((-1 != timeout) && (waitTime >= timeout))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// WaitOne(0) tests the stop event without blocking. The manager-wide flag is consulted
        /// only when a manager instance exists.
        /// </summary>
        private bool ShouldStopImp()
        {
            if (null != GRPCClientThreadManager.instance)
                return _stopEvent.WaitOne(0) || GRPCClientThreadManager.IsStopping();
            else
                return _stopEvent.WaitOne(0);
        }

        /// <summary>
        /// Called from inside ThreadMain. It finds the calling worker through the manager. Threads
        /// the manager does not know about fall back to the manager-wide stopping flag alone.
        /// </summary>
        public static bool ShouldStop()
        {
            GRPCClientThread gRPCClientThread = GRPCClientThreadManager.GetCurrentWorkerThread();
            if (null != gRPCClientThread)
            {
                return gRPCClientThread.ShouldStopImp();
            }
            else
            {
                return GRPCClientThreadManager.IsStopping();
            }
        }


        /// <summary>
        /// Pause the current thread and continue on IF the thread is instructed shut down or the provided timeout passes.
        /// </summary>
        /// <param name="timeoutMilliseconds">This number of milliseconds must elapse before Sleep() will automatically return.</param>
        public static void Sleep(int timeoutMilliseconds)
        {
            // There are four cases, depending on whether the caller is a registered worker and
            // whether a manager instance exists. Only the last case, with neither, is a plain
            // sleep that no stop request can cut short.
            GRPCClientThread gRPCClientThread = GRPCClientThreadManager.GetCurrentWorkerThread();
            if (null != gRPCClientThread && null != GRPCClientThreadManager.instance)
            {
                GRPCClientThreadManager.DualWaitForTimeoutOrStop(gRPCClientThread._stopEvent, timeoutMilliseconds);
            }
            else if (null != gRPCClientThread)
            {
                gRPCClientThread._stopEvent.WaitOne(timeoutMilliseconds);
            }
            else if (null != GRPCClientThreadManager.instance)
            {
                GRPCClientThreadManager.WaitForTimeoutOrStop(timeoutMilliseconds);
            }
            else
            {
                Thread.Sleep(timeoutMilliseconds);
            }
        }

        /// <summary>
        /// Waits for the provided WaitHandle to be signalled, the thread shut down is signalled, or the provided timeout to pass.
        /// </summary>
        /// <param name="otherEvent"></param>
        /// <param name="timeoutMilliseconds">This number of milliseconds must elapse before Sleep() will automatically return.</param>
        /// <returns>One of GRPCClientThreadManager.EventWaitHandleResult</returns>
        public static int WaitForTimeoutOrStop(WaitHandle otherEvent, int timeoutMilliseconds)
        {
            // 258 is the value .NET uses for WaitHandle.WaitTimeout, so it is returned whenever no
            // handle was signalled.
            int result = 258;
            GRPCClientThread gRPCClientThread = GRPCClientThreadManager.GetCurrentWorkerThread();
            if (null != gRPCClientThread && null != GRPCClientThreadManager.instance)
            {
                result = GRPCClientThreadManager.TripleWaitForTimeoutOrStop(otherEvent, gRPCClientThread._stopEvent, timeoutMilliseconds);
            }
            else if (null != gRPCClientThread)
            {
                // WaitAny returns 0 for otherEvent, 1 for this thread's stop event, or 258 on
                // timeout.
                result = WaitHandle.WaitAny(new WaitHandle[] { otherEvent, gRPCClientThread._stopEvent }, timeoutMilliseconds);
            }
            else if (null != GRPCClientThreadManager.instance)
            {
                // With no registered worker, a 1 from the two-handle manager wait is returned as
                // 2. This keeps 1 for a thread's own stop event, as in the WaitAny branch above.
                // Any other result stays 258.
                int dualResult = GRPCClientThreadManager.DualWaitForTimeoutOrStop(otherEvent, timeoutMilliseconds);
                if (0 == dualResult)
                {
                    result = 0;
                }
                else if (1 == dualResult)
                {
                    result = 2;
                }
            }
            else
            {
                if (otherEvent.WaitOne(timeoutMilliseconds))
                    result = 0;
            }
            return result;
        }

        /// <summary>
        /// Wait for any of the provided WaitHandles to be signalled, or timeout.
        /// </summary>
        /// <param name="timeoutMilliseconds">Time to wait (in milliseconds) where Infinite will block forever.</param>
        /// <returns>Any one of the EventWaitHandleResult results.</returns>
        public static int MultipleWaitAny(List<WaitHandle> waitHandles, int timeoutMilliseconds)
        {
            // The result is 258 on timeout. Otherwise it is an index into the caller's list, with
            // negative values reserved for stop and manager-reported results.
            int result = 258;
            GRPCClientThread gRPCClientThread = GRPCClientThreadManager.GetCurrentWorkerThread();
            if (null != gRPCClientThread)
            {
                // Putting the stop event at index 0 means every caller index is shifted up by one
                // inside the manager's wait. The mapping below undoes that shift.
                List<WaitHandle> waitHandlesWithStopEvent = new List<WaitHandle> { gRPCClientThread._stopEvent }; // Put our stop event first, so it supercedes any other event
                waitHandlesWithStopEvent.AddRange(waitHandles);
                result = GRPCClientThreadManager.MultipleWaitAny(waitHandlesWithStopEvent, timeoutMilliseconds);
                if (258 != result)
                {
                    // Maps results back to the caller's list. 0, this thread's stop event, becomes
                    // -1, and the manager's -1 becomes -2. Any other index drops by one, so with a
                    // list [a, b] and b signalled, the manager's 2 comes back as 1.
                    if (0 == result)
                        result = -1;
                    else if (-1 == result)
                        result = -2;
                    else
                    {
                        result--;
                    }
                }
            }
            else
            {
                // With no worker there is no added stop event, so indexes already match the
                // caller's list. Only -1 is moved to -2, keeping the same meaning as in the worker
                // branch.
                result = GRPCClientThreadManager.MultipleWaitAny(waitHandles, timeoutMilliseconds);
                if (258 != result)
                {
                    if (-1 == result)
                        result = -2;
                }
            }
            return result;
        }

        /// <summary>
        /// Pause the current thread until one of the provided WaitHandles is signalled, or until the thread is requested to shut down.
        /// </summary>
        /// <param name="waitHandles">List of WaitHandle objects to wait for</param>
        /// <returns>Any one of the EventWaitHandleResult results.</returns>
        public static int MultipleWaitAll(List<WaitHandle> waitHandles)
        {
            GRPCClientThread gRPCClientThread = GRPCClientThreadManager.GetCurrentWorkerThread();
            // Passes null as the stop event when the caller is not a registered worker, so only
            // the listed handles and the manager decide when the wait ends.
            return (null != gRPCClientThread) ? (GRPCClientThreadManager.MultipleWaitAll(waitHandles, gRPCClientThread._stopEvent)) : (GRPCClientThreadManager.MultipleWaitAll(waitHandles, null));
        }

        /// <summary>
        /// Waits for "timeout" amount of time or until the thread is requested to shut down.
        /// </summary>
        /// <param name="timeoutMilliseconds">Time to wait (in milliseconds).</param>
        /// <returns>Any one of the EventWaitHandleResult results.</returns>
        public static int WaitForStop(int timeoutMilliseconds)
        {
            // Returns 258 when the full timeout passed. A worker without a manager gets 0 when its
            // stop event fired. A caller without a worker gets 1 when the manager wait returned 0.
            int result = 258;
            GRPCClientThread gRPCClientThread = GRPCClientThreadManager.GetCurrentWorkerThread();
            if (null != gRPCClientThread && null != GRPCClientThreadManager.instance)
            {
                result = GRPCClientThreadManager.DualWaitForTimeoutOrStop(gRPCClientThread._stopEvent, timeoutMilliseconds);
            }
            else if (null != gRPCClientThread)
            {
                if (gRPCClientThread._stopEvent.WaitOne(timeoutMilliseconds))
                    result = 0;
            }
            else if (null != GRPCClientThreadManager.instance)
            {
                if (GRPCClientThreadManager.WaitForTimeoutOrStop(timeoutMilliseconds) == 0)
                    result = 1;
            }
            else
            {
                Thread.Sleep(timeoutMilliseconds);
            }
            return result;
        }

        /// <summary>
        /// Returns the thread's kernel time plus user time. Both are counted in 100-nanosecond
        /// units, as TimeSpan ticks are, so they are added directly. For example, 2,000,000 kernel
        /// plus 3,000,000 user gives 0.5 seconds. An id of 0 or a failed GetThreadTimes call yields
        /// zero.
        /// </summary>
        public static TimeSpan GetThreadTime(uint threadId)
        {
            TimeSpan result = new TimeSpan(0);
            if (0 == threadId)
            {
                return result;
            }

            const ThreadAccess dwAccess = ThreadAccess.QUERY_INFORMATION;
            const bool bInheritHandle = false;

            // The handle asks only for query access, which is all GetThreadTimes needs. The
            // finally below closes it even if the call throws.
            IntPtr hThread = OpenThread(dwAccess, bInheritHandle, threadId);

            FILETIME CreationTime, ExitTime, KernelTime, UserTime;
            bool success = false;
            try
            {
                success = GetThreadTimes(hThread, out CreationTime, out ExitTime, out KernelTime, out UserTime);
            }
            finally
            {
                CloseHandle(hThread);
            }
            long kt = FileTimeToLong(KernelTime);
            long ut = FileTimeToLong(UserTime);

            if (success)
            {
                result = new TimeSpan(kt + ut);
            }
            return result;
        }

        public TimeSpan GetThreadTime()
        {
            // Uses the id ThreadWrapper recorded, so it reports zero until the worker has started
            // running.
            return UnmanagedThreadPtr.HasValue ? GetThreadTime((uint)UnmanagedThreadPtr.Value) : new TimeSpan(0);
        }

        #region KeyPress events

        /// <summary>
        /// Console key hook. The default does nothing, and subclasses override it to react to keys.
        /// </summary>
        public virtual void OnConsoleKeyPressed(ConsoleKey key)
        { }

        /// <summary>
        /// The default overload ignores the key and returns false.
        /// </summary>
        public virtual bool OnConsoleKeyPressed(ConsoleKey key, bool shift)
        {
            return false;
        }

        #endregion

    };
}
