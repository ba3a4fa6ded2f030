/*
 * Runs detection in two passes over every datasource: the first pass only counts endpoints so a
 * total can be reported through phase progress, and the second hands each endpoint to LazyRun.
 * When a DuplicateDetector is set, both passes skip the endpoints it reports as duplicates.
 * LazyRun queues one activity sequence per endpoint on a SmartThreadPool and limits the number of
 * queued tasks to MaxWorkerProcessCount. Before each new endpoint is queued, finished tasks are
 * collected, and their live endpoints are added to DiscoveryRun.Endpoints and announced through
 * EndpointDetected. Cancel shares the pool and the phaseCanceled flag with the wait loops, which
 * check that flag once per second.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Amib.Threading;
using ValteMex.Common.Collections;
using ValteMex.Discovery;
using ValteMex.Discovery.Statements;
using ValteMex.Logging;
using ValteMex.Orion.Core.SharedCredentials.Credentials;
using ValteMex.Orion.Core.Models;
using ValteMex.Orion.Core.Models.Discovery;
using ValteMex.Orion.Discovery.Contract;
using ValteMex.Orion.Discovery.Contract.Interfaces;
using ValteMex.Orion.Discovery.Framework;
using System.Windows.Markup;

namespace ValteMex.Discovery.Detection
{
    /// <summary>
    /// In XAML, child elements of this phase are added to the Datasources list.
    /// </summary>
    [ContentProperty("Datasources")]
    public class DetectionPhase : DiscoveryPhaseBase
    {
        private static readonly Log log = new Log();

        private List<EndpointDatasource> datasources = new List<EndpointDatasource>();

        /// <summary>
        /// Only set while LazyRun is running; it is null before and after, and Cancel uses that to
        /// tell whether there is anything to stop.
        /// </summary>
        private SmartThreadPool activityThreadPool;

        /// <summary>
        /// Set only by Cancel and polled by LazyRun, WaitForNextTask and WaitForAllTasks to leave
        /// their loops.
        /// </summary>
        private bool phaseCanceled;

        /// <summary>
        /// The same Activity instances are added to every endpoint's Sequence, so their
        /// OnActivityProgress subscriptions made in the constructor serve all endpoints.
        /// </summary>
        private List<Activity> Steps { get; set; }
        /// <summary>
        /// Called on every endpoint just before it is queued, without a null check, so it must be
        /// assigned before Invoke runs.
        /// </summary>
        public Action<DiscoveredEndpoint> EndPointInitializer { get; set; }
        /// <summary>
        /// Optional; when null, endpoints are not filtered for duplicates.
        /// </summary>
        public IEarlyDuplicateDetector DuplicateDetector { get; set; }

        /// <summary>
        /// activities is enumerated twice, once to subscribe progress handlers and once to copy
        /// into Steps, so it should be a stable collection.
        /// </summary>
        public DetectionPhase(IEnumerable<EndpointDatasource> datasources, IEnumerable<Activity> activities)
        {
            if (datasources == null)
                throw new ArgumentNullException("datasources");

            if (activities == null)
                throw new ArgumentNullException("activities");

            this.datasources.AddRange(datasources);

            foreach (Activity activity in activities)
                activity.OnActivityProgress += OnActivityProgress;

            this.Steps = new List<Activity>(activities);
            PhaseName = "Detection";
        }

        public List<EndpointDatasource> Datasources
        {
            get
            {
                return datasources;
            }
        }

        /// <summary>
        /// The count pass and LazyRun each enumerate every datasource, so a datasource that yields
        /// different items on the second pass makes the reported total differ from the work
        /// actually done.
        /// </summary>
        public override void Invoke(DiscoveryContext context)
        {
            if (context == null)
                throw new ArgumentNullException("context");

            int totalCount = EnumerateEndpointsAndDetectDuplicates(context).Count();

            log.DebugFormat("Found {0} endpoints in all enumerators.", totalCount);

            RaiseOnPhaseProgress(new PhaseProgressEventArgs(o =>
            {
                o.TotalElementCount = totalCount;
            }));
            LazyRun(context);
        }

        /// <summary>
        /// The detector is read into a local once, so the Where filter keeps using that instance
        /// even if the property changes during enumeration.
        /// </summary>
        private IEnumerable<DiscoveredEndpoint> EnumerateEndpointsAndDetectDuplicates(DiscoveryContext context)
        {
            var detector = DuplicateDetector;
            if (detector == null)
                return EnumerateEndpoints(context);
            return EnumerateEndpoints(context).Where(item => !detector.IsDuplicate(item));
        }

        /// <summary>
        /// Lazily yields endpoints from all datasources in list order through one shared
        /// DetectionContext; each call starts a fresh enumeration.
        /// </summary>
        private IEnumerable<DiscoveredEndpoint> EnumerateEndpoints(DiscoveryContext context)
        {
            DetectionContext detectionContext = new DetectionContext(context.ConfigurationManager, context.CredentialManager);

            foreach (EndpointDatasource datasource in datasources)
                foreach (DiscoveredEndpoint endpoint in datasource.EnumerateEndpoints(detectionContext))
                    yield return endpoint;
        }

        private class EndpointAction
        {
            public Sequence Activity { get; set; }
            public DiscoveredEndpoint Endpoint { get; set; }
        }

        /// <summary>
        /// Parallel steps are used only for one-shot jobs with more than one detection thread; for
        /// example, MaxThreadsInDetectionPhase = 4 gives SequenceInParallel(4), while 1, or any
        /// scheduled job, gives a plain Sequence.
        /// </summary>
        private EndpointAction CreateEndpointAction(DiscoveryContext context, DiscoveredEndpoint endpoint)
        {
            bool parallelActivityInvocation = context.DiscoveryFlags.IsOneShotDiscoveryJob
                                              && context.DiscoveryProcessSettings.MaxThreadsInDetectionPhase > 1;
            Sequence activity = parallelActivityInvocation
                                    ? new SequenceInParallel(context.DiscoveryProcessSettings.MaxThreadsInDetectionPhase)
                                    : new Sequence();

            activity.Activities.AddRange(Steps);

            return new EndpointAction { Activity = activity, Endpoint = endpoint };
        }

        /// <summary>
        /// ActivityFinished is subscribed only while this endpoint is analysed, and the finally
        /// block removes it even if AnalyzeEndpoint throws, so handlers do not pile up on the
        /// Sequence.
        /// </summary>
        private IWorkItemResult AddActionAsTask(DiscoveryContext context, EndpointAction action)
        {
            IWorkItemResult workItem = activityThreadPool.QueueWorkItem(new Amib.Threading.Action(() =>
                {
                    try
                    {
                        action.Activity.ActivityFinished += OnActivityFinished;

                        AnalyzeEndpoint(context.NewEndPointsStorage,
                                        context.DiscoveryFlags,
                                        context.ConfigurationManager,
                                        context.CredentialManager,
                                        action.Endpoint,
                                        action.Activity,
                                        context.ActivityWatcher);
                    }
                    finally
                    {
                        action.Activity.ActivityFinished -= OnActivityFinished;
                    }
                }));
            // The work item is also registered with the context watcher, next to the caller's own
            // task list.
            context.Watcher.AddThread(workItem);

            return workItem;
        }

        /// <summary>
        /// Splits tasks into those still running, which are returned, and those completed or
        /// canceled, which are dropped; a dropped task's endpoint goes into completedAndAlive only
        /// if its IsAlive flag is set.
        /// </summary>
        private IEnumerable<SWTuple<IWorkItemResult, DiscoveredEndpoint>> FilterCompletedTasks(IEnumerable<SWTuple<IWorkItemResult, DiscoveredEndpoint>> tasks,
                                                                                               out List<DiscoveredEndpoint> completedAndAlive)
        {
            completedAndAlive = new List<DiscoveredEndpoint>();
            List<SWTuple<IWorkItemResult, DiscoveredEndpoint>> uncompleted = new List<SWTuple<IWorkItemResult, DiscoveredEndpoint>>();
            foreach (var item in tasks)
            {
                if (item.Item1.IsCompleted || item.Item1.IsCanceled)
                {
                    if (item.Item2.IsAlive)
                        completedAndAlive.Add(item.Item2);
                    continue;
                }

                uncompleted.Add(item);
            }

            return uncompleted;
        }

        /// <summary>
        /// Returns at once with an empty completedAndAlive while fewer than maxConcurrentTasks
        /// tasks are pending; otherwise it polls every second. For example, with a limit of 5 and 5
        /// pending tasks, it sleeps until at least one finishes, leaving 4.
        /// </summary>
        private List<SWTuple<IWorkItemResult, DiscoveredEndpoint>> WaitForNextTask(List<SWTuple<IWorkItemResult, DiscoveredEndpoint>> actualTasks, int maxConcurrentTasks, out List<DiscoveredEndpoint> completedAndAlive)
        {
            log.DebugFormat("Start waiting for next task.");
            completedAndAlive = new List<DiscoveredEndpoint>();

            if (actualTasks.Count() >= maxConcurrentTasks)
            {
                while (true)
                {
                    System.Threading.Thread.Sleep(1000);

                    // phaseCanceled is only checked in seconds when no task has finished, so a
                    // cancel is noticed at the first one-second tick without a completion.
                    if (actualTasks.Any(item => item.Item1.IsCompleted || item.Item1.IsCanceled))
                    {
                        List<DiscoveredEndpoint> completedItems;
                        actualTasks = FilterCompletedTasks(actualTasks, out completedItems).ToList();

                        completedAndAlive.AddRange(completedItems);

                        if (actualTasks.Count() < maxConcurrentTasks)
                        {
                            log.DebugFormat("Now next task(s) can be processed.");
                            break;
                        }

                        log.DebugFormat("Continue in waiting for next task.");
                        continue;
                    }

                    log.DebugFormat("Continue in waiting for next task.");
                    if (phaseCanceled)
                        break;
                }
            }
            return actualTasks;
        }

        /// <summary>
        /// Waits in one-second slices until all handles complete; it leaves early only when the
        /// phase is canceled and the pool has no active threads. The final filter then collects
        /// live endpoints from whatever has finished, and any still-running tasks are not reported.
        /// </summary>
        private void WaitForAllTasks(IEnumerable<SWTuple<IWorkItemResult, DiscoveredEndpoint>> actualTasks, out List<DiscoveredEndpoint> completedAndAlive)
        {
            log.DebugFormat("Waiting for finishig all tasks.");
            var handles = actualTasks.Select(item => item.Item1).ToArray();
            while (!SmartThreadPool.WaitAll(handles, 1000, false))
            {
                if (phaseCanceled && activityThreadPool.ActiveThreads == 0)
                {
                    log.InfoFormat("Canceling detection phase - All threads finished.", activityThreadPool.ActiveThreads);
                    break;
                }

                if (phaseCanceled)
                    log.InfoFormat("Canceling detection phase - there are {0} running threads pending for shutdown.", activityThreadPool.ActiveThreads);
            }

            FilterCompletedTasks(actualTasks, out completedAndAlive);
        }

        /// <summary>
        /// The pool is created with a 60000 ms idle timeout and the configured maximum and minimum
        /// thread counts, and it is disposed when the using block ends.
        /// </summary>
        private void LazyRun(DiscoveryContext context)
        {
            log.DebugFormat("Start LazyRun");
            using (activityThreadPool = new SmartThreadPool(60000, context.DiscoveryProcessSettings.MaxWorkerProcessCount, context.DiscoveryProcessSettings.MinWorkerProcessCount))
            {
                activityThreadPool.Start();
                // The limit on pending tasks equals the pool's maximum thread count, so queued
                // work does not exceed the threads able to run it.
                int maxConcurrentTasks = context.DiscoveryProcessSettings.MaxWorkerProcessCount;

                List<SWTuple<IWorkItemResult, DiscoveredEndpoint>> taskList = new List<SWTuple<IWorkItemResult, DiscoveredEndpoint>>();
                foreach (var endpoint in EnumerateEndpointsAndDetectDuplicates(context))
                {
                    log.DebugFormat("Next endpoint for processing: {0}", endpoint.ToText());

                    List<DiscoveredEndpoint> completedAndAlive;
                    // Finished tasks are collected before the next endpoint is queued, so results
                    // are published while the loop runs rather than only at the end.
                    taskList = WaitForNextTask(taskList, maxConcurrentTasks, out completedAndAlive);
                    SendEventAboutDetectedEndpoints(completedAndAlive);
                    context.DiscoveryRun.Endpoints.AddRange(completedAndAlive);

                    // The cancel check comes after collection, so endpoints that already finished
                    // are still recorded before the loop stops.
                    if (phaseCanceled)
                    {
                        log.InfoFormat("Canceling detection phase - there are {0} running threads pending for shutdown.", activityThreadPool.ActiveThreads);
                        break;
                    }

                    log.DebugFormat("Endpoint {0} will be processed.", endpoint.ToText());
                    EndPointInitializer.Invoke(endpoint);

                    EndpointAction item = CreateEndpointAction(context, endpoint);
                    IWorkItemResult task = AddActionAsTask(context, item);
                    taskList.Add(SWTuple.Create(task, endpoint));
                }

                List<DiscoveredEndpoint> justLastCompletedTasksList;
                // After the loop ends, whether normally or by cancel, the remaining tasks are
                // awaited and their live endpoints published the same way.
                WaitForAllTasks(taskList, out justLastCompletedTasksList);
                SendEventAboutDetectedEndpoints(justLastCompletedTasksList);
                context.DiscoveryRun.Endpoints.AddRange(justLastCompletedTasksList);
            }
            // Cleared so a Cancel arriving after the pool is disposed returns without touching it.
            activityThreadPool = null;
        }

        /// <summary>
        /// Collects endpoints from all datasources into an IP map and an FQDN map, merging entries
        /// that share an IP address or a case-insensitive FQDN. The result is the IP-keyed
        /// endpoints plus the FQDN-keyed ones that still have no IP; an endpoint that gained an IP
        /// during merging comes only from the IP map.
        /// </summary>
        private IEnumerable<DiscoveredEndpoint> Invoke(DetectionContext context)
        {
            if (context == null)
                throw new ArgumentNullException("context");

            Dictionary<IPAddress, DiscoveredEndpoint> ipEndpoints = new Dictionary<IPAddress, DiscoveredEndpoint>();
            Dictionary<string, DiscoveredEndpoint> fqdnEndpoints = new Dictionary<string, DiscoveredEndpoint>(StringComparer.OrdinalIgnoreCase);

            foreach (EndpointDatasource datasource in datasources)
            {
                IEnumerable<DiscoveredEndpoint> endpoints = datasource.EnumerateEndpoints(context);
                MergeEndpoints(ipEndpoints, fqdnEndpoints, endpoints);
            }

            List<DiscoveredEndpoint> allEndpoints = ipEndpoints.Values.Concat(fqdnEndpoints.Values.Where(e => e.IPAddress == null)).ToList();
            allEndpoints.ForEach(EndPointInitializer);
            return allEndpoints;
        }

        private void MergeEndpoints(Dictionary<IPAddress, DiscoveredEndpoint> ipEndpoints, Dictionary<string, DiscoveredEndpoint> fqdnEndpoints,
                                    IEnumerable<DiscoveredEndpoint> endpoints)
        {
            foreach (DiscoveredEndpoint source in endpoints)
            {
                bool merged = false;

                DiscoveredEndpoint selected = source;

                // IP address first
                if (source.IPAddress != null)
                {
                    DiscoveredEndpoint destination;
                    if (ipEndpoints.TryGetValue(source.IPAddress, out destination))
                    {
                        if (!merged)
                        {
                            MergeEndpoints(source, destination);
                            merged = true;
                            selected = destination;

                            if (source.FQDNs.Count > 0)
                            {
                                foreach (DiscoveredFQDN fqdn in source.FQDNs)
                                {
                                    // FQDN entries that point at another endpoint are redirected
                                    // to the endpoint selected by IP.
                                    if (fqdnEndpoints.TryGetValue(fqdn.FQDN, out destination) && !ReferenceEquals(selected, destination))
                                        fqdnEndpoints[fqdn.FQDN] = selected;
                                }
                            }
                        }
                    }
                    else
                    {
                        if (source.FQDNs.Count > 0)
                        {
                            foreach (DiscoveredFQDN fqdn in source.FQDNs)
                            {
                                if (fqdnEndpoints.TryGetValue(fqdn.FQDN, out destination))
                                {
                                    if (!merged)
                                    {
                                        MergeEndpoints(source, destination);
                                        merged = true;
                                        selected = destination;
                                        break;
                                    }
                                }
                            }
                        }

                        // The IP is mapped to the endpoint chosen by FQDN if one matched,
                        // otherwise to the source itself.
                        ipEndpoints.Add(source.IPAddress, selected);
                    }
                }

                // FQDNs
                if (source.FQDNs.Count > 0)
                {
                    foreach (DiscoveredFQDN fqdn in source.FQDNs)
                    {
                        DiscoveredEndpoint destination;
                        if (fqdnEndpoints.TryGetValue(fqdn.FQDN, out destination))
                        {
                            if (!merged)
                            {
                                MergeEndpoints(source, destination);
                                merged = true;
                            }
                        }
                        else
                        {
                            // A new FQDN maps to the selected endpoint, which is the merge target
                            // if the source was merged, so later lookups by that name find the
                            // combined endpoint.
                            fqdnEndpoints.Add(fqdn.FQDN, selected);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The destination's IP is filled only when it has none; an existing IP is never
        /// overwritten. Discovery methods and FQDNs are then added to it.
        /// </summary>
        private void MergeEndpoints(DiscoveredEndpoint source, DiscoveredEndpoint destination)
        {
            if (source.IPAddress != null && destination.IPAddress == null)
                destination.IPAddress = source.IPAddress;

            MergeDiscoveryMethods(source, destination);
            MergeFQDNs(source, destination);
        }

        private void MergeDiscoveryMethods(DiscoveredEndpoint source, DiscoveredEndpoint destination)
        {
            foreach (DiscoveryMethod method in source.GetDiscoveryMethods())
                destination.AddDiscoveryMethod(method);
        }

        /// <summary>
        /// Appends each source FQDN that the destination does not already hold, comparing names
        /// case-insensitively, so merging the same endpoints twice adds nothing new.
        /// </summary>
        private static void MergeFQDNs(DiscoveredEndpoint source, DiscoveredEndpoint destination)
        {
            if (source.FQDNs.Count > 0)
            {
                foreach (DiscoveredFQDN sourceFQDN in source.FQDNs)
                {
                    bool found = false;

                    foreach (DiscoveredFQDN destinationFQDN in destination.FQDNs)
                    {
                        if (destinationFQDN.FQDN.Equals(sourceFQDN.FQDN, StringComparison.OrdinalIgnoreCase))
                        {
                            found = true;
                            break;
                        }
                    }

                    if (!found)
                        destination.FQDNs.Add(sourceFQDN);
                }
            }
        }

        /// <summary>
        /// Does nothing when no pool is running. The cancel flag is set, and the pool force-shut
        /// down within the configured timeout, only while at least one pool thread is in use.
        /// </summary>
        public override void Cancel()
        {
            if (this.activityThreadPool == null)
                return;

            log.InfoFormat("Detection phase recieved cancel signal, there are {0} running threads pending for shutdown.", activityThreadPool.ActiveThreads);

            if (this.activityThreadPool.InUseThreads > 0)
            {
                phaseCanceled = true;
                // Shutdown force - finish running threads
                activityThreadPool.Shutdown(true, DiscoverySettings.TimeoutForThreadCancelation);
            }
        }

        public event EventHandler<EndpointDetectedEventArgs> EndpointDetected;
        /// <summary>
        /// Carries only the endpoint's IP address, which can be null for endpoints known only by
        /// FQDN.
        /// </summary>
        public class EndpointDetectedEventArgs : EventArgs
        {
            public IPAddress IpAddress { get; private set; }

            public EndpointDetectedEventArgs(IPAddress ipAddress)
            {
                IpAddress = ipAddress;
            }
        }
        /// <summary>
        /// The handler is copied into a local first, so an unsubscribe between the null check and
        /// the call cannot cause a null invocation.
        /// </summary>
        private void OnEndpointDetected(EndpointDetectedEventArgs args)
        {
            EventHandler<EndpointDetectedEventArgs> handler = EndpointDetected;
            if (handler != null)
                handler(this, args);
        }

        /// <summary>
        /// Raises one event per endpoint, in list order, on the thread running LazyRun.
        /// </summary>
        private void SendEventAboutDetectedEndpoints(IEnumerable<DiscoveredEndpoint> endpoints)
        {
            EndpointDetectedEventArgs eventArgs;
            foreach (var endpoint in endpoints)
            {
                eventArgs = new EndpointDetectedEventArgs(endpoint.IPAddress);
                OnEndpointDetected(eventArgs);
            }
        }
    }
}
