using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using VimApi;

namespace EvteTo
{
    /// <summary>
    /// Performance counters of a host or VM through the performance manager: the real-time samples
    /// (20 s apart) of the last minutes asked for, by counter instance. A query that comes back empty
    /// is made again, a second apart, as often as the retries allow.
    /// </summary>
    internal abstract class PerfCountersProvider : BaseManagedObject, IPerfCountersProvider
    {
        private Dictionary<string, int> _counters;

        protected PerfCountersProvider(ServiceInstance server, ManagedObjectReference mor)
            : base(server, mor)
        {
        }

        public PerformanceData[] GetCpuPerformance(EnumPerfCpu counter, int minutes, int retries)
        {
            string[] names = { "cpu.usage", "cpu.usagemhz", "cpu.usage", "cpu.ready" };
            return Total(Query(names[(int)counter], "", minutes, retries));
        }

        public Dictionary<string, PerformanceData[]> GetDiskPerformance(EnumPerfDisk counter, int minutes, int retries)
        {
            return Query(counter == EnumPerfDisk.READ ? "disk.read" : "disk.write", "*", minutes, retries);
        }

        public PerformanceData[] GetMemoryPerformance(EnumPerfMemory counter, int minutes, int retries)
        {
            string[] names = { "mem.active", "mem.usage", "mem.consumed", "mem.vmmemctl" };
            return Total(Query(names[(int)counter], "", minutes, retries));
        }

        public PerformanceData[] GetPowerPerformance(EnumPerfPower counter, int minutes, int retries)
        {
            return Total(Query("power.power", "", minutes, retries));
        }

        public Dictionary<string, PerformanceData[]> GetNetworkPerformance(EnumPerfNetwork counter, int minutes, string instance, int retries)
        {
            string[] names = { "net.received", "net.transmitted", "net.droppedRx", "net.droppedTx", "net.usage" };
            return Query(names[(int)counter], instance, minutes, retries);
        }

        private static PerformanceData[] Total(Dictionary<string, PerformanceData[]> series)
        {
            return series.Count == 0 ? null : series.ContainsKey("") ? series[""] : series.Values.First();
        }

        private Dictionary<string, PerformanceData[]> Query(string counter, string instance, int minutes, int retries)
        {
            Dictionary<string, PerformanceData[]> result = new Dictionary<string, PerformanceData[]>();
            int key = CounterKey(counter);
            if (key < 0)
            {
                _server.Log("Warn", "The server has no performance counter " + counter);
                return result;
            }
            PerfQuerySpec spec = new PerfQuerySpec
            {
                entity = _mor,
                metricId = new[] { new PerfMetricId { counterId = key, instance = instance } },
                intervalId = 20,
                intervalIdSpecified = true,
                maxSample = Math.Max(1, minutes * 3),
                maxSampleSpecified = true
            };
            for (int attempt = 0; ; attempt++)
            {
                try
                {
                    PerfEntityMetricBase[] metrics = _server.VimService.QueryPerf(_server.ServiceContent.perfManager, new[] { spec });
                    foreach (PerfEntityMetric metric in Items(metrics).OfType<PerfEntityMetric>())
                    {
                        foreach (PerfMetricIntSeries series in Items(metric.value).OfType<PerfMetricIntSeries>())
                        {
                            result[series.id.instance ?? ""] = Items(series.value).Select((v, i) => new PerformanceData(metric.sampleInfo[i].timestamp, v)).ToArray();
                        }
                    }
                }
                catch (Exception ex)
                {
                    _server.Log("Warn", "Performance query of " + counter + " failed: " + ex.Message);
                }
                if (result.Count > 0 || attempt >= retries)
                {
                    return result;
                }
                Thread.Sleep(1000);
            }
        }

        private int CounterKey(string counter)
        {
            if (_counters == null)
            {
                Dictionary<string, int> counters = new Dictionary<string, int>();
                Dictionary<string, object> values = _server.GetProperties(_server.ServiceContent.perfManager, new[] { "perfCounter" });
                object infos;
                if (values.TryGetValue("perfCounter", out infos))
                {
                    foreach (PerfCounterInfo info in (PerfCounterInfo[])infos)
                    {
                        counters[info.groupInfo.key + "." + info.nameInfo.key] = info.key;
                    }
                }
                _counters = counters;
            }
            int key;
            return _counters.TryGetValue(counter, out key) ? key : -1;
        }
    }
}
