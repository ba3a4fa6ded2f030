/*
 * Runs a network discovery job as repeated rounds of detection, inventory and post-processing,
 * widening each new round's detection scope with the endpoints and address ranges the previous
 * round turned up. Invoke checks its inputs and the three phases, then builds one DiscoveryContext
 * that every phase and round shares. It loops until a round yields nothing new, scope extension is
 * disabled, cancellation is requested, or 100 rounds have run. A result manager that lives across
 * rounds de-duplicates endpoints and supplies the final list, which is then filtered down to
 * successful endpoints. Cancel sets a shared flag and, under phaseLocker, cancels whichever phase
 * runningPhase points at.
 */
using ValteMex.Common.Collections;
using ValteMex.Common.Diagnostics;
using ValteMex.Common.Security;
using ValteMex.Discovery.Detection;
using ValteMex.Discovery.Inventory;
using ValteMex.Logging;
using ValteMex.Orion.Core.Models;
using ValteMex.Orion.Core.Models.Discovery;
using ValteMex.Orion.Core.Models.Enums;
using ValteMex.Orion.Core.Strings;
using ValteMex.Orion.Discovery.Contract;
using ValteMex.Orion.Discovery.Contract.Deduplication;
using ValteMex.Orion.Discovery.Contract.Enums;
using ValteMex.Orion.Discovery.Contract.Interfaces;
using ValteMex.Orion.Discovery.Contract.Models;
using ValteMex.Orion.Discovery.Framework;
using ValteMex.Orion.Discovery.Framework.Deduplication;
using ValteMex.Orion.Discovery.Framework.Detection;
using ValteMex.Orion.Discovery.Framework.Icmp;
using ValteMex.Orion.Discovery.Framework.Interfaces;
using ValteMex.Orion.Pollers.Framework;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;

namespace ValteMex.Discovery
{
    /// <summary>
    /// Discovery process contains 3 phases: 
    /// 1) DetectionPhase (that detects endpoint on network)
    /// 2) Identification/Inventory (that completes information on detected endpoins)
    /// 3) Post-Processing
    /// DetectionPhase, IdentificationAndInventoryPhase and PostProcessingPhase properties must be assigned before Invoke is called.
    /// </summary>
    public sealed partial class DiscoveryProcess : IDiscoveryProcess, IDiscoveryProgressReporter
    {
        #region Fields

        /// <summary>
        /// Typed as the concrete DetectionPhase because Invoke replaces its Datasources and
        /// DuplicateDetector between rounds and subscribes to its EndpointDetected event.
        /// </summary>
        private DetectionPhase detectionPhase;
        private DiscoveryPhaseBase identificationAndInventoryPhase;
        private DiscoveryPhaseBase postProcessingPhase;
        /// <summary>
        /// The phase whose Invoke is currently running, or null between phases. Every read and
        /// write happens under phaseLocker, so Cancel on another thread never sees a half-switched
        /// value.
        /// </summary>
        private DiscoveryPhaseBase runningPhase;

        /// <summary>
        /// Created once per process and passed into each DiscoveryContext. CancelationInProgress is
        /// what the round loop and the phase runners check before doing more work.
        /// </summary>
        private readonly DiscoveryProcessFlags discoveryFlags = new DiscoveryProcessFlags();

        private readonly DiscoveryProcessSettings discoveryProcessSettings;
        /// <summary>
        /// Guards runningPhase so that switching phases and cancelling the running phase cannot
        /// interleave.
        /// </summary>
        private readonly object phaseLocker = new object();

        private static readonly Log log = new Log();

        /// <summary>
        /// Passed to the ActivityStateWatcher that Invoke creates, together with the check period
        /// below.
        /// </summary>
        public static readonly TimeSpan LONG_ACTIVITY_EXECUTION_TIME = TimeSpan.FromMinutes(10);
        public static readonly TimeSpan LONG_ACTIVITY_EXECUTION_TIME_CHECK_PERIOD = TimeSpan.FromMinutes(10);

        #endregion
        #region Constants

        public const string DetectionPhaseName = "Detection";
        public const string InvetnoryPhaseName = "Inventory";
        public const string PostProcessingPhaseName = "Post-Processing";

        #endregion

        #region Events

        /// <summary>
        /// Receives the phase start and end updates built in this class, plus the progress that the
        /// detection and inventory phases report themselves.
        /// </summary>
        public event EventHandler<PhaseProgressEventArgs> OnPhaseProgress;
        public IDiscoveryProcessResultManager ResultManagerFallback { get; set; }
        #endregion

