using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Runtime.Serialization;
using ValteMex.Logging;
using ValteMex.Net.SNMP;
using ValteMex.Orion.Core.Models.Credentials;
using ValteMex.Orion.Core.SharedCredentials;

namespace ValteMex.Orion.Pollers.Framework.SNMP
{
    [DataContract(Namespace = SettingsHelper.SettingsNamespace)]
    [Serializable]
    public class SnmpGlobalSettings : GlobalSettingsBase
    {
        public SnmpGlobalSettings()
        {
            MaxReplies = 10;
            SnmpTimeout = 2000;
            SnmpRetries = 1;
        }

        /// <summary>Rows asked for in one GETBULK.</summary>
        [DataMember] public int MaxReplies { get; set; }
        /// <summary>Wait for an answer, in milliseconds.</summary>
        [DataMember] public int SnmpTimeout { get; set; }
        [DataMember] public int SnmpRetries { get; set; }
    }

    [DataContract(Namespace = SettingsHelper.SettingsNamespace)]
    [Serializable]
    public class SnmpSettings : SettingsBase, ICloneable
    {
        public SnmpSettings()
        {
            AgentPort = 161;
            ProtocolVersion = SNMPVersion.SNMP2c;
        }

        [DataMember] public IPAddress TargetIP { get; set; }
        [DataMember] public int AgentPort { get; set; }
        [DataMember] public SNMPVersion ProtocolVersion { get; set; }

        public object Clone()
        {
            return MemberwiseClone();
        }

        public override string ToString()
        {
            return string.Format("{0}:{1} {2}", TargetIP, AgentPort, ProtocolVersion);
        }
    }

    [DataContract(Namespace = SettingsHelper.SettingsNamespace)]
    [Serializable]
    public class InventoryPollerSettings : InventorySettingsBase
    {
    }

    [DataContract(Namespace = SettingsHelper.SettingsNamespace)]
    [Serializable]
    public class VlanIDsInventorySettings : InventorySettingsBase
    {
        public enum IndexingSupportOptions
        {
            NotDetected,
            Supported,
            NotSupported
        }

        public VlanIDsInventorySettings()
        {
            VlanIDs = new int[0];
        }

        [DataMember] public string SysObjectID { get; set; }
        [DataMember] public int[] VlanIDs { get; set; }
        [DataMember] public IndexingSupportOptions SupportsIndexing { get; set; }
    }

    /// <summary>An SNMP error: ErrorNumber is 31000 + the agent's error-status (31002 also for noSuchObject and noSuchInstance), 31040 for a timeout.</summary>
    public class SnmpResponseException : Exception
    {
        public SnmpResponseException(uint errorNumber, string message) : base(message)
        {
            ErrorNumber = errorNumber;
        }

        public SnmpResponseException(uint errorNumber, string message, Exception inner) : base(message, inner)
        {
            ErrorNumber = errorNumber;
        }

        public uint ErrorNumber { get; private set; }
    }

    /// <summary>A walk that failed part way; PartialResult holds what came before the error.</summary>
    public class SnmpSubTreeResponseException : SnmpResponseException
    {
        public SnmpSubTreeResponseException(uint errorNumber, string message, List<COID> partialResult) : base(errorNumber, message)
        {
            PartialResult = partialResult;
        }

        public List<COID> PartialResult { get; private set; }
    }

    public class SnmpTableResponseException : SnmpResponseException
    {
        public SnmpTableResponseException(uint errorNumber, string message, COID[][] partialResult) : base(errorNumber, message)
        {
            PartialResult = partialResult;
        }

        public COID[][] PartialResult { get; private set; }
    }

    public static class SnmpHelper
    {
        /// <summary>The OID with a trailing dot, so that a prefix match does not take sibling columns (".1.1.8" vs ".1.1.80").</summary>
        public static string CorrectMissingDotInOID(string oid)
        {
            if (string.IsNullOrEmpty(oid))
                return oid;
            return oid.EndsWith(".") ? oid : oid + ".";
        }

