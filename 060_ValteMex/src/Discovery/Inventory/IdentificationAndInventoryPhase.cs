/*
 * Runs the inventory phase of discovery: each endpoint of the current run gets its own queue over
 * the configured inventory steps, executed as one work item on a SmartThreadPool. Invoke validates
 * the context and calls Run. Run wires progress events, builds the per-endpoint queues and queues
 * every work item while the pool is suspended. It then starts the pool and polls until all items
 * finish or a cancel has drained the threads. Cancel runs on another thread and shares the pool
 * field and phaseCanceled with Run. EndpointInventoried is raised on the worker thread after each
 * endpoint.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Amib.Threading;
using ValteMex.Logging;
using ValteMex.Orion.Discovery.Contract;
using ValteMex.Orion.Discovery.Contract.Enums;
using ValteMex.Orion.Discovery.Contract.Inventory;
using ValteMex.Orion.Discovery.Framework;
using ValteMex.Orion.Discovery.Framework.Statements;
using System.Windows.Markup;

namespace ValteMex.Discovery.Inventory
{
    /// <summary>
    /// Queue main class.
    /// It initializes inventory process and controlls its runs.
    /// </summary>
    [ContentProperty("Activity")]
    public class IdentificationAndInventoryPhase : DiscoveryPhaseBase
    {
        private static readonly Log log = new Log();
        /// <summary>
        /// This field is set only while Run is inside its using block and is cleared afterwards,
        /// which lets Cancel tell whether a pool is live.
        /// </summary>
        private SmartThreadPool activityThreadPool;

        /// <summary>
        /// Cancel sets this flag and Run's polling loop reads it, and nothing in this class sets it
        /// back to false.
        /// </summary>
        private bool phaseCanceled = false;

        /// <summary>
        /// Gets the inventory steps - set of activities to be performed.
        /// </summary>
        /// <value>The inventory steps.</value>
        private List<InventoryStep> InventorySteps { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="IdentificationAndInventoryPhase"/> class.
        /// </summary>
        /// <param name="steps">The steps.</param>
        public IdentificationAndInventoryPhase(IEnumerable<InventoryStep> steps)
        {
            if (steps == null)
                throw new ArgumentNullException("steps");
            InventorySteps = new List<InventoryStep>(steps);
            PhaseName = "Inventory";
        }

        /// <summary>
        /// Executes inventory phase
        /// </summary>
        /// <param name="context">The target.</param>
        public override void Invoke(DiscoveryContext context)
        {
            if (context == null)
                throw new ArgumentNullException("context");
            Run(context, this.InventorySteps);
        }

        /// <summary>
        /// Runs the specified inventory steps.
        /// </summary>
        /// <param name="context">The discovery target.</param>
        /// <param name="steps">The inventory steps.</param>
        private void Run(DiscoveryContext context, IEnumerable<InventoryStep> steps)
        {
            var endpoints = context.DiscoveryRun.Endpoints;
            // Progress events from every step are routed to OnActivityProgress before any endpoint
            // is processed.
            foreach (var activity in steps)
                activity.OnActivityProgress += OnActivityProgress;

            // Steps run in parallel within one endpoint only for one-shot jobs with a limit above
            // 1. For example, MaxThreadsInInventoryPhase = 4 selects InventoryQueueRunInParallel
            // with 4, while a limit of 1 or a non-one-shot job uses the sequential
            // InventoryQueueRun.
            bool multiThread = context.DiscoveryFlags.IsOneShotDiscoveryJob && context.DiscoveryProcessSettings.MaxThreadsInInventoryPhase > 1;
            // This Select is lazy, so a queue-run object is created on each enumeration; it is
            // enumerated once, by the ToArray on the work items below.
            var actions = endpoints.Select(ep => new
            {
                EndPoint = ep,
                Activity = multiThread ? (InventoryQueueRun)new InventoryQueueRunInParallel(steps,
                    context.DiscoveryProcessSettings.MaxThreadsInInventoryPhase) : new InventoryQueueRun(steps)
            });

            // The pool is given a 60 000 ms idle timeout, then the max and min worker counts from
            // the process settings. The using block disposes it even if waiting throws.
            using (activityThreadPool = new SmartThreadPool(60 * 1000, context.DiscoveryProcessSettings.MaxWorkerProcessCount, context.DiscoveryProcessSettings.MinWorkerProcessCount))
            {
                // Suspending first lets every work item be queued and handed to the watcher before
                // any of them starts running.
                activityThreadPool.Suspend();

                var workItems = actions.Select(action => activityThreadPool.QueueWorkItem(() =>
                {
                    try
                    {
                        // The finished handler is attached inside the work item and removed in
                        // finally, so it is detached even when AnalyzeEndpoint throws.
                        action.Activity.ActivityFinished += OnActivityFinished;
                        AnalyzeEndpoint(
                            context.NewEndPointsStorage,
                            context.DiscoveryFlags,
                            context.ConfigurationManager,
                            context.CredentialManager,
                            action.EndPoint,
                            action.Activity,
                            context.ActivityWatcher);
                    }
                    finally
                    {
                        action.Activity.ActivityFinished -= OnActivityFinished;
                    }
                    // This call sits after the finally, so the event fires only when
                    // AnalyzeEndpoint returns normally.
                    OnEndpointInventoried(new EndpointInventoriedEventArgs(action.EndPoint));

                })).ToArray();
                foreach (IWorkItemResult wir in workItems)
                    context.Watcher.AddThread(wir);

                activityThreadPool.Start();

                // WaitAll returns false after each 1000 ms timeout while items are still pending,
                // so the loop wakes every second to check for cancellation and ends once all items
                // complete.
                while (!SmartThreadPool.WaitAll(workItems, 1000, false))
                {
                    // After a cancel, the loop exits as soon as no pool thread is active, even if
                    // some work items never completed.
                    if (phaseCanceled && activityThreadPool.ActiveThreads == 0)
                    {
                        log.InfoFormat("Canceling inventory phase - All threads finished.", activityThreadPool.ActiveThreads);
                        break;
                    }
                    if (phaseCanceled)
                    {
                        log.InfoFormat("Canceling inventory phase - there are {0} running threads pending for shutdown.", activityThreadPool.ActiveThreads);
                    }
                }
            }

            // The field is cleared after disposal so that a later Cancel finds no pool and only
            // logs.
            activityThreadPool = null;
        }

        public override void Cancel()
        {
            log.InfoFormat("Inventory phase recieved cancel signal, there are {0} running threads pending for shutdown.", activityThreadPool != null ? activityThreadPool.ActiveThreads : 0);

            // When no pool is live or no threads are in use, Cancel only logs and leaves
            // phaseCanceled unchanged.
            if (activityThreadPool != null && activityThreadPool.InUseThreads > 0)
            {
                phaseCanceled = true;
                // The pool is shut down with forced abort after
                // DiscoverySettings.TimeoutForThreadCancelation, and Run's loop then sees
                // phaseCanceled.
                activityThreadPool.Shutdown(true, DiscoverySettings.TimeoutForThreadCancelation);
            }
        }

        public class EndpointInventoriedEventArgs : EventArgs
        {
            public DiscoveredEndpoint Endpoint { get; private set; }

            public EndpointInventoriedEventArgs(DiscoveredEndpoint endpoint)
            {
                Endpoint = endpoint;
            }
        }

        public event EventHandler<EndpointInventoriedEventArgs> EndpointInventoried;

        private void OnEndpointInventoried(EndpointInventoriedEventArgs args)
        {
            // Copying the delegate to a local keeps the null check and the call on the same
            // subscriber list, even if a handler detaches in between.
            var handler = EndpointInventoried;
            if (handler != null)
            {
                handler(this, args);
            }
        }
    }
}