        /// <summary>
        /// Copies the one-shot, ICMP-disable and skip-foreign-ICMP settings into discoveryFlags.
        /// The three phase properties still have to be assigned before Invoke is called.
        /// </summary>
        public DiscoveryProcess(DiscoveryProcessSettings discoveryProcessSettings, bool oneShotDiscovery, bool disableIcmp)
        {
            if (discoveryProcessSettings == null)
            {
                throw new ArgumentNullException("discoveryProcessSettings");
            }

            this.discoveryProcessSettings = discoveryProcessSettings;
            this.discoveryFlags.IsOneShotDiscoveryJob = oneShotDiscovery;
            this.discoveryFlags.DisableICMP = disableIcmp;
            discoveryFlags.SkipNodesWhenIcmpReturnedFromAnotherAddress = discoveryProcessSettings.SkipNodesWhenIcmpReturnedFromAnotherAddress;
            log.Debug(discoveryProcessSettings);
        }

        /// <summary>
        /// Reads the "StaticEndpoints" section and builds one range provider per configured
        /// start/end pair, each carrying hopLeftCount, then merges them. The cast throws if the
        /// section has another type.
        /// </summary>
        private static IEnumerable<IAddressRangeProvider> GetRangeProvidersFromConfiguration(IConfigurationManager configurationManager, int hopLeftCount)
        {
            var staticEpsSection = (StaticEndpointConfigurationSection)configurationManager.GetSection("StaticEndpoints");
            var rangeProviders = staticEpsSection.AddressEnumerators.ToArray();

            var providers = rangeProviders.Select(item => IpAddressRangeHelper.CreateAddressRangeProvider(item.StartAddress, item.EndAddress, hopLeftCount)).ToArray();

            return IpAddressRangeHelper.MergeRangeProviders(providers);
        }

        #region public interface