        /// <summary>Last component of the OID.</summary>
        public static int GetIndexFromOid(COID oid)
        {
            var text = oid.OID.TrimEnd('.');
            return int.Parse(text.Substring(text.LastIndexOf('.') + 1));
        }

        /// <summary>A request to the node with the version, port, timeout and credential of the settings.</summary>
        public static SNMPRequest GetRequest(SnmpGlobalSettings globals, SnmpSettings settings, SnmpCredentials credentials)
        {
            var request = new SNMPRequest
            {
                TargetIP = settings.TargetIP.ToString(),
                TargetPort = settings.AgentPort,
                SNMPVersion = settings.ProtocolVersion,
                Timeout = TimeSpan.FromMilliseconds(globals.SnmpTimeout),
                Retries = globals.SnmpRetries,
                MaxReps = globals.MaxReplies
            };
            var v2 = credentials as SnmpCredentialsV2;
            var v3 = credentials as SnmpCredentialsV3;
            if (v2 != null)
                request.Community = v2.Community;
            if (v3 != null)
            {
                request.SNMPVersion = SNMPVersion.SNMP3;
                request.UserName = v3.UserName;
                request.Context = v3.Context;
                request.AuthType = v3.AuthenticationType;
                request.AuthPassword = v3.AuthenticationPassword;
                request.PrivacyType = v3.PrivacyType;
                request.PrivacyPassword = v3.PrivacyPassword;
            }
            else if (request.SNMPVersion == SNMPVersion.SNMP3)
                throw new ArgumentException("SNMPv3 needs SnmpCredentialsV3", "credentials");
            return request;
        }
    }

    /// <summary>The SNMP reads of a poller or inventory against its node.</summary>
    internal class SnmpSession
    {
        private readonly Func<SnmpGlobalSettings> globals;
        private readonly Func<SnmpSettings> settings;
        private readonly Func<SnmpCredentials> credentials;
        private readonly SNMPManager manager = new SNMPManager();

        public SnmpSession(Func<SnmpGlobalSettings> globals, Func<SnmpSettings> settings, Func<SnmpCredentials> credentials)
        {
            this.globals = globals;
            this.settings = settings;
            this.credentials = credentials;
        }

        private SNMPResponse Query(SNMPQueryType type, IEnumerable<string> oids)
        {
            var request = SnmpHelper.GetRequest(globals() ?? new SnmpGlobalSettings(), settings(), credentials());
            request.QueryType = type;
            request.OIDs.AddRange(oids.Select(o => o.Trim('.')));
            try
            {
                return manager.Query(request);
            }
            catch (SnmpException ex)
            {
                throw new SnmpResponseException(ex.ErrorNumber, ex.Message, ex);
            }
        }

        private static void ThrowOnError(SNMPResponse response)
        {
            if (response.ErrorNumber != 0)
                throw new SnmpResponseException(response.ErrorNumber, response.ErrorMessage);
        }

        private static void ThrowOnException(COID oid)
        {
            if (oid.ValueType == SNMPValueType.NoSuchObject)
                throw new SnmpResponseException(SnmpErrorCodes.NoSuchObject, "No such object: " + oid.OID);
            if (oid.ValueType == SNMPValueType.NoSuchInstance)
                throw new SnmpResponseException(SnmpErrorCodes.NoSuchInstance, "No such instance: " + oid.OID);
            if (oid.ValueType == SNMPValueType.EndOfMibView)
                throw new SnmpResponseException(SnmpErrorCodes.EndOfMibView, "End of MIB view after " + oid.OID);
        }

        public List<COID> GetOids(IEnumerable<string> oids, bool throwOnException)
        {
            var response = Query(SNMPQueryType.Get, oids);
            ThrowOnError(response);
            if (throwOnException)
                response.OIDs.ForEach(ThrowOnException);
            return response.OIDs;
        }

