using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Threading;

namespace ValteMex.Common
{
    /// <summary>Dispose pattern base: Dispose(bool) runs once.</summary>
    public abstract class DisposableBase : IDisposable
    {
        public bool Disposed { get; private set; }

        public void Dispose()
        {
            if (Disposed)
                return;
            Dispose(true);
            Disposed = true;
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }
}

namespace ValteMex.Common.Net
{
    public static class HostHelper
    {
        /// <summary>True for a dotted IPv4 address or an IPv6 address (not a host name).</summary>
        public static bool IsIpAddress(string text)
        {
            IPAddress address;
            if (string.IsNullOrEmpty(text) || !IPAddress.TryParse(text, out address))
                return false;
            return address.AddressFamily != System.Net.Sockets.AddressFamily.InterNetwork || text.Count(c => c == '.') == 3;
        }
    }
}

namespace ValteMex.Common.Snmp
{
    public enum VolumeType
    {
        Unknown = 0,
        Other = 1,
        RAM = 2,
        VirtualMemory = 3,
        FixedDisk = 4,
        RemovableDisk = 5,
        FloppyDisk = 6,
        CompactDisk = 7,
        RAMDisk = 8,
        FlashMemory = 9,
        NetworkDisk = 10,
        MountPoint = 11
    }

    public static class VolumeTypeHelper
    {
        /// <summary>The type named by text such as "FixedDisk", "Fixed Disk" or "hrStorageFixedDisk"; Unknown otherwise.</summary>
        public static VolumeType GetVolumeTypeFromName(string name)
        {
            if (string.IsNullOrEmpty(name))
                return VolumeType.Unknown;
            var key = name.Replace(" ", string.Empty);
            if (key.StartsWith("hrStorage", StringComparison.OrdinalIgnoreCase))
                key = key.Substring("hrStorage".Length);
            VolumeType type;
            return Enum.TryParse(key, true, out type) ? type : VolumeType.Unknown;
        }

        public static string GetLocalizedVolumeType(VolumeType type)
        {
            switch (type)
            {
                case VolumeType.RAM: return "RAM";
                case VolumeType.VirtualMemory: return "Virtual Memory";
                case VolumeType.FixedDisk: return "Fixed Disk";
                case VolumeType.RemovableDisk: return "Removable Disk";
                case VolumeType.FloppyDisk: return "Floppy Disk";
                case VolumeType.CompactDisk: return "Compact Disk";
                case VolumeType.RAMDisk: return "RAM Disk";
                case VolumeType.FlashMemory: return "Flash Memory";
                case VolumeType.NetworkDisk: return "Network Disk";
                case VolumeType.MountPoint: return "Mount Point";
                default: return type.ToString();
            }
        }

        public static IEnumerable<VolumeType> GetRemovableTypes()
        {
            return new[] { VolumeType.RemovableDisk, VolumeType.FloppyDisk, VolumeType.CompactDisk };
        }
    }
}

namespace ValteMex.Common.Diagnostics
{
    /// <summary>
    /// Counters of one category and instance, kept in this process (the operating system's performance counters are
    /// not at hand on this platform). appSettings key "PerformanceCounters.&lt;name&gt;.Disabled" turns a set off.
    /// </summary>
    public class PerformanceCounters
    {
        private readonly ConcurrentDictionary<string, long> values = new ConcurrentDictionary<string, long>();
        private readonly HashSet<string> names;

        public PerformanceCounters(string categoryName, CounterCreationDataCollection counters, string instanceName)
        {
            CategoryName = categoryName;
            InstanceName = instanceName;
            names = new HashSet<string>(counters.Cast<CounterCreationData>().Select(c => c.CounterName));
        }

        public string CategoryName { get; private set; }
        public string InstanceName { get; private set; }
        public bool Disabled { get; set; }
        public TimeSpan RefreshInterval { get; private set; }

        public static bool IsDisabled(string name, bool defaultValue)
        {
            bool value;
            return bool.TryParse(ConfigurationManager.AppSettings["PerformanceCounters." + name + ".Disabled"], out value) ? value : defaultValue;
        }

        public void Initialize(TimeSpan refreshInterval)
        {
            RefreshInterval = refreshInterval;
        }

        public void Increment(string counterName)
        {
            IncrementBy(counterName, 1);
        }

        public void IncrementBy(string counterName, long value)
        {
            if (Disabled)
                return;
            if (!names.Contains(counterName))
                throw new ArgumentException("Unknown counter " + counterName, "counterName");
            values.AddOrUpdate(counterName, value, (k, v) => v + value);
        }

        public long GetValue(string counterName)
        {
            long value;
            return values.TryGetValue(counterName, out value) ? value : 0;
        }
    }

    /// <summary>Counters shared by all processes of a category: the aggregate instance.</summary>
    public class PerformanceCountersMultiProcess : PerformanceCounters
    {
        public PerformanceCountersMultiProcess(string categoryName, CounterCreationDataCollection counters)
            : base(categoryName, counters, "_Total")
        {
        }
    }
}