        /// <summary>
        /// Runs discovery process.
        /// </summary>
        /// <param name="configurationManager">Configuration manager (used for detection nad identification/inventory phases).</param>
        /// <param name="credentialManager">Credential manager (used for inventory).</param>
        public DiscoveryRun Invoke(IConfigurationManager configurationManager, ICredentialManager credentialManager)
        {
            // These checks run before the try block, so bad arguments or unset phases throw to the
            // caller instead of producing an InternalError outcome.
            if (configurationManager == null)
            {
                throw new ArgumentNullException("configurationManager");
            }

            if (credentialManager == null)
            {
                throw new ArgumentNullException("credentialManager");
            }

            if (this.detectionPhase == null)
            {
                throw new InvalidOperationException("DetectionPhase must be set");
            }

            if (this.identificationAndInventoryPhase == null)
            {
                throw new InvalidOperationException("IdentificationAndInventoryPhase must be set");
            }

            if (this.postProcessingPhase == null)
            {
                throw new InvalidOperationException("PostProcessingPhase must be set");
            }

            var discoveryRun = new DiscoveryRun();
            discoveryRun.Outcome = DiscoveryOutcome.InProgress;
            // StartTime is local wall-clock time, while Elapsed comes from the stopwatch and is
            // unaffected by clock changes.
            discoveryRun.StartTime = DateTime.Now;

            var stopwatch = Stopwatch.StartNew();

            // The watcher is disposed when the using block exits, which happens after the finally
            // block has recorded Elapsed and the run has been returned.
            using (var activityStateWatcher = new ActivityStateWatcher(
                                                                       LONG_ACTIVITY_EXECUTION_TIME,
                                                                       LONG_ACTIVITY_EXECUTION_TIME_CHECK_PERIOD))
            {
                // One context serves every round. NewEndPointsStorage collects what the phases
                // find during a round and is swapped for a fresh instance before the next round
                // begins.
                var discoveryContext = new DiscoveryContext(discoveryRun, discoveryFlags, discoveryProcessSettings, activityStateWatcher)
                {
                    ConfigurationManager = configurationManager,
                    CredentialManager = credentialManager, 
                    NewEndPointsStorage = new NewEndPointsStorage()
                };

                // Any exception thrown in here, including from a phase, is logged and turns the
                // outcome into InternalError. The finally block still records the elapsed time.
                try
                {

                    // Only these two phases have their progress forwarded. Post-processing
                    // progress reaches OnPhaseProgress only through the messages
                    // RaisePhaseProgress sends around it.
                    this.detectionPhase.OnPhaseProgress += this.OnDiscoveryPhaseProgress;
                    this.identificationAndInventoryPhase.OnPhaseProgress += this.OnDiscoveryPhaseProgress;


                    //We'll do only specified number of iterations. In environments with a lot of NAT devices, without this,
                    //discovery could last for several days 
                    int allowedNumberOfIteration = 100;


                    // In the first round, every detected endpoint is stamped with the full hop
                    // count. Later rounds swap in an empty initializer, so their endpoints keep
                    // the HopLeftCount that came from the enumerator that produced them.
                    int maxHopCount = discoveryProcessSettings.HopCount;

                    //let's set END point initializer so that every detected endpoint knows how many HOP left (HOP count - 1 is Number of HOPs used to discover network)
                    DetectionPhase.EndPointInitializer = delegate(DiscoveredEndpoint endpoint) { endpoint.HopLeftCount = maxHopCount; };

                    //Initial set of addresses is taken from configuration 
                    var rangeDuplicateDetector = new DuplicateTestFromRanges(GetRangeProvidersFromConfiguration(configurationManager, maxHopCount));
                    
                    // Kept for the whole run. Every round's endpoints pass through its
                    // ProcessResults, and its Endpoints become the final result.
                    var resultManager = CreateResultManager();
                    int iteration = 0;

                    StateLogger.Info("Discovery process started");
                    do
                    {
                        StateLogger.InfoFormat ("Starting iteration {0}", iteration);
                        StateLogger.InfoFormat ("Iteration {0} detection phase - START", iteration);
                        // The watcher is assigned to the context for this phase only and disposed
                        // as soon as the phase returns. The inventory phase below gets its own
                        // watcher built from MaxSingleNodeInventoryTime.
                        using (discoveryContext.Watcher = new ThreadWatcher (this.discoveryProcessSettings.MaxSingleNodeDetectionTime, TimeSpan.FromSeconds (10)))
                        {
                            StateLogger.DebugFormat ("Maximal single node detection time is set to {0}.", discoveryProcessSettings.MaxSingleNodeDetectionTime);
                            this.RunDetectionPhase (discoveryRun, discoveryContext, stopwatch, iteration);
                        }
                        StateLogger.InfoFormat ("Iteration {0} detection phase - END", iteration);

                        StateLogger.InfoFormat ("Iteration {0} inventory phase - START", iteration);
                        using (discoveryContext.Watcher = new ThreadWatcher (this.discoveryProcessSettings.MaxSingleNodeInventoryTime, TimeSpan.FromSeconds (10)))
                        {
                            StateLogger.DebugFormat ("Maximal single node inventory time is set to {0}.", discoveryProcessSettings.MaxSingleNodeInventoryTime);
                            this.RunInventoryPhase (discoveryRun, discoveryContext, stopwatch, iteration);
                        }
                        StateLogger.InfoFormat ("Iteration {0} inventory phase - END", iteration);

                        StateLogger.InfoFormat ("Iteration {0} post processing phase - START", iteration);
                        // Unlike detection and inventory, post-processing is not skipped when
                        // cancellation is pending.
                        this.RunPostProcessingPhase (discoveryContext, iteration);
                        StateLogger.InfoFormat ("Iteration {0} post processing phase - END", iteration);

                        // Rebuilds the round's endpoint list in place, dropping endpoints whose
                        // responded ICMP probe came back from a different address. Doing this
                        // before de-duplication keeps them out of the result manager.
                        if (discoveryContext.DiscoveryProcessSettings.SkipNodesWhenIcmpReturnedFromAnotherAddress)
                        {
                            StateLogger.InfoFormat ("Filtering endpoints having ICMP from different address than original one.");
                            var endpoints = discoveryContext.DiscoveryRun.Endpoints.ToArray ();
                            discoveryContext.DiscoveryRun.Endpoints.Clear ();
                            discoveryContext.DiscoveryRun.Endpoints.AddRange (
                                                                              endpoints.Where (
                                                                                               it => !HasEndpointIcmpResponseFromDifferentAddress (it)
                                                                                              )
                                                                             );
                            StateLogger.InfoFormat ("Filtering finished. Original count: {0} Current count: {1}", endpoints.Count (), discoveryContext.DiscoveryRun.Endpoints.Count ());
                        }

                        //Checking for duplicates must be performed here since dedupication
                        //is the only way how to set proper EndpointId.
                        // Performed for every step because of performance optimisation (all nodes will be loaded from DB first time only
                        if (discoveryContext.DiscoveryFlags.DisableScopeExtension)
                        {
                            StateLogger.InfoFormat ("Iteration {0} - scope extension is diabled, running final de-dupication for found results", iteration);
                            
                            var foundedEndpoints = discoveryContext.DiscoveryRun.Endpoints;
                            resultManager.ProcessResults(foundedEndpoints, Enumerable.Empty<DiscoveredEndpoint>());
                            break;
                        }

                        StateLogger.InfoFormat("Iteration {0} - scope extension is enabled, looking for new endpoints", iteration);
                        
                        // Snapshot the storage before replacing it, so the next round's phases
                        // write into an empty store and these lists stay unchanged.
                        var newEndpoints= discoveryContext.NewEndPointsStorage.StoredEndPoints();
                        var alreadyFoundEndpoints = discoveryContext.DiscoveryRun.Endpoints;
                        var enumerators = discoveryContext.NewEndPointsStorage.StoredEnumerators();

                        // reset new endpoints for next iteration
                        discoveryContext.NewEndPointsStorage = new NewEndPointsStorage();

                        StateLogger.InfoFormat("Iteration {0} - running de-dupication for new results", iteration);
                        // ProcessResults receives the endpoints gathered this round and the newly
                        // stored ones. What it returns becomes the explicit endpoint list for the
                        // next detection round.
                        var testResults = resultManager.ProcessResults(alreadyFoundEndpoints, newEndpoints);
                        // Another round runs only if de-duplication returned endpoints or new
                        // enumerators were stored. Otherwise the loop exits without decrementing
                        // the counter.
                        if ( testResults.Any() || enumerators.Any() )
                        {
                            //extend detection endpoint scope.    
                            DetectionPhase.EndPointInitializer = delegate(DiscoveredEndpoint dummy) { };
                            // The next round starts with an empty endpoint list. Endpoints from
                            // earlier rounds reach the final result only through the result
                            // manager.
                            discoveryRun.Endpoints.Clear();
                            // This assigns the detector as it stands before this round's new
                            // ranges are added below. The rebuilt detector reaches the detection
                            // phase only in the round after next.
                            detectionPhase.DuplicateDetector = rangeDuplicateDetector;

                            if (enumerators.Any())
                            {
                                StateLogger.DebugFormat ("New enumerators for endpoints: {0}", enumerators.Count);
                                // Enumerators that do not describe an address range pass through
                                // unchanged. Range providers are cut down to parts not already
                                // covered and re-wrapped as DiscoveredEndpointRange instances that
                                // keep their HopLeftCount.
                                var endpointEnumerators =
                                    enumerators.Where (item => !(item is IAddressRangeProvider)).ToArray ();
                                StateLogger.DebugFormat ("Enumerators without range information: {0}", endpointEnumerators.Count());

                                var rangeProviders = CreateRangesFromActualDetectorAndNewEnumerators(rangeDuplicateDetector, enumerators).ToArray();
                                StateLogger.DebugFormat ("Enumerators with range information: {0}", rangeProviders.Count());

                                var detectorRanges = rangeDuplicateDetector.Ranges;
                                // The new detector holds the old ranges plus the newly merged
                                // ones, so later rounds can treat addresses in both as already
                                // covered.
                                rangeDuplicateDetector = new DuplicateTestFromRanges(detectorRanges.Concat(rangeProviders));

                                var enumeratorsFromRanges =
                                    rangeProviders.Select(
                                        item =>
                                        new DiscoveredEndpointRange(new IPAddressRange(item.StartAddress, item.EndAddress), item.HopLeftCount)).Cast<IEnumerable<DiscoveredEndpoint>> ();

                                enumerators = endpointEnumerators.Concat (enumeratorsFromRanges).ToList ();
                            }

                            // Next round's detection gets two sources, added in this order: the
                            // endpoints returned by de-duplication, then the stored enumerators
                            // read lazily.
                            var endpointsListEnumerator = new SimpleListEndPointEnumerator(testResults);
                            var endpointsEnumerator = new LazyEndPointEnumerator(enumerators);

                            // Clearing first drops the previous round's sources, including the
                            // configured ranges, so they are not scanned again.
                            DetectionPhase.Datasources.Clear();
                            detectionPhase.Datasources.Add(endpointsListEnumerator);
                            detectionPhase.Datasources.Add(endpointsEnumerator);

                            StateLogger.Debug("Detection scope of next iteration was extended");
                        }
                        else
                        {
                            StateLogger.InfoFormat("Iteration {0} - there are no new endpoints found.", iteration);
                            break;
                        }
                        // Reached only on rounds that extend scope. Starting from 100, if every
                        // round extends, rounds 0 through 99 run, the counter hits 0, and the
                        // warning below is logged.
                        allowedNumberOfIteration--;
                        iteration++;
                    }
                    while (allowedNumberOfIteration > 0 && !this.discoveryFlags.CancelationInProgress);

                    if (allowedNumberOfIteration <= 0)
                    {
                        StateLogger.Warn("Discovery iterative process was interrupted due of exceeding maximal allowed number of iteration.");
                    }
                    // The final list comes from the result manager, not from the last round's
                    // endpoints.
                    discoveryRun.Endpoints.Clear();
                    discoveryRun.Endpoints.AddRange(resultManager.Endpoints);

                    if (log.IsDebugEnabled)
                    {
                        WriteDuplicatesToLog(resultManager);
                    }

                    // A cancel requested at any point before this check marks the run Cancel, even
                    // if the loop had already finished on its own.
                    if (this.discoveryFlags.CancelationInProgress)
                    {
                        discoveryRun.Outcome = DiscoveryOutcome.Cancel;
                    }
                    else
                    {
                        discoveryRun.Outcome = DiscoveryOutcome.Success;
                    }
                    log.InfoFormat("All discovery phases completed with outcome {0}", discoveryRun.Outcome);

                    // Applied after the outcome is set, so the outcome does not depend on how many
                    // endpoints survive. Only endpoints whose DiscoveryStatus is Success are kept.
                    discoveryRun.Endpoints = FilterDiscoveredEndpoints (discoveryRun.Endpoints, discoveryContext.DiscoveryProcessSettings.SkipNodesWhenIcmpReturnedFromAnotherAddress);
                }
                catch (Exception exception)
                {
                    StateLogger.Error("Unhandled exception occured in discovery process.", exception);
                    discoveryRun.Outcome = DiscoveryOutcome.InternalError;
                }
                finally
                {
                    stopwatch.Stop();
                    discoveryRun.Elapsed = stopwatch.Elapsed;
                    StateLogger.InfoFormat("Discovery completed in {0}", discoveryRun.Elapsed);
                }
                // Returning inside the using block still disposes the activity watcher once the
                // run has been returned.
                return discoveryRun;
            }
        }

