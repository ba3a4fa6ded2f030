/*
 * Deduplicates discovered endpoints and keeps the accumulated unique results. Detectors and merge
 * combiners are sorted by Priority once, at construction. Each incoming endpoint is tested against
 * the stored results, and new endpoints are also tested against earlier new ones. A match is
 * merged into the matching endpoint by the combiners and recorded in the Duplicates map. Processed
 * endpoints that are unique join the stored results. Unique new endpoints are only returned, and
 * only those with hops left or a forced next iteration.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValteMex.Common.Collections;
using ValteMex.Logging;
using ValteMex.Orion.Discovery.Contract;
using ValteMex.Orion.Discovery.Contract.Deduplication;
using ValteMex.Orion.Discovery.Contract.Interfaces;
using ValteMex.Orion.Discovery.Framework.Interfaces;

namespace ValteMex.Orion.Discovery.Framework.Deduplication
{
    public sealed class DiscoveryProcessResultManager : IDiscoveryProcessResultManager
    {
        private static readonly Log log = new Log();

        private readonly List<DiscoveredEndpoint> results;
        private readonly List<IDuplicateDetector> deduplicators;
        private readonly List<IDuplicateMerge> combiners;
        /// <summary>
        /// Maps each endpoint that absorbed duplicates to the endpoints merged into it, each paired
        /// with the detector result that matched it. Keys use DiscoveredEndpoint's own equality.
        /// </summary>
        private readonly Dictionary<DiscoveredEndpoint, IList<SWTuple<DiscoveredEndpoint, DuplicateTestResult>>> duplicates;
        
        public DiscoveryProcessResultManager(IEnumerable<IDuplicateDetector> deduplicators, IEnumerable<IDuplicateMerge> combiners)
        {
            if (deduplicators == null) throw new ArgumentNullException("deduplicators");
            if (combiners == null) throw new ArgumentNullException("combiners");

            results = new List<DiscoveredEndpoint>();
            // Lower Priority values run first. IsDuplicate relies on this order, because it stops
            // at the first detector that decides every existing item.
            this.deduplicators = deduplicators.OrderBy(item => item.Priority).ToList();
            this.combiners = combiners.OrderBy(item => item.Priority).ToList();
            duplicates = new Dictionary<DiscoveredEndpoint, IList<SWTuple<DiscoveredEndpoint, DuplicateTestResult>>>();
            log.DebugFormat("Created result manager with {0} deduplicators and {1} combiners.", deduplicators.Count(), combiners.Count()); 
        }

        public IEnumerable<DiscoveredEndpoint> Endpoints { get { return results; } }

        public IDictionary<DiscoveredEndpoint, IList<SWTuple<DiscoveredEndpoint, DuplicateTestResult>>> Duplicates { get { return duplicates; } }

        public IEnumerable<DiscoveredEndpoint> ProcessResults(IEnumerable<DiscoveredEndpoint> processedEndpoints, IEnumerable<DiscoveredEndpoint> newEndpoints)
        {
            return ProcessResultsInternal(
                processedEndpoints,
                newEndpoints,
                (actualItems, newItem) => IsDuplicate(actualItems, newItem, deduplicators));
        }

        /// <summary>
        /// The detector test is passed in as a delegate, and the public overload passes IsDuplicate
        /// with the sorted detectors. Processed endpoints are compared only with results, which
        /// grows as they are added. New endpoints are compared with results and then with each
        /// other, and are never added to results here.
        /// </summary>
        internal IEnumerable<DiscoveredEndpoint> ProcessResultsInternal(IEnumerable<DiscoveredEndpoint> processedEndpoints, IEnumerable<DiscoveredEndpoint> newEndpoints, Func<IEnumerable<DiscoveredEndpoint>, DiscoveredEndpoint, SWTuple<DiscoveredEndpoint, DuplicateTestResult>> isDuplicate)
        {
            // Count() enumerates processedEndpoints, and later newEndpoints, one extra time before
            // each loop, so a lazy sequence is evaluated twice.
            log.DebugFormat("Starting deduplication of processed items - total count: {0}", processedEndpoints.Count());

            foreach (var endpoint in processedEndpoints)
            {
                // Example: with results empty, processed endpoints A and then A2, where a detector
                // matches A2 to A: A is added to results, and A2 is merged into A and listed under
                // A in Duplicates.
                var resultTuple = isDuplicate(results, endpoint);

                if (resultTuple == null)
                    results.Add(endpoint);
                else
                {
                    AddDuplicate(resultTuple.Item1, endpoint, resultTuple.Item2);
                    log.DebugFormat("Found duplicate: {0}.", endpoint.IPAddress);
                }
            }

            log.DebugFormat("Starting deduplication of generated items - total count: {0}", newEndpoints.Count());
            var newResults = new List<DiscoveredEndpoint>();
            foreach (var outputNetObject in newEndpoints)
            {
                // Checking results first means a match with a stored endpoint takes precedence
                // over a match with another new endpoint.
                var resultTuple = isDuplicate(results, outputNetObject);
                if (resultTuple == null)
                {
                    resultTuple = isDuplicate(newResults, outputNetObject);
                    if (resultTuple == null)
                        newResults.Add(outputNetObject);
                    else
                    {
                        AddDuplicate(resultTuple.Item1, outputNetObject, resultTuple.Item2);
                        log.DebugFormat("Found duplicate against another generated item: {0}.", outputNetObject.IPAddress);
                    }
                }
                else
                {
                    AddDuplicate(resultTuple.Item1, outputNetObject, resultTuple.Item2);
                    log.DebugFormat("Found duplicate against existing item: {0}.", outputNetObject.IPAddress);
                }
                
            }
            log.Debug("Deduplication process finished.");

            // A new endpoint is kept if HopLeftCount is 0 or more, or if ForceNextIteration is
            // set. For example, HopLeftCount -1 without the flag is dropped.
            Func<DiscoveredEndpoint, bool> validNewEndpointTest = endpoint => endpoint.HopLeftCount >= 0 || endpoint.ForceNextIteration;           
            var newEnpoints = newResults.Where(validNewEndpointTest).ToArray();
            // The dropped endpoints are collected only so they can be counted for the log message.
            var removed = newResults.Where(item => !validNewEndpointTest(item)).ToArray();

            if(removed.Any())
                log.DebugFormat("{0} items removed because of hop count reached zero.", removed.Length);

            return newEnpoints;
        }

        #region internal methods
        internal void AddDuplicate(DiscoveredEndpoint storedEndPoint, DiscoveredEndpoint duplicate, DuplicateTestResult reason)
        {
            // Every combiner runs in priority order. One that throws is logged and skipped, so the
            // remaining combiners still migrate data from the duplicate into the stored endpoint.
            foreach (var combiner in combiners)
                try
                {
                    combiner.Migrate(storedEndPoint, duplicate);
                }
                catch (Exception ex)
                {
                    log.Error(string.Format("Duplicate migration error - type {0}.", combiner.GetType()), ex);
                }

            IList<SWTuple<DiscoveredEndpoint, DuplicateTestResult>> duplicateTuples;
            // The list is created on the first duplicate of a stored endpoint, so Duplicates only
            // has keys for endpoints that have at least one duplicate.
            if (!duplicates.TryGetValue(storedEndPoint, out duplicateTuples))
            {
                duplicateTuples = new List<SWTuple<DiscoveredEndpoint, DuplicateTestResult>>();
                duplicates.Add(storedEndPoint, duplicateTuples);
            }

            duplicateTuples.Add(SWTuple.Create(duplicate, reason));
        }

        /// <summary>
        /// Returns the first existing item that a detector marks as a duplicate, paired with that
        /// result, or null. Detectors are tried in order, and the next one runs only if the current
        /// one gave a null (unknown) answer for some item. A detector that answers false for every
        /// item, or an empty existingItems, gives null at once.
        /// </summary>
        internal static SWTuple<DiscoveredEndpoint, DuplicateTestResult> IsDuplicate(IEnumerable<DiscoveredEndpoint> existingItems, DiscoveredEndpoint testedItem, List<IDuplicateDetector> sortedDeduplicators)
        {
            foreach (var deduplicator in sortedDeduplicators)
            {
                var noFailPresented = true;
                foreach (var existingItem in existingItems)
                {
                    DuplicateTestResult isDuplicate;
                    try
                    {
                        isDuplicate = deduplicator.IsDuplicate(existingItem, testedItem);
                        if (isDuplicate.Result == true)
                            return SWTuple.Create(existingItem, isDuplicate);
                    }
                    catch (Exception ex)
                    {
                        log.Error(string.Format("Deduplicator error - type {0}.", deduplicator.GetType()), ex);
                        // A throwing detector counts as an unknown answer for this item, which
                        // lets the next detector be consulted.
                        isDuplicate = DuplicateTestResult.Unknown;
                    }

                    if (isDuplicate.Result == null)
                        noFailPresented = false;
                }

                if (noFailPresented)
                    return null;
            }

            // Reached when there are no detectors, or when every detector left at least one item
            // undecided.
            return null;
        }
        #endregion
    }
}
