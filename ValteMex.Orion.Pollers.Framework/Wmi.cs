using System;
using System.Collections.Generic;
using System.Management;
using System.Net;
using System.Runtime.Serialization;
using ValteMex.Logging;
using ValteMex.Net.WMI;
using ValteMex.Orion.Core.SharedCredentials;
using ValteMex.Orion.Core.SharedCredentials.Credentials;

namespace ValteMex.Orion.Pollers.Framework.WMI
{
    [DataContract(Namespace = SettingsHelper.SettingsNamespace)]
    [Serializable]
    public class WmiGlobalSettings : GlobalSettingsBase
    {
        public WmiGlobalSettings()
        {
            WmiRetries = 1;
            WmiRetryInterval = 1000;
        }

        [DataMember] public int WmiRetries { get; set; }
        /// <summary>Wait between retries, in milliseconds.</summary>
        [DataMember] public int WmiRetryInterval { get; set; }
        [DataMember] public bool WmiAutoCorrectRDNSInconsistency { get; set; }
    }

    [DataContract(Namespace = SettingsHelper.SettingsNamespace)]
    [Serializable]
    public class WmiSettings : SettingsBase
    {
        public WmiSettings()
        {
            Timeout = TimeSpan.FromSeconds(30);
        }

        [DataMember] public IPAddress TargetIP { get; set; }
        [DataMember] public TimeSpan Timeout { get; set; }
        [DataMember] public string WmiCulture { get; set; }

        public override string ToString()
        {
            return string.Format("{0}", TargetIP);
        }
    }

    /// <summary>Base of the WMI pollers: stores the node's WMI settings and gives the manager that queries the node.</summary>
    public abstract class WmiPollerBase : PollerBase
    {
        private readonly PollerDescription description;

        protected WmiPollerBase(string pollerType, string resultType)
        {
            description = new PollerDescription { PollerType = pollerType, ResultType = resultType };
        }

        public override PollerDescription Description
        {
            get { return description; }
        }

        protected WmiGlobalSettings Globals { get; set; }
        protected WmiSettings Settings { get; set; }
        protected UsernamePasswordCredential Credentials { get; set; }

        protected WmiManager Manager
        {
            get { return new WmiManager(Settings.TargetIP.ToString()); }
        }

        public override PollerResultBase DoPoll(GlobalSettingsBase globalSettings, SettingsBase nodeSettings, PollerSettingsBase pollerSettings, Credential credentials)
        {
            SetPameters(globalSettings, nodeSettings, credentials);
            return base.DoPoll(globalSettings, nodeSettings, pollerSettings, credentials);
        }

        protected void SetPameters(GlobalSettingsBase globalSettings, SettingsBase nodeSettings, Credential credentials)
        {
            Globals = SettingsHelper.ValidateGlobalSettings<WmiGlobalSettings>(globalSettings);
            Settings = SettingsHelper.ValidateSettings<WmiSettings>(nodeSettings);
            Credentials = SettingsHelper.ValidateCredentials<UsernamePasswordCredential>(credentials);
        }

        protected WmiRequest CreateWmiRequest(ObjectQuery query = null)
        {
            return WmiRequests.Create(query, Settings, Credentials);
        }

        protected override uint GetErrorNumber(Exception ex)
        {
            var wmi = ex as WmiExceptionBase;
            if (wmi != null)
                PollerBasicPerfCounters.Instance.IncrementWmiPollerErrorCount();
            return wmi != null ? wmi.ErrorNumber : base.GetErrorNumber(ex);
        }

        protected void LogPoll()
        {
            if (log.IsDebugEnabled)
                log.DebugFormat("Polling {0} on {1}", Description.PollerType, Settings);
        }
    }

    internal static class WmiRequests
    {
        public static WmiRequest Create(ObjectQuery query, WmiSettings settings, UsernamePasswordCredential credentials)
        {
            return new WmiRequest(null, query) { Timeout = settings.Timeout, Credential = credentials, Culture = settings.WmiCulture };
        }
    }

    /// <summary>Base of the WMI inventories.</summary>
    public abstract class WmiInventoryBase : IInventory
    {
        protected static readonly Log log = new Log(typeof(WmiInventoryBase));

        protected WmiGlobalSettings Globals { get; set; }
        protected WmiSettings Settings { get; set; }
        protected UsernamePasswordCredential Credentials { get; set; }

        protected WmiManager Manager
        {
            get { return new WmiManager(Settings.TargetIP.ToString()); }
        }

        public InventoryResultBase DoInventory(GlobalSettingsBase globalSettings, SettingsBase nodeSettings, InventorySettingsBase inventorySettings, Credential credentials)
        {
            Globals = SettingsHelper.ValidateGlobalSettings<WmiGlobalSettings>(globalSettings);
            Settings = SettingsHelper.ValidateSettings<WmiSettings>(nodeSettings);
            Credentials = SettingsHelper.ValidateCredentials<UsernamePasswordCredential>(credentials);
            try
            {
                return DoInventory(inventorySettings);
            }
            catch (WmiExceptionBase ex)
            {
                var result = CreateResultInstance();
                result.Outcome = ResultState.Failed;
                result.Error = new ResultError(ex.ErrorNumber, ex.Message);
                return result;
            }
        }

        protected abstract InventoryResultBase DoInventory(InventorySettingsBase inventorySettings);

        protected abstract InventoryResultBase CreateResultInstance();

        protected WmiRequest CreateWmiRequest(ObjectQuery query)
        {
            return WmiRequests.Create(query, Settings, Credentials);
        }

        /// <summary>Runs each poller's inventory in list order; with detectAll false it stops at the first supported one.</summary>
        protected InventoryPollersResult DetectSupportedPollers<T>(IEnumerable<T> pollers, InventorySettingsBase inventorySettings, bool detectAll = false) where T : IInventory
        {
            return SNMP.PollerDetection.Detect(pollers, Globals, Settings, inventorySettings, Credentials, detectAll, log);
        }
    }
}