        /// <summary>
        /// True only when some ICMP probe result both responded and came from another address. An
        /// endpoint with no ICMP results gives false.
        /// </summary>
        private static bool HasEndpointIcmpResponseFromDifferentAddress(DiscoveredEndpoint endpoint)
        {
            return endpoint.ActivityResults.OfType<IcmpProbeActivityResult>().Any (r => r.IcmpReturnedFromAnotherAddress && r.Outcome == DiscoveryOutcome.Responded);
        }

        /// <summary>
        /// Builds a new list and leaves the input untouched, logging each removal with its reason.
        /// Example with the flag on: endpoints A (Success), B (Success, responded ICMP from another
        /// address) and C (not Success) give a list holding only A.
        /// </summary>
        internal static List<DiscoveredEndpoint> FilterDiscoveredEndpoints (List<DiscoveredEndpoint> discoveredEndpoints, bool skipNodesWhenIcmpReturnedFromAnotherAddresss)
        {
            var result = new List<DiscoveredEndpoint>();
            log.InfoFormat("Filtering uncomplete endpoints.");
            foreach (var endpoint in discoveredEndpoints)
            {
                if (endpoint.DiscoveryStatus == DiscoveryOutcome.Success)
                {
                    if (skipNodesWhenIcmpReturnedFromAnotherAddresss && HasEndpointIcmpResponseFromDifferentAddress(endpoint))
                    {
                        log.InfoFormat("Removing endpoint [{0}] because it has broadcast or network address {1}", endpoint.Name, endpoint.IPAddress);
                    }
                    else
                    {
                        result.Add(endpoint);
                    }
                }
                else
                {
                    log.InfoFormat("Removing endpoint [{0}] because it is in state {1}", endpoint.Name, endpoint.DiscoveryStatus);  
                }
            }
            return result;
        }

