/*
 * Polls a VIM 25 endpoint through EvtetoVim25ServiceUtil and turns the returned property contents
 * into EvteToObject entries. For polling task type 1 it also attaches rolled-up performance
 * counter values. Poll first matches the configured performance queries against the server's
 * perfCounter catalogue, then fetches contents for every class query, then queries performance
 * data keyed by each object's Value. Finally it packs the objects, the managed entity list and the
 * service "about" data into an EvteToJobResults. ReadProperties runs only the content fetch and
 * conversion, giving every object an empty counter list. The static helpers share the class-wide
 * logger and the connection's PerfManager reference.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VimApi;
using ValteMex.VIM.EvteTo.Util.EvteToService;
using ValteMex.VIM.EvteTo.Util.EvteToEntities;
using ValteMex.Logging;
using ValteMex.VIM.Common.EvteToAPI;

namespace ValteMex.VIM.EvteTo.Jobs.EvteToService
{
    /// <summary>
    /// Holds no fields of its own apart from the static logger; each public method builds a fresh
    /// service util from the connection it is given, so calls do not share state through the
    /// instance.
    /// </summary>
    public class EvtetoVim25Poller : EvtetoPollerBase
    {
        /// <summary>
        /// The address goes to the base, which keeps the Address value that appears in Poll's log
        /// messages.
        /// </summary>
        public EvtetoVim25Poller(string address) : base(address) { }

        /// <summary>
        /// All server work happens during this call, not when the returned delegate is invoked; the
        /// delegate only hands back the list built here, and repeated invocations return the same
        /// list instance.
        /// </summary>
        public Func<IEnumerable<EvteToObject>> ReadProperties(EvteToVim25Connection connection, EvteToJobPropertyDescription propertyDescription)
        {
            EvtetoVim25ServiceUtil util = new EvtetoVim25ServiceUtil(connection);

            // One type info per class query, built by MakeTypeInfo from its ClassName and
            // Properties; the same construction is repeated in Poll.
            var typeInfo = propertyDescription.Queries.Select(q => MakeTypeInfo(q.ClassName, q.Properties)).ToArray();
            var objectContents = util.GetContentsRecursively(null, null, typeInfo, true);

            var vmObjects = new List<EvteToObject>();
            // A null result yields an empty list and a warning rather than an exception.
            if (objectContents != null)
            {
                foreach (var content in objectContents)
                {
                    // Each check below drops one malformed content with a warning instead of
                    // failing the whole read. The order matters: obj is tested before its type and
                    // Value, and the propSet warning formats both, which are known to be non-null
                    // by then.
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

                    List<EvteToPropertyValue> propSet = new List<EvteToPropertyValue>();
                    foreach (var prop in content.propSet)
                    {
                        // Only unnamed properties are dropped, and the object's other properties
                        // are kept; a null val is copied through unchanged.
                        if (prop.name == null)
                        {
                            log.WarnFormat("A 'content.propSet.name' value in 'objectContents' array is null for content.obj = '{0}' ({1}).", content.obj.Value, content.obj.type);
                            continue;
                        }

                        propSet.Add(new EvteToPropertyValue
                        {
                            Property = prop.name,
                            Value = prop.val
                        });
                    }

                    // No counters are read on this path, so each object gets its own empty list
                    // rather than null, letting consumers iterate without a check.
                    List<EvteToPerformanceCounterValue> empty = new List<EvteToPerformanceCounterValue>();

                    EvteToObject evteto = new EvteToObject
                    {
                        ClassName = content.obj.type,
                        Value = content.obj.Value,
                        Properties = propSet,
                        PerformanceCounterValues = empty
                    };
                    vmObjects.Add(evteto);
                }
            }
            else
            {
                log.Warn("Result 'objectContents' is null.");
            }
            return () => vmObjects;
        }

        public EvteToJobResults Poll(
            EvteToJobDetailConfiguration configuration,
            EvteToJobPropertyDescription propertyDescription,
            EvteToVim25Connection connection)
        {
            // Resolving the queries first also writes the counter ID and Unit into the query
            // objects held by propertyDescription, which the counter fetch below depends on.
            EvtetoVim25ServiceUtil util = new EvtetoVim25ServiceUtil(connection);

            var preparedPerformanceQueries = GetInitializedPerformanceQueries(propertyDescription.Queries, util);
            log.DebugFormat("EvteTo Job Polling node {0} got performance queries at {1}", Address, DateTime.Now);
            
            var typeInfo = propertyDescription.Queries.Select(q => MakeTypeInfo(q.ClassName, q.Properties)).ToArray();
            var objectContents = util.GetContentsRecursively(null, null, typeInfo, true);
            log.DebugFormat("EvteTo Job Polling node {0} got contents at {1}", Address, DateTime.Now);

            // Starts empty, so when counters are not collected every object falls through to an
            // empty list at the lookup below.
            Dictionary<string, List<EvteToPerformanceCounterValue>> perfCounterValues = new Dictionary<string, List<EvteToPerformanceCounterValue>>();
            // Only polling task type 1 collects performance counters; any other task type returns
            // properties alone.
            if(configuration.PollingTask.PollingTaskTypeID == 1)
            {
                try
                {
                    // The 300 becomes pollInterval, which is used in seconds both to size
                    // maxSample and to cut the sample window. The managed entity list is passed
                    // only when UseManagedEntities is set, and null disables filtering.
                    perfCounterValues = GetPerformanceCounterValues(objectContents.Select(o => o.obj), preparedPerformanceQueries, util, 300, configuration.UseManagedEntities ? configuration.ManagedEntities : null);
                    log.DebugFormat("EvteTo Job Polling node {0} got performance counters values at {1}", Address, DateTime.Now);
                }
                catch (Exception ex) {
                    // Any failure resets the counters to empty, so the poll still returns
                    // properties, and every object gets an empty counter list.
                    perfCounterValues = new Dictionary<string, List<EvteToPerformanceCounterValue>>();
                    log.Error(string.Format("EvteTo Job Polling node {0} - can't get performance counters. All values set to zero.", Address), ex);
                }
            }

            var vmObjects = new List<EvteToObject>();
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

                    List<EvteToPropertyValue> propSet = new List<EvteToPropertyValue>();
                    foreach (var prop in content.propSet)
                    {
                        if (prop.name == null)
                        {
                            log.WarnFormat("A 'content.propSet.name' value in 'objectContents' array is null for content.obj = '{0}' ({1}).", content.obj.Value, content.obj.type);
                            continue;
                        }

                        propSet.Add(new EvteToPropertyValue
                        {
                            Property = prop.name,
                            Value = prop.val
                        });
                    }

                    // The lookup is by the object's Value, the same key
                    // GetPerformanceCounterValues uses. Objects that were not queried, were
                    // filtered out, or got no data receive a fresh empty list.
                    List<EvteToPerformanceCounterValue> objId = null;
                    if (perfCounterValues != null && perfCounterValues.ContainsKey(content.obj.Value))
                    {
                        objId = perfCounterValues[content.obj.Value];
                    }
                    else
                    {
                        objId = new List<EvteToPerformanceCounterValue>();    
                    }

                    EvteToObject evteto = new EvteToObject
                    {
                        ClassName = content.obj.type,
                        Value = content.obj.Value,
                        Properties = propSet,
                        PerformanceCounterValues = objId
                    };
                    vmObjects.Add(evteto);
                }
            }
            else
            {
                log.Warn("Result 'objectContents' is null.");
            }

            // RetrieveTime is in UTC. ManagedEntities is copied into a new list, so later changes
            // to the configuration's list do not reach the buffer.
            EvteToJobBuffer resultBuffer = new EvteToJobBuffer
            {
                RetrieveTime = DateTime.UtcNow,
                ManagedEntities = configuration.UseManagedEntities ?
                    new List<string>(configuration.ManagedEntities) : null,
                UseManagedEntities = configuration.UseManagedEntities,
                Objects = vmObjects
            };

            // Name, build and version come from the service content's about data on the same
            // connection, with no extra query.
            var about = util.Connection.ServiceContent.about;
            VellaTroServiceInstanceInfo serviceInstanceInfo = new VellaTroServiceInstanceInfo
            {
                Name = about.name,
                Build = about.build,
                Version = about.version
            };

            log.DebugFormat("ServiceInstanceInfo: {0}", serviceInstanceInfo);
            log.DebugFormat("Generating EvteToJobResults started at {0}", DateTime.Now);
            EvteToJobResults job = new EvteToJobResults(
                configuration.NodeId, 
                configuration.InfrastructureType, 
                resultBuffer, 
                serviceInstanceInfo, 
                configuration.PollingTask);
            log.DebugFormat("Generating EvteToJobResults finished at {0}", DateTime.Now);
            return job;
        }

        /// <summary>
        /// Builds one PerfQuerySpec per eligible object and issues a single QueryPerf for all of
        /// them. It then folds each matching integer series into Value, Min, Max and Avg, keyed by
        /// the entity's Value.
        /// </summary>
        private static Dictionary<string, List<EvteToPerformanceCounterValue>> GetPerformanceCounterValues(
            IEnumerable<ManagedObjectReference> objects,
            Dictionary<string, List<EvteToPerformanceQuery>> queries,
            EvtetoVim25ServiceUtil util,
            int pollInterval,
            List<string> managedEntities)
        {
            Dictionary<string, List<EvteToPerformanceCounterValue>> counterValues = new Dictionary<string, List<EvteToPerformanceCounterValue>>();
            // With no objects, the method returns before making any server call.
            if(!objects.Any())
            {
                return counterValues;
            }
            
            var manager = util.Connection.PerfManager;

            // The default historical interval is read once per call, whether or not any type ends
            // up needing it.
            var defaultSamplingInterval = GetDefaultSamplingInterval(util, manager);

            List<PerfQuerySpec> querySpecs = new List<PerfQuerySpec>();
            Dictionary<string, int> currentSampleIntervals = new Dictionary<string, int>();
            // Objects of types with no entry in queries are never sent; a type whose queries all
            // failed to resolve still has an entry with an empty list.
            foreach (var obj in objects.Where(obj => queries.ContainsKey(obj.type)))
            {
                // The managed entity list restricts only HostSystem and VirtualMachine objects;
                // objects of every other type pass whenever their type has queries.
                if (managedEntities == null || ((obj.type != "HostSystem" && obj.type != "VirtualMachine") || 
                    managedEntities.Contains(obj.Value)))
                {
                    // current sampling interval for each entity type is cached to don't query server for each object
                    if (!currentSampleIntervals.ContainsKey(obj.type))
                    {
                        // The first object of each type sets the interval used for every later
                        // object of that type.
                        var s = util.Connection.Service.QueryPerfProviderSummary(manager, obj);
                        if (s.currentSupported && s.refreshRate > 0)
                        {
                            // get sampling interval used by server (can be different than defined/default)
                            currentSampleIntervals[obj.type] = s.refreshRate;
                        }
                        // if server refresher rate for a specific object/class can't be determined
                        // let's try to use the default historical sampling period
                        else if (defaultSamplingInterval.HasValue)
                        {
                            // Used only when the provider reports no current-stats support or a
                            // non-positive refresh rate.
                            currentSampleIntervals[obj.type] = defaultSamplingInterval.Value;
                        }
                        // no current nor default sampling interval available
                        else
                        {
                            // default sampling interval can't be used => skip obj.type
                            continue;
                        }
                    }

                    // The number of samples needed to cover pollInterval, rounded up. For example,
                    // 300 / 20 gives 15, and 300 / 7 = 42.86 gives 43.
                    var maxSample = (int)Math.Ceiling((double)pollInterval / currentSampleIntervals[obj.type]);

                    // The interval ID requested is the sampling interval itself. Each resolved
                    // query becomes a metric ID whose instance is "*" when AllInstances is set,
                    // otherwise empty.
                    querySpecs.Add(new PerfQuerySpec
                                   	{
                                   		entity = obj,
                                   		maxSample = maxSample,
                                   		maxSampleSpecified = true,
                                   		intervalId = currentSampleIntervals[obj.type],
										intervalIdSpecified = true,
                                   		metricId = queries[obj.type].Select(q =>
                                   		                                    new PerfMetricId
                                   		                                    	{
                                   		                                    		counterId = q.ID,
                                   		                                    		instance = q.AllInstances ? "*" : ""
                                   		                                    	}).ToArray()
                                   	});
                }
            }
            // Skips the QueryPerf call entirely when every object was filtered out or skipped.
            if(querySpecs.Count == 0)
            {
                return counterValues;
            }
            var perfValues = util.Connection.Service.QueryPerf(manager, querySpecs.ToArray());

            foreach (var perfValue in perfValues)
            {
                // Every returned entity gets a list, even if all of its series are later skipped.
                if (!counterValues.ContainsKey(perfValue.entity.Value))
                    counterValues[perfValue.entity.Value] = new List<EvteToPerformanceCounterValue>();

                foreach (var query in queries[perfValue.entity.type])
                {
                    // The result is treated as PerfEntityMetric and each matching series as
                    // PerfMetricIntSeries. With "*" instances one counter can yield several
                    // series, one per instance.
                    var perfMetricSeries = ((PerfEntityMetric)perfValue).value.Where(v => v.id.counterId == query.ID);
                    var intSeries = from v in perfMetricSeries select (PerfMetricIntSeries)v;

                    foreach (var metric in intSeries)
                    {
                        if (metric == null || metric.value.Length == 0)
                            continue;

                        // Keeps only the samples newer than the last timestamp minus pollInterval.
                        // For example, if samples are 20 s apart and the last is at T, start is
                        // T-300 and the samples at T-280 through T give count 15, so the last 15
                        // values are kept. If count exceeds the series length, Skip gets a
                        // negative number and keeps the whole series.
                        DateTime start = ((PerfEntityMetric)perfValue).sampleInfo[((PerfEntityMetric)perfValue).sampleInfo.Length-1].timestamp
                            .AddSeconds(-pollInterval);
                        int count =
                            ((PerfEntityMetric)perfValue).sampleInfo.Where(s => s.timestamp > start).Count();

                        var values = new List<long>(metric.value.Skip(metric.value.Length - count));
                        
                        // Negative values are excluded from every aggregate below. When none
                        // remain, the series is skipped, because Aggregate without a seed and
                        // Average both throw on an empty sequence.
                        if (values.Where(v => v >= 0).Count() == 0)
                        {
                            log.WarnFormat("Invalid performance data for entity {0} of type {1} recieved. All values are less than zero. Query: {2}",
                                           perfValue.entity.Value, perfValue.entity.type, query);

                            continue;
                        }
                        
                        // The min and max folds take the first element as their starting
                        // accumulator, so no sentinel value is needed.
                        Func<double, double, double> min = (minValue, current) =>
                        	{
                        	    return current < minValue ? current : minValue;
                        	};
                        Func<double, double, double> max = (maxValue, current) =>
                        	{
                        	    return current > maxValue ? current : maxValue;
                        	};
                        // Fallback for rollup types not matched below. It yields 0 for two or more
                        // values, but a single value is returned unchanged because Aggregate never
                        // calls the function in that case.
                        Func<double, double, double> seed = (sum, item) =>
                        	{
                        	    return 0;
                        	};

                        Func<double, double, double> rollupFunction = seed;
                        switch (query.RollupType)
                        {
                            case PerfSummaryType.maximum:
                                rollupFunction = max;
                                break;
                            case PerfSummaryType.minimum:
                                rollupFunction = min;
                                break;
                            case PerfSummaryType.latest:
                                // Keeps the last value in time order.
                                rollupFunction = (previous, current) => current;
                                break;
                            case PerfSummaryType.summation:
                                rollupFunction = (sum, item) =>
                                	{
                                	    return sum + item;
                                	};
                                break;
                            case PerfSummaryType.none:
                                // Like the fallback, this gives 0 unless only one valid value
                                // exists.
                                rollupFunction = (sum, item) =>
                                	{
                                	    return 0;
                                	};
                                break;
                        }

                        // Value uses the chosen rollup, except that average uses Average directly.
                        // Min, Max and Avg are always computed over the valid values. For example,
                        // values 10, -1 and 30 with maximum rollup give Value 30, Min 10, Max 30
                        // and Avg 20.
                        var counterValue = new EvteToPerformanceCounterValue
                        {
                            CounterName = query.Name,
                            InstanceName = metric.id.instance,
                            Value =
                                query.RollupType != PerfSummaryType.average
                                    ? values.Where(v => v >= 0).Select(v => (double)v).Aggregate(rollupFunction)
                                    : values.Where(v => v >= 0).Select(v => (double)v).Average(),
                            Min = values.Where(v => v >= 0).Select(v => (double)v).Aggregate(min),
                            Max = values.Where(v => v >= 0).Select(v => (double)v).Aggregate(max),
                            Avg = values.Where(v => v >= 0).Select(v => (double)v).Average()
                        };
                        // Units with the key "percent" (in any letter case) have all four figures
                        // divided by 100, so 2550 becomes 25.5.
                        if (query.Unit.Equals("percent", StringComparison.OrdinalIgnoreCase))
                        {
                            counterValue.Value = counterValue.Value / 100;
                            counterValue.Min = counterValue.Min / 100;
                            counterValue.Max = counterValue.Max / 100;
                            counterValue.Avg = counterValue.Avg / 100;
                        }
                        counterValues[perfValue.entity.Value].Add(counterValue);
                    }
                }
            }

            return counterValues;
        }

        /// <summary>
        /// Resolves each class's performance queries against the PerfManager's perfCounter list and
        /// returns them keyed by class name. Only the first property of the first content is read
        /// as that list.
        /// </summary>
        private static Dictionary<string, List<EvteToPerformanceQuery>> GetInitializedPerformanceQueries(
            List<EvteToClassQuery> classQueries, EvtetoVim25ServiceUtil util)
        {
            var availableCountersContents = util.GetObjectProperties(null, util.Connection.PerfManager, new[] { "perfCounter" });
            var availableCounters = (PerfCounterInfo[])availableCountersContents[0].propSet[0].val;

            Dictionary<string, List<EvteToPerformanceQuery>> counters = new Dictionary<string, List<EvteToPerformanceQuery>>();
            // Classes with no performance queries get no entry. If two class queries share a
            // ClassName, the later one replaces the earlier list.
            foreach (var query in classQueries.Where(q => q.PerformanceQueries.Count > 0))
            {
                counters[query.ClassName] = new List<EvteToPerformanceQuery>();

                foreach (var perfQuery in query.PerformanceQueries)
                {
                    // The first counter matching group key, name key and rollup type wins. Queries
                    // with no match are dropped without a log message.
                    var counter = availableCounters.FirstOrDefault(i => 
                        i.groupInfo.key == perfQuery.GroupKey &&
                        i.nameInfo.key == perfQuery.NameKey && 
                        i.rollupType == perfQuery.RollupType);

                    if (counter != null)
                    {
                        // This sets ID and Unit on the caller's query objects themselves;
                        // GetPerformanceCounterValues needs ID for metric IDs and Unit for the
                        // percent scaling.
                        perfQuery.ID = counter.key;
                        perfQuery.Unit = counter.unitInfo.key;
                        counters[query.ClassName].Add(perfQuery);
                    }
                }
            }
            return counters;
        }

        /// <summary>
        /// Returns the sampling period of the first enabled historical interval, in the order the
        /// server lists them, or null when the property is not a PerfInterval array or none is
        /// enabled.
        /// </summary>
        private static int? GetDefaultSamplingInterval(EvtetoVim25ServiceUtil util, ManagedObjectReference perfManager)
        {
            var samplings = util.GetDynamicProperty(perfManager, "historicalInterval") as PerfInterval[];
            if(samplings != null)
            {
                foreach (var sampling in samplings)
                {
                    if(sampling.enabled)
                    {
                        return sampling.samplingPeriod;
                    }
                }
            }
            log.DebugFormat("Can't get any sampling interval from EvteTo PerformanceManager.");
            return null;
        }

        /// <summary>
        /// Shared by the instance and static methods alike, so every warning and debug line from
        /// this class goes through one logger.
        /// </summary>
        private static readonly Log log = new Log();

    }
}
