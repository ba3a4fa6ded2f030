/*
 * Polls one server in a fixed order. First it resolves each configured counter identifier against
 * the server's counter catalog, which sets the ID and Unit that later steps depend on. Next it
 * fetches the objects of the configured classes with their properties and, for polling task type
 * 1, gathers rolled-up counter samples keyed by each object's reference value. Finally it pairs
 * every usable object with its properties and counter values, then wraps them with the retrieval
 * time, the managed-entity filter and the server's about info into a job result.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ValteMex.VIM.EvteTo.Util.EvteToService;
using ValteMex.VIM.Common.EvteToAPI;
using ValteMex.VIM.Common.Helpers;
using ValteMex.Logging;
using ValteMex.VIM.EvteTo.Util.EvteToEntities;

namespace ValteMex.VIM.EvteTo.Jobs.EvteToService
{
    public class EvtetoVim2Poller : EvtetoPollerBase
    {
        private static readonly Log log = new Log();

        public EvtetoVim2Poller(string address): base(address)
        {
        }

        /// <summary>
        /// Collect EvteTo information.
        /// </summary>
        public EvteToJobResults Poll(EvteToJobDetailConfiguration configuration, EvteToJobPropertyDescription propertyDescription, EvteToVim2Connection connection)
        {
            // Every server call below goes through this helper and its connection.
            EvtetoVim2ServiceUtil util = new EvtetoVim2ServiceUtil(connection);

            //Get VIM Performance Queries info
            Dictionary<string, List<EvteToPerformanceQuery>> initializedPerformanceQueries = GetInitializedPerformanceQueries(propertyDescription.Queries, util);
            // The resolved queries are keyed by class name, and classes whose counters all failed
            // to resolve keep an empty list.
            log.DebugFormat("EvteTo Job Polling node {0} got performance queries at {1}", Address, DateTime.Now);

            //Get objects
            string[][] recordTypes = propertyDescription.Queries.Select(q => MakeTypeInfo(q.ClassName, q.Properties)).ToArray();
            // The type list holds one entry per class query, built by MakeTypeInfo from that
            // query's class name and property names.
            VimApi.ObjectContent[] objectContents = util.GetContentsRecursively(null, null, recordTypes, true);
            log.DebugFormat("EvteTo Job Polling node {0} got contents at {1}", Address, DateTime.Now);

            // Collect Performance Counter Values
            Dictionary<string, List<EvteToPerformanceCounterValue>> performanceCounterValues = new Dictionary<string, List<EvteToPerformanceCounterValue>>();
            // Only task type 1 collects counter samples. Other types keep the empty dictionary, so
            // every object gets an empty counter list.
            if (configuration.PollingTask.PollingTaskTypeID == 1)
            {
                // A failure anywhere in sample collection falls back to an empty dictionary.
                // Polling then still returns the objects, with no counter values attached.
                try
                {
                    // The 300-second poll interval sets how many samples are requested and how far
                    // back they are kept. The entity filter is passed only when managed entities
                    // are in use, and null means no filtering.
                    performanceCounterValues = GetPerformanceCounterValues(objectContents.Select(o => o.obj), initializedPerformanceQueries,
                                                                            util, 300,
                                                                            configuration.UseManagedEntities ? configuration.ManagedEntities : null);
                    log.DebugFormat("EvteTo Job Polling node {0} got performance counters values at {1}", Address, DateTime.Now);
                }
                catch (Exception e)
                {
                    performanceCounterValues = new Dictionary<string, List<EvteToPerformanceCounterValue>>();
                    log.Error(string.Format("EvteTo Job Polling node {0} - can't get performance counters. All values set to zero.", Address), e);
                }
            }

            //Transform soap API data to EvteToObject
            List<EvteToObject> evtetoObjects = new List<EvteToObject>();

            // Each content needs an object, a type, a reference value and a property set. Any
            // content missing one is logged and dropped, so every built object has all four.
            if (objectContents != null)
            {
                foreach (var content in objectContents)
                {
                    if (content == null)
                    {
                        log.Warn("A 'content' value in 'objectContents' array is null.");
                        continue;
                    }
                    if (content.obj == null)
                    {
                        log.Warn("A 'content.obj' value in 'objectContents' array is null.");
                        continue;
                    }
                    if (content.obj.type == null)
                    {
                        log.Warn("A 'content.obj.type' value in 'objectContents' array is null.");
                        continue;
                    }
                    if (content.obj.Value == null)
                    {
                        log.Warn("A 'content.obj.Value' value in 'objectContents' array is null.");
                        continue;
                    }
                    if (content.propSet == null)
                    {
                        log.WarnFormat("A 'content.propSet' value in 'objectContents' array is null for content.obj = '{0}' ({1}).", content.obj.Value, content.obj.type);
                        continue;
                    }

                    List<EvteToPropertyValue> properties = new List<EvteToPropertyValue>();
                    // Properties without a name are logged and left out, while their values may
                    // still be null.
                    foreach (var prop in content.propSet)
                    {
                        if (prop.name != null)
                            properties.Add(new EvteToPropertyValue { Property = prop.name, Value = prop.val });
                        else
                            log.WarnFormat("A 'content.propSet.name' value in 'objectContents' array is null for content.obj = '{0}' ({1}).", content.obj.Value, content.obj.type);
                    }

                    List<EvteToPerformanceCounterValue> counterValues = null;
                    // Objects with no collected samples get an empty list rather than null.
                    if (performanceCounterValues != null && performanceCounterValues.ContainsKey(content.obj.Value))
                    {
                        counterValues = performanceCounterValues[content.obj.Value];
                    } else {
                        counterValues = new List<EvteToPerformanceCounterValue>();
                    }

                    EvteToObject evtetoObject = new EvteToObject
                    {
                        ClassName = content.obj.type,
                        Value = content.obj.Value,
                        Properties = properties,
                        PerformanceCounterValues = counterValues
                    };

                    evtetoObjects.Add(evtetoObject);
                }
            }
            else
            {
                log.Warn("Result 'objectContents' is null.");
            }

            // The managed-entity list is copied when filtering is on and is null otherwise,
            // matching the UseManagedEntities flag.
            EvteToJobBuffer buffer = new EvteToJobBuffer
            {
                RetrieveTime = DateTime.UtcNow,
                ManagedEntities = configuration.UseManagedEntities ? new List<string>(configuration.ManagedEntities) : null,
                UseManagedEntities = configuration.UseManagedEntities,
                Objects = evtetoObjects
            };

            //Build ServiceInstanceInfo
            VimApi.AboutInfo serviceInstance = util.Connection.ServiceContent.about;
            // Name, build and version come from the about info that the connection's service
            // content already holds.
            VellaTroServiceInstanceInfo serviceInstanceInfo = new VellaTroServiceInstanceInfo { Name = serviceInstance.name, Build = serviceInstance.build, Version = serviceInstance.version };
            log.DebugFormat("ServiceInstanceInfo: {0}", serviceInstanceInfo);


            log.DebugFormat("Generating EvteToJobResults started at {0}", DateTime.Now);
            EvteToJobResults results = new EvteToJobResults(configuration.NodeId, configuration.InfrastructureType, buffer, serviceInstanceInfo, configuration.PollingTask);
            log.DebugFormat("Generating EvteToJobResults finished at {0}", DateTime.Now);

            return results;
        }

        /// <summary>
        /// Get collected Performance Counter Values
        /// </summary>
        private static Dictionary<string, List<EvteToPerformanceCounterValue>> GetPerformanceCounterValues(IEnumerable<VimApi.ManagedObjectReference> objects, Dictionary<string, List<EvteToPerformanceQuery>> queries,
                                                                                                   EvtetoVim2ServiceUtil util, int pollInterval, List<string> managedEntities)
        {
            var performanceCounterValues = new Dictionary<string, List<EvteToPerformanceCounterValue>>();

            // With no objects, the server is never contacted.
            if (objects.Any() == false)
            {
                return performanceCounterValues;
            }

            var perfMgr = util.Connection.PerfManager;

            // Used only for types whose provider reports no usable refresh rate.
            var defaultSamplingInterval = GetDefaultSamplingInterval(util, perfMgr);
            //Array of query specifications setting parameters for the performance data to be returned.
            var performanceQuerySpecs = new List<VimApi.PerfQuerySpec>();
            // Caches the sampling period per object type, so the provider summary is queried only
            // for the first object of each type that gets a period.
            var objectsSamplingInterval = new Dictionary<string, Int32>();

            // Only objects whose type has a resolved query list are considered.
            foreach (var item in objects.Where(obj => queries.ContainsKey(obj.type)))
            {
                // The managed-entity filter applies only to hosts and virtual machines. Objects of
                // other types are always queried.
                if (managedEntities != null && (item.type == "HostSystem" || item.type == "VirtualMachine") && !managedEntities.Contains(item.Value)) continue;
                if (!objectsSamplingInterval.ContainsKey(item.type))
                {
                    var visPerfProviderSummary = util.Connection.Service.QueryPerfProviderSummary(perfMgr, item);
                    // A positive refresh rate for current statistics wins, then the default
                    // interval. With neither, the object is skipped and its type is not cached, so
                    // the next object of that type asks the provider again.
                    if (visPerfProviderSummary.currentSupported && visPerfProviderSummary.refreshRate > 0)
                    {
                        objectsSamplingInterval[item.type] = visPerfProviderSummary.refreshRate;
                    }
                    else if (defaultSamplingInterval.HasValue)
                    {
                        objectsSamplingInterval[item.type] = defaultSamplingInterval.Value;
                    }
                    else
                    {
                        continue;
                    }
                }
                // Enough samples to cover the poll interval: 300 s at a 20 s period gives 15, and
                // at a 7 s period gives ceil(42.86) = 43.
                var samplesCount = (int)(Math.Ceiling((double)pollInterval / objectsSamplingInterval[item.type]));
                // The instance "*" asks for every instance of a counter, while "" asks for the
                // aggregate value only.
                performanceQuerySpecs.Add(new VimApi.PerfQuerySpec()
                {
                    entity = item,
                    maxSample = samplesCount,
                    maxSampleSpecified = true,
                    intervalId = objectsSamplingInterval[item.type],
                    intervalIdSpecified = true,
                    metricId = queries[item.type].Select(q => new VimApi.PerfMetricId { counterId = q.ID, instance = q.AllInstances ? "*" : "" }).ToArray()
                });
            }

            // When every object was filtered out or lacked a sampling period, no performance call
            // is made.
            if (performanceQuerySpecs.Count == 0)
            {
                return performanceCounterValues;
            }

            //Query API to get data
            VimApi.PerfEntityMetricBase[] pemb = util.Connection.Service.QueryPerf(perfMgr, performanceQuerySpecs.ToArray());

            foreach (VimApi.PerfEntityMetricBase val in pemb)
            {
                // Every returned entity gets a list, even if none of its series yields a value.
                if (performanceCounterValues.ContainsKey(val.entity.Value) == false)
                    performanceCounterValues[val.entity.Value] = new List<EvteToPerformanceCounterValue>();

                foreach (EvteToPerformanceQuery query in queries[val.entity.type])
                {
                    // The code assumes each returned entity carries PerfEntityMetric data and that
                    // its series are integer series.
                    VimApi.PerfEntityMetric pem = (VimApi.PerfEntityMetric)val;

                    // With instance "*", several series can match one counter ID. Each yields its
                    // own value under the same CounterName.
                    IEnumerable<VimApi.PerfMetricIntSeries> series = pem.value.Where(v => v.id.counterId == query.ID).Select(v => (VimApi.PerfMetricIntSeries)v);
                    foreach (VimApi.PerfMetricIntSeries s in series)
                    {
                        if (s == null || s.value.Length == 0)
                        {
                            continue;
                        }

                        //Only the samples within the last poll interval are used.
                        var start = pem.sampleInfo[pem.sampleInfo.Length - 1].timestamp.AddSeconds(-pollInterval);
                        // Counts the timestamps within the poll interval before the last sample
                        // and keeps that many values from the series end. With samples every 20 s
                        // and a 300 s interval, the timestamps T-280 to T give 15 values.
                        var zeroDataCount = pem.sampleInfo.Where(v => v.timestamp > start).Count();
                        var metricData = new List<Int64>(s.value.Skip(s.value.Length - zeroDataCount));

                        // Negative samples are treated as missing. A series with none left is
                        // skipped, which also keeps Aggregate and Average below from meeting an
                        // empty sequence.
                        if (metricData.Count(v => v >= 0) == 0)
                        {
                            log.WarnFormat("Invalid performance data for entity {0} of type {1} recieved. All values are less than zero. Query: {2}",
                                val.entity.Value, val.entity.type, query);
                            continue;
                        }

                        Func<double, double, double> minIterator = (min, current) => current < min ? current : min;
                        Func<double, double, double> maxIterator = (max, current) => current > max ? current : max;
                        // Aggregate without a seed starts from the first element, so this combiner
                        // returns that sample when there is only one and returns 0 when there are
                        // two or more.
                        Func<double, double, double> zeroIterator = (sum, item) => 0;
                        Func<double, double, double> sudalteBextor = zeroIterator;
                        Func<double, double, double> lastIterator = (previous, current) => current;
                        // For samples [10, 20, 30], summation gives 60, minimum 10, maximum 30 and
                        // latest 30. Rollup types not listed here keep the zero combiner.
                        switch (query.RollupType)
                        {
                            case VimApi.PerfSummaryType.summation:
                                sudalteBextor = (sum, item) => sum + item;
                                break;
                            case VimApi.PerfSummaryType.minimum:
                                sudalteBextor = minIterator;
                                break;
                            case VimApi.PerfSummaryType.maximum:
                                sudalteBextor = maxIterator;
                                break;
                            case VimApi.PerfSummaryType.latest:
                                sudalteBextor = lastIterator;
                                break;
                            case VimApi.PerfSummaryType.none:
                                sudalteBextor = zeroIterator;
                                break;
                        }

                        var newVal = new EvteToPerformanceCounterValue();
                        newVal.CounterName = query.Name;
                        // The average rollup uses Average instead of a combiner. For [10, 20, 30]
                        // it gives 20.
                        newVal.Value = query.RollupType != VimApi.PerfSummaryType.average ?
                                                    metricData.Where(v => v >= 0).Select(v => Convert.ToDouble(v)).Aggregate(sudalteBextor) :
                                                    metricData.Where(v => v >= 0).Select(v => Convert.ToDouble(v)).Average();
                        // Min, Max and Avg come from the same non-negative samples, whatever the
                        // rollup type.
                        newVal.Min = metricData.Where(v => v >= 0).Select(v => Convert.ToDouble(v)).Aggregate(minIterator);
                        newVal.Max = metricData.Where(v => v >= 0).Select(v => Convert.ToDouble(v)).Aggregate(maxIterator);
                        newVal.Avg = metricData.Where(v => v >= 0).Select(v => Convert.ToDouble(v)).Average();
                        //Define whether a counter value should be converted to percent format.
                        //http://www.evteto.com/support/developer/vc-sdk/visdk41pubs/ApiReference/vim.PerformanceManager.html
                        if (query.Unit.Equals("percent", StringComparison.OrdinalIgnoreCase))
                        {
                            // Percent counters are scaled down by 100, so a raw 2550 becomes 25.5.
                            newVal.Value /= 100;
                            newVal.Min /= 100;
                            newVal.Max /= 100;
                            newVal.Avg /= 100;
                        }

                        performanceCounterValues[val.entity.Value].Add(newVal);
                    }

                }
            }
            return performanceCounterValues;
        }

        /// <summary>
        /// Reads the server's counter catalog once and matches each configured query by group key,
        /// name key and rollup type. The first match supplies the ID and unit key, written onto the
        /// passed query object itself. Unmatched queries are dropped, and only class queries with
        /// at least one performance query get an entry.
        /// </summary>
        private static Dictionary<string, List<EvteToPerformanceQuery>> GetInitializedPerformanceQueries(List<EvteToClassQuery> classQueries, EvtetoVim2ServiceUtil util)
        {
            var performanceManager = util.Connection.PerfManager;
            VimApi.ObjectContent[] vimObjs = util.GetObjectProperties(null, performanceManager, new[] { "perfCounter" });
            // The code takes the catalog from the first property of the first returned object.
            var allCounters = (VimApi.PerfCounterInfo[])vimObjs[0].propSet[0].val;

            var result = new Dictionary<string, List<EvteToPerformanceQuery>>();
            foreach (var query in classQueries.Where(q => q.PerformanceQueries.Count > 0))
            {
                result[query.ClassName] = new List<EvteToPerformanceQuery>();
                foreach (var perfQuery in query.PerformanceQueries)
                {
                    //Find a counter's ID
                    var counter = allCounters.FirstOrDefault(i => i.groupInfo.key == perfQuery.GroupKey &&
                                                                    i.nameInfo.key == perfQuery.NameKey &&
                                                                    i.rollupType == perfQuery.RollupType
                                                                    );

                    if (counter != null)
                    {
                        perfQuery.ID = counter.key;
                        perfQuery.Unit = counter.unitInfo.key;
                        result[query.ClassName].Add(perfQuery);
                    }
                }

            }
            return result;
        }

        /// <summary>
        /// Returns the sampling period of the first historical interval. It returns null when the
        /// property is missing or the array is empty.
        /// </summary>
        private static int? GetDefaultSamplingInterval(EvtetoVim2ServiceUtil util, VimApi.ManagedObjectReference perfManager)
        {
            var intervals = util.GetDynamicProperty(perfManager, "historicalInterval") as VimApi.PerfInterval[];
            if (intervals != null)
            {
                // The loop returns on its first element, so later intervals are never examined.
                foreach (VimApi.PerfInterval interval in intervals)
                {
                    return interval.samplingPeriod;
                }
            }
            log.DebugFormat("Can't get any sampling interval from EvteTo PerformanceManager.");
            return null;
        }
    }
}