        /// <summary>
        /// Does nothing unless debug logging is enabled, and tolerates a null sequence.
        /// </summary>
        private static void LogRanges(IEnumerable<IAddressRangeProvider> ranges)
        {
            if (log.IsDebugEnabled)
            {
                if (ranges != null)
                {
                    foreach (IAddressRangeProvider range in ranges)
                    {
                        log.DebugFormat(
                        "Range from {0} to {1} with HopLeft = {2}.", range.StartAddress,
                        range.EndAddress, range.HopLeftCount);
                    }
                }
            }
        }

        /// <summary>
        /// Takes the new enumerators that are range providers, merges them, and keeps each
        /// remainder for which IsOverlapping against the current ranges returns false. The kept
        /// pieces are merged again before being returned. Enumerators that are not range providers
        /// are ignored here.
        /// </summary>
        private static IEnumerable<IAddressRangeProvider> CreateRangesFromActualDetectorAndNewEnumerators
            (DuplicateTestFromRanges rangeDuplicateDetector, IList<IEnumerable<DiscoveredEndpoint>> newEndPointsEnumerators)
        {
            log.DebugFormat("Start merging address ranges.");
            IAddressRangeProvider[] newRanges =
                newEndPointsEnumerators.OfType<IAddressRangeProvider>().ToArray();
            log.DebugFormat("{0} new ranges found.", newRanges.Length);
            LogRanges(newRanges);

            newRanges = IpAddressRangeHelper.MergeRangeProviders(newRanges).ToArray();
            log.DebugFormat("New ranges were merged into {0} unique ranges.", newRanges.Length);
            LogRanges(newRanges);

            // This sequence is enumerated several times below: once to count, once to log, and
            // once per new range.
            IEnumerable<IAddressRangeProvider> actualRanges = rangeDuplicateDetector.Ranges;
            log.DebugFormat("Actually there is {0} ranges.", actualRanges.Count());
            LogRanges(actualRanges);

            var rangesToAdd = new List<IAddressRangeProvider>();
            log.DebugFormat("Start merging new and old ranges.");
            foreach (IAddressRangeProvider newRange in newRanges)
            {
                List<IAddressRangeProvider> restOfnewRange;
                if (!IpAddressRangeHelper.IsOverlapping(actualRanges, newRange, out restOfnewRange))
                {
                    rangesToAdd.AddRange(restOfnewRange);
                }
            }
            log.DebugFormat("{0} new ranges created from merge.", rangesToAdd.Count);
            LogRanges(rangesToAdd);

            return IpAddressRangeHelper.MergeRangeProviders(rangesToAdd);
        }