        public List<COID> GetNextOids(IEnumerable<string> oids)
        {
            var response = Query(SNMPQueryType.GetNext, oids);
            ThrowOnError(response);
            response.OIDs.ForEach(ThrowOnException);
            return response.OIDs;
        }

        /// <summary>Gets the OIDs one request each way: those the agent has, without failing for the others.</summary>
        public List<COID> TryGetOids(IEnumerable<string> oids)
        {
            var list = oids.ToList();
            var response = Query(SNMPQueryType.Get, list);
            if (response.ErrorNumber == 0)
                return response.OIDs.Where(o => o.ValueType != SNMPValueType.NoSuchObject && o.ValueType != SNMPValueType.NoSuchInstance && o.ValueType != SNMPValueType.EndOfMibView).ToList();
            if (response.ErrorNumber != SnmpErrorCodes.NoSuchName)
                throw new SnmpResponseException(response.ErrorNumber, response.ErrorMessage);
            var found = new List<COID>();
            foreach (var oid in list)
            {
                var single = Query(SNMPQueryType.Get, new[] { oid });
                if (single.ErrorNumber == 0)
                    found.AddRange(single.OIDs);
            }
            return found;
        }

        /// <summary>Walks everything under root (GETBULK from v2c on, GETNEXT on v1).</summary>
        public List<COID> GetSubTree(string root, Func<COID, bool> filter)
        {
            var prefix = SnmpHelper.CorrectMissingDotInOID(root.TrimStart('.'));
            var result = new List<COID>();
            var current = root.Trim('.');
            bool bulk = settings().ProtocolVersion != SNMPVersion.SNMP1;
            try
            {
                while (true)
                {
                    var response = Query(bulk ? SNMPQueryType.GetBulk : SNMPQueryType.GetNext, new[] { current });
                    if (response.ErrorNumber == SnmpErrorCodes.NoSuchName && !bulk)
                        return result;
                    ThrowOnError(response);
                    if (response.OIDs.Count == 0)
                        return result;
                    foreach (var oid in response.OIDs)
                    {
                        if (oid.ValueType == SNMPValueType.EndOfMibView || !(oid.OID + ".").StartsWith(prefix))
                            return result;
                        if (filter == null || filter(oid))
                            result.Add(oid);
                    }
                    var last = response.OIDs.Last().OID;
                    if (last == current)
                        return result;
                    current = last;
                }
            }
            catch (SnmpResponseException ex)
            {
                throw new SnmpSubTreeResponseException(ex.ErrorNumber, ex.Message, result);
            }
        }

        /// <summary>
        /// Walks each column; column 0 of the answer is the row index (OID and Value: the index part), columns 1..n the
        /// requested ones, null where a row lacks the column.
        /// </summary>
        public COID[][] GetTable(IList<string> columns)
        {
            var walked = new List<List<COID>>();
            foreach (var column in columns)
            {
                try
                {
                    walked.Add(GetSubTree(column, null));
                }
                catch (SnmpSubTreeResponseException ex)
                {
                    walked.Add(ex.PartialResult);
                    throw new SnmpTableResponseException(ex.ErrorNumber, ex.Message, BuildTable(columns, walked));
                }
            }
            return BuildTable(columns, walked);
        }

        private static COID[][] BuildTable(IList<string> columns, List<List<COID>> walked)
        {
            var rows = new List<string>();
            var cells = new List<Dictionary<string, COID>>();
            for (int c = 0; c < walked.Count; c++)
            {
                var prefix = SnmpHelper.CorrectMissingDotInOID(columns[c].Trim('.'));
                var map = new Dictionary<string, COID>();
                foreach (var oid in walked[c])
                {
                    var index = oid.OID.Substring(prefix.Length);
                    if (!map.ContainsKey(index))
                        map.Add(index, oid);
                    if (!rows.Contains(index))
                        rows.Add(index);
                }
                cells.Add(map);
            }
            var table = new COID[columns.Count + 1][];
            table[0] = rows.Select(r => new COID { OID = r, Value = r, ValueType = SNMPValueType.OctetString }).ToArray();
            for (int c = 0; c < columns.Count; c++)
            {
                table[c + 1] = rows.Select(r => c < cells.Count && cells[c].ContainsKey(r) ? cells[c][r] : null).ToArray();
            }
            return table;
        }
    }

