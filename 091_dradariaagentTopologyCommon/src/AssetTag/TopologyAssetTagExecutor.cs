/*
 * Runs a shared queue of Thread objects on a bounded set of runner threads, waiting on each task
 * up to a timeout. Start reads the queue size under _queueLock, creates the smaller of that size
 * and the configured runner count, sizes TaskRunnerComplete to match and only then starts the
 * runners. Each runner loops: it checks the stop flag and the shared timeout counter under
 * _quitLock, takes one task under _queueLock, starts it and joins it for up to TimeOutInSecs. A
 * runner exits on an empty queue, after Stop, or once ten timeouts have been counted, and it
 * always signals TaskRunnerComplete so a caller can wait for all runners to end.
 */
using System;

using System.Collections;
using System.Collections.Generic;

using System.Threading;



namespace dradaria.agent.TopologyCommon.AssetTag {

    /// <summary>
    /// Runs queued task threads on a limited number of task runner threads,
    /// waiting on each task up to a timeout.
    /// Shared so both the Topology and AssetTag modules can reuse the mechanism.
    /// </summary>
    public class TopologyAssetTagExecutor : Contracts.ITopologyAssetTagExecutor
    {
        public static readonly dradaria.agent.framework.IAgentLog LOG = new dradaria.agent.framework.AgentLog(log4net.LogManager.GetLogger(typeof(TopologyAssetTagExecutor)));

        public bool StopTasks { get; set; }
        public CountdownEvent TaskRunnerComplete { get; set; }
        public int TimeOutInSecs {
            get { return this._timeOutInSecs; }
            set { this._timeOutInSecs = value; }
        }
        /// <summary>
        /// The only constructor always overwrites this initial value with its taskTimeOutInSecs
        /// argument.
        /// </summary>
        private int _timeOutInSecs = 300; //5mins default 

        private readonly object _queueLock = new object();
        private readonly object _quitLock = new object();
        private readonly int _timeoutAllowedMaxNumber = 10;
        /// <summary>
        /// Counts timeouts across all runners; once it reaches _timeoutAllowedMaxNumber (10), the
        /// next runner to reach its loop check sets StopTasks, and the others then exit through the
        /// StopTasks branch.
        /// </summary>
        private int _timeoutCurrentNumber = 0;

        private readonly List<Thread> _taskRunners = new List<Thread>();
        /// <summary>
        /// Holds the caller's queue instance itself; every access in this class goes through
        /// _queueLock.
        /// </summary>
        private readonly Queue<Thread> _tasks;
        private readonly dradaria.agent.framework.IAgentLog _logger;
        private readonly int _numberOfTaskRunners;

        public TopologyAssetTagExecutor(int numberOfTaskRunners, 
                                        int taskTimeOutInSecs,
                                        Queue<Thread> tasks,
                                        dradaria.agent.framework.IAgentLog mlogger)
        {
            _numberOfTaskRunners = numberOfTaskRunners;
            _tasks = tasks;
            this.TimeOutInSecs = taskTimeOutInSecs;
            // A null logger falls back to the class-wide LOG.
            this._logger = mlogger ?? LOG;
        }

        public void Start() {
            int numberOfTasks = 0;
            lock (_queueLock) {
                numberOfTasks = _tasks.Count;
            }

            int numberOfQueueRunner = 0;
            // The runner count is capped by the number of queued tasks, e.g. 3 tasks with 5
            // runners gives 3 runners, while 8 tasks with 5 runners gives 5. With an empty queue
            // no runner is created and the CountdownEvent starts at zero, which means already set.
            if (numberOfTasks < _numberOfTaskRunners) {
                numberOfQueueRunner = numberOfTasks;
                _logger.DebugFormat("TopologyTaskExecutor.Start: override creating {0} taskRunners to run assetTag tasks", numberOfQueueRunner);
            }
            else
            {
                _logger.DebugFormat("TopologyTaskExecutor.Start: creating {0} taskRunner to run assetTag job", _numberOfTaskRunners);
                numberOfQueueRunner = _numberOfTaskRunners;
            }


            for (var i = 0; i < numberOfQueueRunner; i++) {
                var taskRunner = new Thread(DoWork) { Name = ("TopologyAssetTagExecutor #" + i) };
                _taskRunners.Add(taskRunner);
            }

            // Created before any runner starts so that Signal in a runner's finally block always
            // finds the event.
            TaskRunnerComplete = new CountdownEvent(numberOfQueueRunner);
            _taskRunners.ForEach(t => t.Start());

            _logger.DebugFormat("TopologyTaskExecutor.Start: {0} taskRunner started", numberOfQueueRunner);
        }