        #endregion

        #region private methods

        /// <summary>
        /// Each entry pairs an endpoint with a list of endpoints, each with the test result that
        /// linked them. Every pair is logged as a tab-indented line.
        /// </summary>
        private void WriteDuplicatesToLog(IDiscoveryProcessResultManager resultManager)
        {
            var duplicates = resultManager.Duplicates;

            foreach (var removedEnpoint in duplicates)
            {
                DiscoveredEndpoint endpoint = removedEnpoint.Key;
                IList<SWTuple<DiscoveredEndpoint, DuplicateTestResult>> duplicatedEndpoints = removedEnpoint.Value;
                var textResult = duplicatedEndpoints.Select(item => ConvertDuplicateItemToText(item));

                log.DebugFormat("Duplicates for endpoint {0}:", endpoint.ToText());
                foreach (var textLine in textResult)
                {
                    log.Debug("\t" + textLine);
                }
            }
        }

        /// <summary>
        /// Produces a string like "Endpoint: &lt;text&gt; Reason: &lt;reason&gt;", using UNKNOWN
        /// when the test result or its Reason is null.
        /// </summary>
        static string ConvertDuplicateItemToText(SWTuple<DiscoveredEndpoint, DuplicateTestResult> item)
        {
            string text = "Endpoint: " + item.Item1.ToText() + " Reason: ";
            if (item.Item2 != null && item.Item2.Reason != null)
            {
                text += item.Item2.Reason;
            }
            else
            {
                text += "UNKNOWN";
            }
            return text;
        }

