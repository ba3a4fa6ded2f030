/*
 * Coordinates a client process's worker threads around one shared manual-reset stop event. The
 * constructor publishes itself as the static instance, and each static helper acts on that
 * instance or falls back to plain behaviour when none exists. The helpers cover waits, worker
 * registration, event-log writes and CPU timing. Workers register in a list guarded by one lock,
 * and they wait through the helpers, so a single call to Stop wakes them all. Stop sets the event,
 * tells each worker to stop, and joins each with its own timeout. It then retries stragglers with
 * five-second joins and ForceAbort, and logs any that remain; Start resets the event so the
 * manager can run again.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using GRPCLogger;

namespace GRPCClient.ThreadManager
{
    public class GRPCClientThreadManager
    {
        private static readonly GRPCClientLogger Logger = new GRPCClientLogger(log4net.LogManager.GetLogger("GRPCClient"), null, null);

        /// <summary>
        /// Single-argument delegate with the same shape as Func&lt;T, TResult&gt;; it is the type
        /// of TimeRequester.
        /// </summary>
        public delegate TResult MyFunc<in T1, out TResult>(T1 arg1);

        /// <summary>
        /// Optional callback that RequestAdditionalTime calls with a millisecond count; when it is
        /// null, requests are dropped, and its bool result is never read.
        /// </summary>
        public MyFunc<int, bool> TimeRequester;

        public string ApplicationName;

        /// <summary>
        /// Set by every constructor call, so the most recently built manager is the one all static
        /// helpers use; while it is null, each helper takes its no-manager path.
        /// </summary>
        public static GRPCClientThreadManager instance = null;

        /// <summary>
        /// Registered workers; every read and write of this list happens under
        /// WorkerThreadLockObject.
        /// </summary>
        private readonly List<GRPCClientThread> _workers = new List<GRPCClientThread>();
        private string WorkerThreadLockObject = "workerThreadLockObject";

        /// <summary>
        /// The static writers and Stop write to this only under EventLogLockObject; its source and
        /// log name are set in the constructor.
        /// </summary>
        private readonly EventLog _windowsEventLog = new EventLog();
        private string EventLogLockObject = "eventLogLockObject";

        /// <summary>
        /// Manual-reset, so once Stop sets it, it stays signalled and releases every current and
        /// later wait until Start resets it.
        /// </summary>
        private readonly ManualResetEvent _serviceStopEvent = new ManualResetEvent(false);

        public GRPCClientThreadManager(string applicationName)
        {
            ApplicationName = applicationName;
            // Published before the event-log setup, so the manager is usable even if that setup
            // throws.
            instance = this;

            try
            {
                // Any exception from checking or creating the source is caught and logged below
                // and construction carries on; later writes that fail are caught where they
                // happen.
                if (!EventLog.SourceExists(applicationName))
                {
                    EventLog.CreateEventSource(applicationName, "Application");
                }

                _windowsEventLog.Source = applicationName;
                _windowsEventLog.Log = "Application";
            }
            catch (Exception Ex)
            {
                if (Logger != null && Logger.IsErrorEnabled) Logger.ErrorFormat("GRPCThreadManager=> Unable to connect to windows event log: {0}", Ex.Message);
            }
        }

        int CountImp()
        {
            int WorkerCount;
            lock (WorkerThreadLockObject)
            {
                WorkerCount = _workers.Count;
            }
            return WorkerCount;
        }

        public static int Count()
        {
            // Returns 0 rather than throwing when no manager exists.
            if (instance == null) return 0;
            return instance.CountImp();
        }

        public static Dictionary<string, TimeSpan> CpuUtilizationMap()
        {
            // Returns an empty map when no manager exists.
            if (instance == null) return new Dictionary<string, TimeSpan>();
            return instance.CpuUtilizationMapImp();
        }

        /// <summary>
        /// Builds a name-to-CPU-time map. Each registered worker is listed under its
        /// ThreadDescription, and every other OS thread of the process is listed under its name
        /// from UnmanagedThreadNames or added into one "UnmanagedThreads" total.
        /// </summary>
        public Dictionary<string, TimeSpan> CpuUtilizationMapImp()
        {
            Dictionary<string, TimeSpan> ReturnValue = new Dictionary<string, TimeSpan>();

            List<uint> ManagedThreadIDs = new List<uint>();
            lock (WorkerThreadLockObject)
            {
                foreach (var Worker in _workers)
                {
                    uint WorkerPtr;
                    // The text of UnmanagedThreadPtr must parse as a uint so it can be matched
                    // against ProcessThread.Id below; a worker whose value does not parse is left
                    // out of the map entirely. Workers that share a ThreadDescription overwrite
                    // each other's entry.
                    if (!uint.TryParse(Worker.UnmanagedThreadPtr.ToString(), out WorkerPtr)) continue;

                    ManagedThreadIDs.Add(WorkerPtr);
                    ReturnValue[Worker.ThreadDescription] = Worker.GetThreadTime();
                }
            }

            // Process threads are enumerated outside the worker lock, and the ids recorded above
            // are skipped, so no worker is counted twice.
            Process currentProcess = Process.GetCurrentProcess();
            foreach (ProcessThread pt in currentProcess.Threads)
            {
                if (ManagedThreadIDs.Contains((uint)pt.Id))
                {
                    continue;
                }

                string TName = pt.Id.ToString();
                bool bIsInDictionary = false;
                // The shared name table is locked on the dictionary object itself while the id is
                // looked up.
                lock (GRPCClientThread.UnmanagedThreadNames)
                {
                    if (GRPCClientThread.UnmanagedThreadNames.Keys.ToList().Contains((uint)pt.Id))
                    {
                        bIsInDictionary = true;
                        TName = GRPCClientThread.UnmanagedThreadNames[(uint)pt.Id];
                    }
                }
                if (bIsInDictionary)
                    ReturnValue[TName] = GRPCClientThread.GetThreadTime((uint)pt.Id);
                else
                {
                    // Example: three unnamed threads with 1 s, 2 s and 3 s of CPU time end up as a
                    // single UnmanagedThreads entry of 6 s.
                    if (ReturnValue.Keys.ToList().Contains("UnmanagedThreads"))
                        ReturnValue["UnmanagedThreads"] = ReturnValue["UnmanagedThreads"] + GRPCClientThread.GetThreadTime((uint)pt.Id);
                    else
                        ReturnValue["UnmanagedThreads"] = GRPCClientThread.GetThreadTime((uint)pt.Id);
                }
            }

            return ReturnValue;
        }

        /// <summary>
        /// Appends the stop event after the caller's handles. The result is the caller's index when
        /// one of them is signalled, handles.Length when stop fires (2 for two handles), or
        /// WaitHandle.WaitTimeout. WaitAny reports the lowest signalled index, so a caller handle
        /// wins over a simultaneous stop.
        /// </summary>
        public static int WaitForAnyOrStop(WaitHandle[] handles, int timeoutMilliseconds)
        {
            int WaitReturn = WaitHandle.WaitTimeout;
            if (instance != null)
            {
                WaitHandle[] mixedHandles = handles.Concat(new WaitHandle[] { instance._serviceStopEvent }).ToArray();
                WaitReturn = WaitHandle.WaitAny(mixedHandles, timeoutMilliseconds);
            }
            else
            {
                WaitReturn = WaitHandle.WaitAny(handles, timeoutMilliseconds);
            }
            return WaitReturn;
        }

        /// <summary>
        /// Returns 0 for otherEvent, 1 for stop, or WaitTimeout on timeout; without a manager, only
        /// 0 or WaitTimeout can come back.
        /// </summary>
        public static int DualWaitForTimeoutOrStop(WaitHandle otherEvent, int timeoutMilliseconds)
        {
            int WaitReturn = WaitHandle.WaitTimeout;
            if (instance != null)
            {
                WaitReturn = WaitHandle.WaitAny(new WaitHandle[] { otherEvent, instance._serviceStopEvent }, timeoutMilliseconds);
            }
            else
            {
                WaitReturn = WaitHandle.WaitAny(new WaitHandle[] { otherEvent }, timeoutMilliseconds);
            }
            return WaitReturn;
        }

        /// <summary>
        /// Returns 0 or 1 for the two events, 2 for stop (only when a manager exists), or
        /// WaitTimeout.
        /// </summary>
        public static int TripleWaitForTimeoutOrStop(WaitHandle otherEvent1, WaitHandle otherEvent2, int timeoutMilliseconds) =>
        instance == null
            ? WaitHandle.WaitAny(new WaitHandle[] { otherEvent1, otherEvent2 }, timeoutMilliseconds)
            : WaitHandle.WaitAny(new WaitHandle[] { otherEvent1, otherEvent2, instance._serviceStopEvent }, timeoutMilliseconds);

        /// <summary>
        /// Puts the stop event first so it beats any simultaneous caller handle, then shifts
        /// indexes back. With handles [a, b], a signalled b makes WaitAny return 2 and this method
        /// 1; stop gives WaitAny 0 and this method -1; a timeout passes WaitHandle.WaitTimeout
        /// through. Without a manager, WaitAny's result is returned unchanged.
        /// </summary>
        public static int MultipleWaitAny(List<WaitHandle> waitHandles, int timeoutMilliseconds)
        {
            if (instance != null)
            {
                const int StopReturn = WaitHandle.WaitTimeout;
                var stoppableWaitHandles = new List<WaitHandle>() { instance._serviceStopEvent };
                stoppableWaitHandles.AddRange(waitHandles);
                int ReturnValue = WaitHandle.WaitAny(stoppableWaitHandles.ToArray(), timeoutMilliseconds);
                if (ReturnValue != StopReturn)
                {
                    if (ReturnValue > 0)
                        --ReturnValue;
                    else
                        ReturnValue = -1;
                }
                return ReturnValue;
            }
            return WaitHandle.WaitAny(waitHandles.ToArray(), timeoutMilliseconds);
        }

        /// <summary>
        /// Waits with no timeout until every handle has been signalled at least once, in batches of
        /// 60. It returns 0 when all batches complete, 1 if the stop event fires and 2 if
        /// extraCancelEvent fires; after a 1 or 2, later batches are not waited on. Example: 130
        /// handles are waited as 60, 60 and 10, and an empty list returns 0 at once.
        /// </summary>
        public static int MultipleWaitAll(List<WaitHandle> waitHandles, WaitHandle extraCancelEvent = null)
        {
            List<WaitHandle> WaitHandlesToWaitFor = new List<WaitHandle>();
            int waitReturn = 0;

            WaitHandlesToWaitFor.AddRange(waitHandles);
            while (WaitHandlesToWaitFor.Count > 0 && waitReturn != 1 && waitReturn != 2)
            {
                var thisManagedWaitCall = new List<WaitHandle>();
                // Sixty caller handles plus the stop and cancel events stay within
                // WaitHandle.WaitAny's limit of 64 handles.
                if (WaitHandlesToWaitFor.Count > 60)
                {
                    thisManagedWaitCall.AddRange(WaitHandlesToWaitFor.GetRange(0, 60));
                    WaitHandlesToWaitFor.RemoveRange(0, 60);
                }
                else
                {
                    thisManagedWaitCall.AddRange(WaitHandlesToWaitFor);
                    WaitHandlesToWaitFor.Clear();
                }
                waitReturn = MultipleWaitAllImp(thisManagedWaitCall, extraCancelEvent);
            }

            return waitReturn;
        }


        /// <summary>
        /// Emulates wait-all with repeated WaitAny calls. Each signalled caller handle is removed
        /// so it is not reported again, and the batch ends when only the stop or cancel handles
        /// remain. Those handles sit at the front, so they take priority over caller handles
        /// signalled at the same moment.
        /// </summary>
        static int MultipleWaitAllImp(List<WaitHandle> waitHandles, WaitHandle extraCancelEvent = null)
        {
            int WaitReturn = WaitHandle.WaitTimeout;
            if (instance != null && extraCancelEvent != null)
            {

                var stoppingHandles = new List<WaitHandle>()
                { instance._serviceStopEvent, extraCancelEvent };
                stoppingHandles.AddRange(waitHandles);
                bool done = false;
                while (!done)
                {
                    // Index 0 is the stop event and index 1 the cancel event; any higher index is
                    // a caller handle.
                    int TempWaitReturn = WaitHandle.WaitAny(stoppingHandles.ToArray(), Timeout.Infinite);
                    switch (TempWaitReturn)
                    {
                        case 0:
                            done = true;
                            WaitReturn = 1;
                            break;
                        case 1:
                            done = true;
                            WaitReturn = 2;
                            break;
                        default:
                            stoppingHandles.RemoveAt(TempWaitReturn);
                            // Only stop and cancel are left, so every caller handle has fired.
                            if (stoppingHandles.Count == 2)
                            {
                                done = true;
                                WaitReturn = 0;
                            }
                            break;
                    }
                }
            }
            else if (instance != null)
            {
                var stoppingHandles = new List<WaitHandle>()
                { instance._serviceStopEvent };
                stoppingHandles.AddRange(waitHandles);
                bool done = false;
                while (!done)
                {
                    int TempWaitReturn = WaitHandle.WaitAny(stoppingHandles.ToArray(), Timeout.Infinite);
                    if (TempWaitReturn == 0)
                    {
                        done = true;
                        WaitReturn = 1;
                    }
                    else
                    {
                        stoppingHandles.RemoveAt(TempWaitReturn);
                        // Only the stop event is left, so every caller handle has fired.
                        if (stoppingHandles.Count == 1)
                        {
                            done = true;
                            WaitReturn = 0;
                        }
                    }
                }
            }
            else if (extraCancelEvent != null)
            {
                var stoppingHandles = new List<WaitHandle>()
                { extraCancelEvent };
                stoppingHandles.AddRange(waitHandles);
                bool done = false;
                while (!done)
                {
                    int TempWaitReturn = WaitHandle.WaitAny(stoppingHandles.ToArray(), Timeout.Infinite);
                    if (TempWaitReturn == 0)
                    {
                        done = true;
                        WaitReturn = 2;
                    }
                    else
                    {
                        stoppingHandles.RemoveAt(TempWaitReturn);
                        // Only the cancel event is left, so every caller handle has fired.
                        if (stoppingHandles.Count == 1)
                        {
                            done = true;
                            WaitReturn = 0;
                        }
                    }
                }
            }
            else
            {
                var stoppingHandles = new List<WaitHandle>();
                stoppingHandles.AddRange(waitHandles);
                bool done = false;
                while (!done)
                {
                    int TempWaitReturn = WaitHandle.WaitAny(stoppingHandles.ToArray(), Timeout.Infinite);
                    stoppingHandles.RemoveAt(TempWaitReturn);
                    if (stoppingHandles.Count == 0)
                    {
                        done = true;
                        WaitReturn = 0;
                    }
                }

            }

            return WaitReturn;
        }

        /// <summary>
        /// Polls the stop event with a zero timeout, so it never blocks; returns false without a
        /// manager.
        /// </summary>
        public static bool IsStopping()
        {
            if (instance != null)
                return instance._serviceStopEvent.WaitOne(0);
            return false;
        }

        /// <summary>
        /// Returns 0 if stop fires within the timeout and WaitHandle.WaitTimeout otherwise; without
        /// a manager, it sleeps the full time and always reports a timeout.
        /// </summary>
        public static int WaitForTimeoutOrStop(int timeoutMilliseconds)
        {
            int WaitReturn = WaitHandle.WaitTimeout;
            if (instance != null)
                WaitReturn = instance._serviceStopEvent.WaitOne(timeoutMilliseconds) ? 0 : WaitHandle.WaitTimeout;
            else
            {
                System.Threading.Thread.Sleep(timeoutMilliseconds);
                WaitReturn = WaitHandle.WaitTimeout;
            }
            return WaitReturn;
        }

        /// <summary>
        /// Finds the registered worker whose thread is the calling thread by comparing
        /// ManagedThreadId. It returns null when no manager exists, when the caller is not a
        /// registered worker, or when the scan throws, which also trips Debug.Assert in debug
        /// builds.
        /// </summary>
        public static GRPCClientThread GetCurrentWorkerThread()
        {
            //Thread with system's unique integer identifier for the current managed thread.
            int ManagedThreadId = System.Threading.Thread.CurrentThread.ManagedThreadId;
            GRPCClientThread FoundGRPCThreadManagedThread = null;
            try
            {
                if (instance == null) return null;

                lock (instance.WorkerThreadLockObject)
                {
                    foreach (var Worker in instance._workers)
                    {
                        if (Worker.WorkerThread.ManagedThreadId != ManagedThreadId) continue;
                            
                        FoundGRPCThreadManagedThread = Worker;
                        break;
                    }
                }
            }
            catch (Exception)
            {
                System.Diagnostics.Debug.Assert(false);
            }

            return FoundGRPCThreadManagedThread;
        }

        /// <summary>
        /// Blocks with no timeout until Stop is called; returns at once when no manager exists.
        /// </summary>
        public static void WaitForStop()
        {
            if (instance != null)
                instance._serviceStopEvent.WaitOne();
        }

        /// <summary>
        /// Writes are serialised on EventLogLockObject; failures are logged and swallowed, and
        /// nothing is written without a manager.
        /// </summary>
        public static void WriteToEventLog(string message)
        {
            if (instance != null)
            {
                lock (instance.EventLogLockObject)
                {
                    try
                    {
                        instance._windowsEventLog.WriteEntry(message);
                    }
                    catch (Exception Ex)
                    {
                        if (Logger != null && Logger.IsErrorEnabled) Logger.ErrorFormat("WriteToEventLog=> Unable to write to windows event log: {0}", Ex.Message);
                    }
                }
            }
        }

        public static void WriteToEventLog(string message, EventLogEntryType eventType)
        {
            if (instance != null)
            {
                lock (instance.EventLogLockObject)
                {
                    try
                    {
                        instance._windowsEventLog.WriteEntry(message, eventType);
                    }
                    catch (Exception Ex)
                    {
                        if (Logger != null && Logger.IsErrorEnabled) Logger.ErrorFormat("WriteToEventLog=> Unable to write to windows event log: {0}", Ex.Message);
                    }
                }
            }
        }

        public static void AddThread(GRPCClientThread threadToAdd)
        {
            if (instance != null)
                instance.AddThreadImp(threadToAdd);
        }

        void AddThreadImp(GRPCClientThread threadToAdd)
        {
            // The stop check happens inside the lock, and Stop sets the event before it takes this
            // lock, so a worker added once stopping has begun is not registered and is never
            // joined by Stop.
            lock (WorkerThreadLockObject)
            {
                if (IsStopping())
                {
                    threadToAdd = null;
                }
                else
                {
                    _workers.Add(threadToAdd);
                }
            }
        }

        public static void RemoveThread(GRPCClientThread threadToRemove)
        {
            if (instance != null)
                instance.RemoveThreadImp(threadToRemove);
        }

        void RemoveThreadImp(GRPCClientThread threadToRemove)
        {
            lock (WorkerThreadLockObject)
            {
                _workers.Remove(threadToRemove);
            }
        }

        /// <summary>
        /// Forwards to TimeRequester only when both the manager and the callback exist; the
        /// callback's result is dropped.
        /// </summary>
        public static void RequestAdditionalTime(int milliseconds)
        {
            if (instance != null && instance.TimeRequester != null)
                instance.TimeRequester(milliseconds);
        }

        public void Start()
        {
            // Clearing the stop event makes IsStopping false again and makes the waits block
            // again, which lets a stopped manager be started again.
            _serviceStopEvent.Reset();
            try
            {
                _windowsEventLog.WriteEntry("Service Starting...");
            }
            catch (Exception Ex)
            {
                if (Logger != null && Logger.IsErrorEnabled) Logger.ErrorFormat("Start=> Unable to write to windows event log: {0}", Ex.Message);
            }
        }

        public void Stop()
        {
            if (Logger != null && Logger.IsDebugEnabled) Logger.DebugFormat("Stop=> Attempting to stop thread manager.");
            // Set first, so every helper-based wait returns and AddThreadImp refuses new workers
            // before the list is walked.
            _serviceStopEvent.Set();

            lock (EventLogLockObject)
            {
                try
                {
                    _windowsEventLog.WriteEntry("Service Stopping...");
                }
                catch (Exception)
                {
                }
            }

            // Every worker is told to stop before any of them is joined, so none waits for an
            // earlier join before hearing the request.
            lock (WorkerThreadLockObject)
            {
                for (int I = 0; I < _workers.Count; ++I)
                {
                    GRPCClientThread w = null;
                    w = _workers[I];
                    if (Logger != null && Logger.IsDebugEnabled) Logger.DebugFormat("Stop=> Try to stop [{0}], [{1}]", w.WorkerThread.ManagedThreadId,
                        w.WorkerThread.Name);
                    w.Stop();
                }
            }

            if (Logger != null && Logger.IsDebugEnabled) Logger.DebugFormat("Stop=> Waiting for all managed threads to stop.");
            GRPCClientThread threadStarter = null;
            var badDudThreads = new List<GRPCClientThread>();
            // Drains the list one worker at a time: each worker is removed under the lock and then
            // joined outside it. A worker that calls RemoveThread or AddThread while exiting
            // therefore does not block on the lock. The loop ends when the list is empty.
            do
            {
                lock (WorkerThreadLockObject)
                {
                    if (_workers.Count > 0)
                    {
                        threadStarter = _workers[0];
                        _workers.Remove(threadStarter);
                    }
                    else
                        threadStarter = null;
                }
                bool bWasJoin = false;
                if (threadStarter != null)
                {
                    try
                    {
                        if (threadStarter.ShutdownTimeout != GRPCClientThread.ShutdownTimeoutDefault)
                        {
                            if (Logger != null && Logger.IsDebugEnabled) Logger.DebugFormat("Stop=> [{0}] is a special SHUTDOWN case. Allowing {1} milliseconds for it to shut down.",
                                threadStarter.WorkerThread.Name, threadStarter.ShutdownTimeout);
                        }
                        // Joined for that worker's own ShutdownTimeout. If Join throws, the same
                        // time is slept instead and bWasJoin stays false, so the worker goes to
                        // the retry pass.
                        bWasJoin = threadStarter.Join(threadStarter.ShutdownTimeout);
                    }
                    catch (Exception Ex)
                    {
                        if (Logger != null && Logger.IsDebugEnabled)
                        {
                            Logger.DebugFormat("Stop=> Caught exception {0} when trying to 'join' shutdown thread [{1}]",
                                Ex.Message, threadStarter.WorkerThread.Name);
                            Logger.DebugFormat("Stop=> Static sleeping the timeout allotment {0}",
                                threadStarter.ShutdownTimeout);
                        }
                        System.Threading.Thread.Sleep(threadStarter.ShutdownTimeout);
                    }

                    if (!bWasJoin)
                        badDudThreads.Add(threadStarter);
                }
            } while (threadStarter != null);

            if (badDudThreads.Count > 0)
            {
                if (Logger != null && Logger.IsDebugEnabled) Logger.DebugFormat("Stop=> There are [{0}] threads have still not exited. Trying again.",
                    badDudThreads.Count);
                foreach (GRPCClientThread th in badDudThreads)
                {
                    var badDudThread = th;
                    if (Logger != null && Logger.IsDebugEnabled) Logger.DebugFormat("Stop=> Misbehaving Thread: [{0}]",
                        badDudThread.WorkerThread.Name);
                }
            }

            int I4 = 0;
            int cycleCount = 0;



            // Retry pass: each straggler gets a five-second Join. One that exits is removed and
            // the scan restarts at index 0; one that does not is ForceAbort-ed and the scan moves
            // on. Passing the end of the list counts a cycle, and the loop ends after two cycles
            // or when the list empties. Example: two stuck threads A and B are joined as A, B, A,
            // B, which takes up to 20 seconds.
            if (badDudThreads.Count > 0)
            {
                bool fDone;
                do
                {
                    bool bWasJoin = badDudThreads[I4].Join(5000);
                    if (bWasJoin)
                    {
                        badDudThreads.RemoveAt(I4);
                        I4 = 0;
                    }
                    else
                    {
                        badDudThreads[I4].ForceAbort();
                        I4++;
                        if (I4 >= badDudThreads.Count)
                        {
                            cycleCount++;
                            I4 = 0;
                        }
                    }
                    fDone = (cycleCount < 2) && (badDudThreads.Count > 0);
                } while (fDone);
            }

            // Any worker still listed is logged as a warning, and Stop returns anyway.
            if (badDudThreads.Count > 0)
            {
                foreach (GRPCClientThread background in badDudThreads)
                {
                    var badDudThread = background;
                    if (badDudThread.WorkerThread != null)
                    {
                        if (Logger != null && Logger.IsWarnEnabled) Logger.WarnFormat("Stop=> Managed thread with ID: [{0}] refused to exit despite our best efforts.",
                            badDudThread.WorkerThread.ManagedThreadId);
                    }
                    else
                    {
                        if (Logger != null && Logger.IsWarnEnabled) Logger.Warn("Stop=> A Managed thread refused to exit despite with best efforts. Coulod not get thread ID because something went wrong.");
                    }
                }
                if (Logger != null && Logger.IsWarnEnabled) Logger.Warn("Stop=> exiting even though at least one thread hasn't exited properly.");
            }
            else
            {
                if (Logger != null && Logger.IsDebugEnabled) Logger.Debug("Stop=> All managed threads shut down properly.");
            }
        }
    }
}