        /// <summary>
        /// Only raises the flag: a task that is running is not interrupted, and each runner sees
        /// the flag at its next loop check, after its current Join returns or times out.
        /// </summary>
        public void Stop() {
            _logger.DebugFormat("TopologyTaskExecutor.Stop: request for Stop received {0}", System.Threading.Thread.CurrentThread.Name);
            lock (_quitLock) {
                StopTasks = true;
            }

            _logger.DebugFormat("TopologyTaskExecutor.Stop: StopTasks is set", _numberOfTaskRunners);            
        }

        public void EnqueueTask(Thread task) {
            lock (_queueLock) { 
                _tasks.Enqueue(task);
            }
        }

        private void DoWork() {
            try {
                while (true) {
                    Thread task = null;
                    #region Stop Task
                    lock (_quitLock)
                    {
                        // Checked before StopTasks so that reaching the limit also sets StopTasks
                        // for the other runners.
                        if (_timeoutCurrentNumber >= _timeoutAllowedMaxNumber)
                        {
                            StopTasks = true;
                                _logger.WarnFormat("TopologyTaskExecutor.DoWork: maxNumberOfTimeout Reached stopping");
                            return;
                        }

                        if (StopTasks)
                        {
                                _logger.WarnFormat("TopologyTaskExecutor.DoWork: stop tasks requested");
                            return;
                        }
                    }
                    #endregion
                    #region Reset Task
                    lock (_queueLock) {
                        if (_tasks.Count > 0) {
                            task = _tasks.Dequeue();
                            _logger.DebugFormat("TopologyTaskExecutor.DoWork: task.Dequeued Number of remaining task to execute {0} on [{1}] ", _tasks.Count,
                                System.Threading.Thread.CurrentThread.Name);
                        }
                    }

                    // An empty queue ends this runner for good, and tasks enqueued later are not
                    // picked up by it.
                    if (task == null) {
                        break; //stop working
                    }
                    #endregion

                    _logger.DebugFormat("TopologyTaskExecutor.DoWork: executing task [{0}] started by executor [{1}]", task.Name,
                                System.Threading.Thread.CurrentThread.Name);
                    // Start is outside the inner try, so an exception here (for example on a
                    // thread already started) ends this runner through the outer catch.
                    task.Start();

                    try {
                        // The timeout is converted to milliseconds, e.g. 300 secs becomes 300000
                        // ms. When Join returns false, the task thread keeps running and the
                        // runner moves on to the next task.
                        if (!task.Join(TimeOutInSecs * 1000)) {
                            if (_logger.IsErrorEnabled) { 
                                _logger.ErrorFormat("TopologyTaskExecutor.DoWork: time out after {0} secs for task [{1}] on executor [{2}]", 
                                    TimeOutInSecs, 
                                    task.Name,
                                    System.Threading.Thread.CurrentThread.Name);
                            }
                            _timeoutCurrentNumber++;
                        }
                    } catch (System.Exception ex) {
                        _logger.DebugFormat("Error on waiting on task to exit [{0}] {1}", System.Threading.Thread.CurrentThread.Name, ex.Message);
                    }

                    _logger.DebugFormat("TopologyTaskExecutor.DoWork: executing task completed by [{0}]", System.Threading.Thread.CurrentThread.Name);
                }
                _logger.DebugFormat("TopologyTaskExecutor.DoWork: No more tasks to execute closing executor [{0}]", System.Threading.Thread.CurrentThread.Name);
            } catch (Exception ex) {
                _logger.ErrorFormat("TopologyTaskExecutor.DoWork: exception [{0}] {1}", System.Threading.Thread.CurrentThread.Name, ex.Message);
            } finally {
                _logger.DebugFormat("TopologyTaskExecutor.DoWork: signal end of task runner [{0}]", System.Threading.Thread.CurrentThread.Name);
                // Runs on every exit path (return, break or exception), so the count reaches zero
                // exactly when all runners have ended.
                TaskRunnerComplete.Signal();
            }
        }
    }
}