        /// <summary>
        /// Sets runningPhase so Cancel can reach the phase, reports a start update with the round
        /// number, runs the phase with ActivityFinished forwarded, then clears runningPhase. The
        /// end update carries no hop number and no phase.
        /// </summary>
        private void RunPostProcessingPhase(DiscoveryContext discoveryContext, int iteration)
        {
            log.InfoFormat("Invoking post-processing phase");

            lock (this.phaseLocker)
            {
                this.runningPhase = this.postProcessingPhase;
            }

            // Progress arguments carry a callback that fills in the receiver's progress info. The
            // counts are reset to zero because a new phase is starting.
            this.RaisePhaseProgress(new PhaseProgressEventArgs(orionDiscoveryJobProgressInfo =>
                        {
                            orionDiscoveryJobProgressInfo.HopNumber = iteration;
                            orionDiscoveryJobProgressInfo.ProcessedElementCount = 0;
                            orionDiscoveryJobProgressInfo.ProcessingElementCount = 0;
                            orionDiscoveryJobProgressInfo.Status = new DiscoveryComplexStatus(DiscoveryStatus.Running, Resources.LIBCODE_TM0_28, DiscoveryPhase.PostProcessing);
                        }));
            
            var phase = this.postProcessingPhase;
            
            try
            {
                phase.ActivityFinished += this.OnActivityFinished;
                phase.Invoke(discoveryContext);
            }
            finally
            {
                phase.ActivityFinished -= this.OnActivityFinished;    
            }

            lock (this.phaseLocker)
            {
                this.runningPhase = null;
            }

            this.RaisePhaseProgress(new PhaseProgressEventArgs(orionDiscoveryJobProgressInfo =>
                        {
                            orionDiscoveryJobProgressInfo.ProcessedElementCount = 0;
                            orionDiscoveryJobProgressInfo.ProcessingElementCount = 0;
                            orionDiscoveryJobProgressInfo.Status = new DiscoveryComplexStatus(DiscoveryStatus.Running, Resources.LIBCODE_TM0_23);
                        }));
        }

        /// <summary>
        /// Skipped entirely when cancellation is pending. EndpointInventoried is forwarded only
        /// when the phase is the concrete IdentificationAndInventoryPhase, while any other
        /// DiscoveryPhaseBase still runs with just ActivityFinished forwarded.
        /// </summary>
        private void RunInventoryPhase(DiscoveryRun discoveryRun, DiscoveryContext discoveryContext, Stopwatch stopwatch, int iteration)
        {
            if (!this.discoveryFlags.CancelationInProgress)
            {
                log.InfoFormat("Invoking inventory phase");
                
                lock (this.phaseLocker)
                {
                    this.runningPhase = this.identificationAndInventoryPhase;
                }

                this.RaisePhaseProgress(new PhaseProgressEventArgs(orionDiscoveryJobProgressInfo =>
                        {
                            orionDiscoveryJobProgressInfo.HopNumber = iteration;
                            orionDiscoveryJobProgressInfo.ProcessedElementCount = 0;
                            orionDiscoveryJobProgressInfo.ProcessingElementCount = 0;
                            orionDiscoveryJobProgressInfo.Status = new DiscoveryComplexStatus(DiscoveryStatus.Running, Resources.ResourcesConfig_Inventory_Title, DiscoveryPhase.Inventory);
                        }));
                
                
                var inventoryPhase = this.identificationAndInventoryPhase;
                var phase = this.identificationAndInventoryPhase as Inventory.IdentificationAndInventoryPhase;

                // The finally block detaches the handlers even if the phase throws, so this
                // process never keeps receiving events from a phase that has ended.
                try
                {
                    if (phase != null)
                    {
                        phase.EndpointInventoried += this.OnEndpointInventoried;
                    }

                    inventoryPhase.ActivityFinished += this.OnActivityFinished;
                    inventoryPhase.Invoke(discoveryContext);
                }
                finally
                {
                    inventoryPhase.ActivityFinished -= this.OnActivityFinished;

                    if (phase != null)
                    {
                        phase.EndpointInventoried -= this.OnEndpointInventoried;
                    }
                }
                

                lock (this.phaseLocker)
                {
                    this.runningPhase = null;
                }

                // Elapsed is refreshed after each completed phase and set again from the same
                // stopwatch at the end of Invoke.
                discoveryRun.Elapsed = stopwatch.Elapsed;
            }
            else
            {
                log.InfoFormat("Invoking of inventory phase skipped due pending cancel");
            }
        }