    /// <summary>Base of the SNMP pollers: stores the node's SNMP settings and gives the reads.</summary>
    public abstract class SnmpPollerBase : PollerBase
    {
        public const uint V2_EXCEPTION_NOSUCHOBJECT = SnmpErrorCodes.NoSuchObject;
        public const uint V2_EXCEPTION_NOSUCHINSTANCE = SnmpErrorCodes.NoSuchInstance;

        private readonly SnmpSession session;

        protected SnmpPollerBase()
        {
            session = new SnmpSession(() => Globals, () => Settings, () => Credentials);
        }

        protected SnmpGlobalSettings Globals { get; set; }
        protected SnmpSettings Settings { get; set; }
        protected SnmpCredentials Credentials { get; set; }

        public override PollerResultBase DoPoll(GlobalSettingsBase globalSettings, SettingsBase nodeSettings, PollerSettingsBase pollerSettings, Credential credentials)
        {
            Globals = SettingsHelper.ValidateGlobalSettings<SnmpGlobalSettings>(globalSettings);
            Settings = SettingsHelper.ValidateSettings<SnmpSettings>(nodeSettings);
            Credentials = SettingsHelper.ValidateCredentials<SnmpCredentials>(credentials);
            return base.DoPoll(globalSettings, nodeSettings, pollerSettings, credentials);
        }

        protected override uint GetErrorNumber(Exception ex)
        {
            var snmp = ex as SnmpResponseException;
            if (snmp != null)
                PollerBasicPerfCounters.Instance.IncrementSnmpPollerErrorCount();
            return snmp != null ? snmp.ErrorNumber : base.GetErrorNumber(ex);
        }

        protected void LogPoll()
        {
            if (log.IsDebugEnabled)
                log.DebugFormat("Polling {0} on {1}", Description.PollerType, Settings);
        }

        protected void LogPoll(string oid)
        {
            if (log.IsDebugEnabled)
                log.DebugFormat("Polling {0} on {1}: {2}", Description.PollerType, Settings, oid);
        }

        /// <summary>Text from a device made safe to store and show: control characters (NUL padding, escapes) dropped, ends trimmed.</summary>
        protected static string SecureString(string text)
        {
            if (text == null)
                return null;
            return new string(text.Where(c => !char.IsControl(c) || c == '\t').ToArray()).Trim();
        }

        protected COID GetOid(string oid)
        {
            return session.GetOids(new[] { oid }, true)[0];
        }

        protected List<COID> GetOids(IEnumerable<string> oids)
        {
            return session.GetOids(oids, true);
        }

        protected List<COID> GetNextOid(string oid)
        {
            return session.GetNextOids(new[] { oid });
        }

        /// <summary>With throwOnException false, noSuchObject/noSuchInstance come back as values instead of an exception.</summary>
        protected List<COID> GetOids(IEnumerable<string> oids, bool throwOnException)
        {
            return session.GetOids(oids, throwOnException);
        }

        protected List<COID> GetNextOids(IEnumerable<string> oids)
        {
            return session.GetNextOids(oids);
        }

        protected List<COID> TryGetOids(IEnumerable<string> oids)
        {
            return session.TryGetOids(oids);
        }

        protected List<COID> GetSubTree(string oid)
        {
            return session.GetSubTree(oid, null);
        }

        /// <summary>The walk, keeping only the OIDs that the filter accepts.</summary>
        protected List<COID> GetSubTree(string oid, Func<COID, bool> filter)
        {
            return session.GetSubTree(oid, filter);
        }

