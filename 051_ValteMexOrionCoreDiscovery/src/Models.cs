using System;
using System.Collections.Generic;
using System.Linq;
using ValteMex.Orion.Core.Common;
using ValteMex.Orion.Core.Common.Models;
using ValteMex.Orion.Core.Common.SNMP;
using ValteMex.Orion.Core.Models.Discovery;
using ValteMex.Orion.Core.SharedCredentials.Credentials;

namespace ValteMex.Orion.Core.Models.Discovery
{
    /// <summary>A search range of a discovery profile: first and last address as text.</summary>
    public class IPAddressRange
    {
        public IPAddressRange(string rangeBegin, string rangeEnd)
        {
            RangeBegin = rangeBegin;
            RangeEnd = rangeEnd;
        }

        public string RangeBegin { get; private set; }
        public string RangeEnd { get; private set; }
    }
}

namespace ValteMex.Orion.Core.Common.Enums
{
    /// <summary>Filter of the discovered node list beside the status.</summary>
    public enum DiscoveryResultsFilterType
    {
        NoFilter,
        GetByExactTime,
        GetUnknownByProfileID,
        GetUnknownByMachineType
    }
}

namespace ValteMex.Orion.Core.Common.SNMP
{
    public static class BaseSNMPCredentials
    {
        public enum SnmpVersions
        {
            SNMPv1 = 1,
            SNMPv2c = 2,
            SNMPv3 = 3
        }
    }

    public enum SNMPVersion
    {
        SNMPv1 = 1,
        SNMPv2 = 2,
        SNMPv3 = 3
    }

    public enum SnmpAuthenticationLevel
    {
        NoAuthNoPriv,
        AuthNoPriv,
        NoAuthPriv
    }

    public enum SnmpAuthMethod
    {
        None,
        MD5,
        SHA1
    }

    public enum SnmpPrivMethod
    {
        None,
        DES56,
        AES128,
        AES192,
        AES256
    }

    /// <summary>An SNMP credential of a discovery profile: the community (Name) for v1/v2c, the user fields for v3.</summary>
    public class SnmpEntry
    {
        public string Name { get; set; }
        public SNMPVersion Version { get; set; }
        public int OrderID { get; set; }
        public bool Selected { get; set; }
        public string UserName { get; set; }
        public string Context { get; set; }
        public SnmpAuthenticationLevel AuthLevel { get; set; }
        public SnmpAuthMethod AuthMethod { get; set; }
        public string AuthPassword { get; set; }
        public bool AuthIsKey { get; set; }
        public SnmpPrivMethod PrivMethod { get; set; }
        public string PrivPassword { get; set; }
        public bool PrivIsKey { get; set; }
    }
}

namespace ValteMex.Orion.Core.Common.Models
{
    public enum DiscoverySelectionMethod
    {
        Unknown = 0,
        Unspecified = 1,
        AddressRange = 2,
        Subnet = 3,
        BulkList = 4
    }

    public enum DiscoveryProfileOption
    {
        None = 0
    }

    /// <summary>A cron schedule of a profile, stored as its XML form.</summary>
    public class ReportSchedule
    {
        public string CronExpression { get; set; }
    }

    /// <summary>A discovery profile as the older discovery keeps it: ranges, subnets, hosts, credentials, schedule and options.</summary>
    public class DiscoveryConfiguration
    {
        public DiscoveryConfiguration()
        {
            Name = string.Empty;
            Description = string.Empty;
            Status = new DiscoveryComplexStatus(ValteMex.Orion.Core.Models.Enums.DiscoveryStatus.Unknown, string.Empty);
            AddressRange = new List<IPAddressRange>();
            SubnetList = new List<Subnet>();
            BulkList = new List<string>();
            Snmp = new List<SnmpEntry>();
            EvteToCredentials = new List<UsernamePasswordCredential>();
            PluginConfigurations = new DiscoveryPluginItems<DiscoveryPluginConfigurationBase>();
            ActiveProfile = true;
        }

        public int? ProfileID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public int EngineID { get; set; }
        public DiscoveryComplexStatus Status { get; set; }
        public int SnmpRetries { get; set; }
        public TimeSpan SnmpTimeout { get; set; }
        public TimeSpan SearchTimeout { get; set; }
        public TimeSpan RepeatInterval { get; set; }
        public int HopCount { get; set; }
        /// <summary>The SNMP agent port the discovery asks.</summary>
        public int SipSocket { get; set; }
        public DateTime LastRun { get; set; }
        public Guid JobID { get; set; }
        public int RuntimeInSeconds { get; set; }
        public bool DuplicateNodes { get; set; }
        public bool OperationallyUp { get; set; }
        public bool OperationallyDown { get; set; }
        public bool Shutdown { get; set; }
        public DiscoverySelectionMethod SelectionMethod { get; set; }
        public ReportSchedule CronSchedule { get; set; }
        public TimeSpan JobTimeout { get; set; }
        public DateTime ScheduleRunAtTime { get; set; }
        public TimeSpan ScheduleRunFrequency { get; set; }
        public bool ActiveProfile { get; set; }
        public bool PollForESX { get; set; }
        public TimeSpan ESXTimeout { get; set; }
        public string MyAddress { get; set; }
        public List<IPAddressRange> AddressRange { get; private set; }
        public List<Subnet> SubnetList { get; private set; }
        public List<string> BulkList { get; private set; }
        public List<SnmpEntry> Snmp { get; private set; }
        public List<UsernamePasswordCredential> EvteToCredentials { get; private set; }
        public DiscoveryPluginItems<DiscoveryPluginConfigurationBase> PluginConfigurations { get; set; }
    }
}

namespace ValteMex.Orion.Core.Common.ModuleManager
{
    /// <summary>Which modules are installed (ModulesCollector), read once.</summary>
    public class ModuleManager
    {
        private static readonly Lazy<ModuleManager> instance = new Lazy<ModuleManager>(() => new ModuleManager());
        private readonly HashSet<string> modules;

        private ModuleManager()
        {
            modules = new HashSet<string>(ModulesCollector.GetInstalledModules().Select(m => m.Name), StringComparer.OrdinalIgnoreCase);
        }

        public static ModuleManager InstanceWithCache
        {
            get { return instance.Value; }
        }

        public bool IsThereModule(string moduleName)
        {
            return modules.Contains(moduleName);
        }
    }
}

namespace ValteMex.Orion.Core.BusinessLayer
{
    /// <summary>Features of the licences, as the business layer asks them.</summary>
    public class RemoteFeatureManager
    {
        public bool AllowInterfaces
        {
            get { return new FeatureManager().IsFeatureEnabled("Interfaces"); }
        }
    }
}

namespace ValteMex.Orion.Core.BusinessLayer.Dal
{
    public static class EvteToDAL
    {
        /// <summary>Timeout of the host API calls: setting "EvteTo-ESXAPITimeout" in seconds, 30 when not set.</summary>
        public static TimeSpan GetEvteToEXSAPITimeout()
        {
            return TimeSpan.FromSeconds(SettingsDAL.GetCurrentInt("EvteTo-ESXAPITimeout", 30));
        }
    }
}