        /// <summary>
        /// Follows the same pattern as the inventory runner, with both EndpointDetected and
        /// ActivityFinished forwarded while the phase runs.
        /// </summary>
        private void RunDetectionPhase
            (DiscoveryRun discoveryRun, DiscoveryContext discoveryContext, Stopwatch stopwatch, int iteration)
        {
            if (!this.discoveryFlags.CancelationInProgress)
            {
                log.InfoFormat("Invoking detection phase");
                
                lock (this.phaseLocker)
                {
                    this.runningPhase = this.detectionPhase;
                }

                this.RaisePhaseProgress(new PhaseProgressEventArgs(orionDiscoveryJobProgressInfo =>
                        {
                            orionDiscoveryJobProgressInfo.HopNumber = iteration;
                            orionDiscoveryJobProgressInfo.ProcessedElementCount = 0;
                            orionDiscoveryJobProgressInfo.ProcessingElementCount = 0;
                            orionDiscoveryJobProgressInfo.Status = new DiscoveryComplexStatus(DiscoveryStatus.Running, Resources.LIBCODE_TM0_27, DiscoveryPhase.Detection);
                        }));
                
                var phase = this.detectionPhase;

                try
                {
                    phase.EndpointDetected += this.OnEndpointDetected;
                    phase.ActivityFinished += this.OnActivityFinished;
                    phase.Invoke(discoveryContext);
                }
                finally
                {
                    phase.EndpointDetected -= this.OnEndpointDetected;
                    phase.ActivityFinished -= this.OnActivityFinished;    
                }

                lock (this.phaseLocker)
                {
                    this.runningPhase = null;
                }

                discoveryRun.Elapsed = stopwatch.Elapsed;
            }
            else
            {
                log.InfoFormat("Invoking of detection phase skipped due pending cancel");
            }
        }

        #endregion

        #region other Properties

        /// <summary>
        /// Must be set before Invoke. Invoke also changes this phase's data sources, duplicate
        /// detector and endpoint initializer between rounds.
        /// </summary>
        public DetectionPhase DetectionPhase
        {
            get { return this.detectionPhase; }
            set { this.detectionPhase = value; }
        }

        public DiscoveryPhaseBase IdentificationAndInventoryPhase
        {
            get { return this.identificationAndInventoryPhase; }
            set { this.identificationAndInventoryPhase = value; }
        }

        public DiscoveryPhaseBase PostProcessingPhase
        {
            get { return this.postProcessingPhase; }
            set { this.postProcessingPhase = value; }
        }

        #endregion

        /// <summary>
        /// The cast assumes every progress event carries PhaseProgressEventArgs. Any other
        /// EventArgs type throws InvalidCastException.
        /// </summary>
        private void OnDiscoveryPhaseProgress(object sender, EventArgs e)
        {
            var progress = (PhaseProgressEventArgs) e;
            this.RaisePhaseProgress(progress);
        }

        private void RaisePhaseProgress(PhaseProgressEventArgs e)
        {
            if (this.OnPhaseProgress != null)
            {
                this.OnPhaseProgress(this, e);
            }
        }

        /// <summary>
        /// The flag is set first, so even with no phase running, the next detection or inventory
        /// runner is skipped and the loop ends after the current round. The running phase is then
        /// cancelled under the lock, so it cannot change between the null check and the call.
        /// </summary>
        public void Cancel()
        {
            this.discoveryFlags.CancelationInProgress = true;

            lock (this.phaseLocker)
            {
                if (this.runningPhase != null)
                {
                    log.InfoFormat("Canceling runnig phase: {0}", this.runningPhase.GetType());
                    this.runningPhase.Cancel();
                }
            }
        }

        /// <summary>
        /// Forwarded from whichever phase is running, with the phase, not this process, as the
        /// sender.
        /// </summary>
        public event EventHandler ActivityFinished;
        
        private void OnActivityFinished  (object sender, EventArgs args)
        {
            // Copying the delegate means an unsubscribe between the null check and the call cannot
            // cause a null invocation.
            var handler = ActivityFinished;

            if (handler != null)
                handler(sender, args);
        }

        /// <summary>
        /// Raised for each endpoint the detection phase reports, and only while RunDetectionPhase
        /// has the handler attached.
        /// </summary>
        public event EventHandler<DetectionPhase.EndpointDetectedEventArgs> EndpointDetected;

        private void OnEndpointDetected  (object sender, DetectionPhase.EndpointDetectedEventArgs args)
        {
            var handler = EndpointDetected;

            if (handler != null)
                handler(sender, args);
        }

        /// <summary>
        /// Raised only while the inventory phase runs, and only when that phase is the concrete
        /// IdentificationAndInventoryPhase type.
        /// </summary>
        public event EventHandler<IdentificationAndInventoryPhase.EndpointInventoriedEventArgs> EndpointInventoried;

        private void OnEndpointInventoried  (object sender, IdentificationAndInventoryPhase.EndpointInventoriedEventArgs e)
        {
            var handler = EndpointInventoried;

            if (handler != null)
                handler(sender, e);
        }
    }
}