        protected COID[][] GetTable(IList<string> columns)
        {
            return session.GetTable(columns);
        }

        /// <summary>Time of one GET of the OID.</summary>
        protected TimeSpan GetResponseTime(string oid, out COID response)
        {
            var watch = Stopwatch.StartNew();
            response = GetOid(oid);
            return watch.Elapsed;
        }
    }

    /// <summary>Base of the SNMP inventories: tries the candidate pollers on the node.</summary>
    public abstract class SnmpInventoryBase : IInventory
    {
        protected static readonly Log log = new Log(typeof(SnmpInventoryBase));
        private readonly SnmpSession session;

        protected SnmpInventoryBase()
        {
            session = new SnmpSession(() => Globals, () => Settings, () => Credentials);
        }

        protected SnmpGlobalSettings Globals { get; set; }
        protected SnmpSettings Settings { get; set; }
        protected SnmpCredentials Credentials { get; set; }

        public InventoryResultBase DoInventory(GlobalSettingsBase globalSettings, SettingsBase nodeSettings, InventorySettingsBase inventorySettings, Credential credentials)
        {
            Globals = SettingsHelper.ValidateGlobalSettings<SnmpGlobalSettings>(globalSettings);
            Settings = SettingsHelper.ValidateSettings<SnmpSettings>(nodeSettings);
            Credentials = SettingsHelper.ValidateCredentials<SnmpCredentials>(credentials);
            try
            {
                var result = DoInventory(inventorySettings);
                if (result.Outcome == ResultState.Unknown && result.Error == null)
                    result.Outcome = ResultState.Success;
                return result;
            }
            catch (SnmpResponseException ex)
            {
                var result = CreateResultInstance();
                result.Outcome = ResultState.Failed;
                result.Error = new ResultError(ex.ErrorNumber, ex.Message);
                return result;
            }
        }

        protected abstract InventoryResultBase DoInventory(InventorySettingsBase inventorySettings);

        protected abstract InventoryResultBase CreateResultInstance();

        /// <summary>Runs each poller's inventory in list order; with detectAll false it stops at the first supported one.</summary>
        protected InventoryPollersResult DetectSupportedPollers<T>(IEnumerable<T> pollers, InventorySettingsBase inventorySettings, bool detectAll = false) where T : IInventory
        {
            return PollerDetection.Detect(pollers, Globals, Settings, inventorySettings, Credentials, detectAll, log);
        }

        protected COID GetOid(string oid)
        {
            return session.GetOids(new[] { oid }, true)[0];
        }

        protected List<COID> GetOids(IEnumerable<string> oids)
        {
            return session.GetOids(oids, true);
        }

        protected List<COID> TryGetOids(IEnumerable<string> oids)
        {
            return session.TryGetOids(oids);
        }

        protected List<COID> GetSubTree(string oid)
        {
            return session.GetSubTree(oid, null);
        }
    }

    internal static class PollerDetection
    {
        public static InventoryPollersResult Detect<T>(IEnumerable<T> pollers, GlobalSettingsBase globals, SettingsBase settings,
            InventorySettingsBase inventorySettings, Credential credentials, bool detectAll, Log log) where T : IInventory
        {
            var result = new InventoryPollersResult { Outcome = ResultState.Success };
            foreach (var poller in pollers)
            {
                var pollerType = poller is IPoller ? ((IPoller)poller).Description.PollerType : poller.GetType().Name;
                var answer = poller.DoInventory(globals, settings, inventorySettings, credentials);
                var single = answer as InventoryPollerResult;
                log.DebugFormat("Inventory of {0}: {1} {2}", pollerType, answer.Outcome, single != null ? single.IsSupported.ToString() : string.Empty);
                if (single != null && single.IsSupported)
                {
                    result.PollerTypes.Add(pollerType);
                    if (!detectAll)
                        break;
                }
            }
            return result;
        }
    }
}
