using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.Serialization;
using ValteMex.Logging;
using ValteMex.Orion.Core.SharedCredentials;

namespace ValteMex.Orion
{
    public enum ErrorCodes : uint
    {
        SnmpErrorNoSuchName = 31002,
        NoL2EntriesCollected = 4000
    }
}

namespace ValteMex.Orion.Pollers.Framework
{
    /// <summary>Outcome of a poll. The second names of a value are spellings used by callers of other versions.</summary>
    public enum ResultState
    {
        Unknown = 0,
        Success = 1,
        Successful = 1,
        Done = 1,
        Finished = 1,
        GoodResult = 1,
        Failed = 2,
        Failure = 2,
        Fail = 2,
        BadResult = 2,
        Error = 3,
        Errored = 3,
        FailedWithRetry = 4,
        Unreachable = 5,
        Down = 6,
        Timeout = 7,
        NotSupported = 8,
        InconclusiveFailure = 9,
        WaitingForCheck = 10,
        NoData = 11,
        NoResult = 12
    }

    public enum ResultErrorType : uint
    {
        None = 0,
        DataProcessingFailure = 4000
    }

    [DataContract(Namespace = SettingsHelper.SettingsNamespace)]
    [Serializable]
    public class ResultError
    {
        public ResultError()
        {
        }

        public ResultError(uint errorNumber)
        {
            ErrorNumber = errorNumber;
        }

        public ResultError(uint errorNumber, string errorMessage)
        {
            ErrorNumber = errorNumber;
            ErrorMessage = errorMessage;
        }

        public ResultError(ResultErrorType errorType, string errorMessage) : this((uint)errorType, errorMessage)
        {
        }

        [DataMember] public uint ErrorNumber { get; set; }
        [DataMember] public string ErrorMessage { get; set; }

        /// <summary>ErrorNumber under the name that callers of another version use.</summary>
        public uint ErrorCode
        {
            get { return ErrorNumber; }
        }

        public override string ToString()
        {
            return string.Format("{0}: {1}", ErrorNumber, ErrorMessage);
        }
    }

    [DataContract(Namespace = SettingsHelper.SettingsNamespace)]
    [Serializable]
    public abstract class PollerResultBase
    {
        [DataMember] public ResultState Outcome { get; set; }
        [DataMember] public ResultError Error { get; set; }
    }

    [DataContract(Namespace = SettingsHelper.SettingsNamespace)]
    [Serializable]
    public abstract class InventoryResultBase : PollerResultBase
    {
    }

    /// <summary>Answer of one poller's own inventory: is the poller supported on the node.</summary>
    [DataContract(Namespace = SettingsHelper.SettingsNamespace)]
    [Serializable]
    public class InventoryPollerResult : InventoryResultBase
    {
        public static InventoryPollerResult SupportedResult
        {
            get { return new InventoryPollerResult { IsSupported = true, Outcome = ResultState.Success }; }
        }

        public static InventoryPollerResult NotSupportedResult
        {
            get { return new InventoryPollerResult { IsSupported = false, Outcome = ResultState.Success }; }
        }

        [DataMember] public bool IsSupported { get; set; }
    }

    /// <summary>Answer of an inventory: the poller types that the node supports.</summary>
    [DataContract(Namespace = SettingsHelper.SettingsNamespace)]
    [Serializable]
    public class InventoryPollersResult : InventoryResultBase
    {
        public InventoryPollersResult()
        {
            PollerTypes = new List<string>();
        }

        [DataMember] public List<string> PollerTypes { get; set; }
    }

    public class PollerDescription
    {
        public string PollerType { get; set; }
        public string ResultType { get; set; }
        public string ProgressType { get; set; }
    }

    [DataContract(Namespace = SettingsHelper.SettingsNamespace)]
    [Serializable]
    public abstract class GlobalSettingsBase
    {
        public T ValidateGlobalSettings<T>() where T : GlobalSettingsBase
        {
            return SettingsHelper.ValidateGlobalSettings<T>(this);
        }
    }

    [DataContract(Namespace = SettingsHelper.SettingsNamespace)]
    [Serializable]
    public abstract class SettingsBase
    {
        public T ValidateSettings<T>() where T : SettingsBase
        {
            return SettingsHelper.ValidateSettings<T>(this);
        }
    }

    [DataContract(Namespace = SettingsHelper.SettingsNamespace)]
    [Serializable]
    public class PollerSettingsBase
    {
        public T ValidatePollerSettings<T>() where T : PollerSettingsBase
        {
            return SettingsHelper.ValidatePollerSettings<T>(this);
        }
    }

    [DataContract(Namespace = SettingsHelper.SettingsNamespace)]
    [Serializable]
    public class InventorySettingsBase
    {
        public T ValidateInventorySettings<T>() where T : InventorySettingsBase
        {
            return SettingsHelper.ValidateInventorySettings<T>(this);
        }
    }

    /// <summary>Casts the settings handed to a poller to the type it needs; ArgumentException when they are missing or of another type.</summary>
    public static class SettingsHelper
    {
        public const string SettingsNamespace = "http://schemas.valtemex.com/Orion/Pollers/Framework";

        private static T Validate<T>(object settings, string name) where T : class
        {
            if (settings == null)
                throw new ArgumentNullException(name, string.Format("{0} of type {1} expected", name, typeof(T).Name));
            var typed = settings as T;
            if (typed == null)
                throw new ArgumentException(string.Format("{0} of type {1} expected, {2} given", name, typeof(T).Name, settings.GetType().Name), name);
            return typed;
        }

        public static T ValidateGlobalSettings<T>(GlobalSettingsBase settings) where T : GlobalSettingsBase
        {
            return Validate<T>(settings, "globalSettings");
        }

        public static T ValidateSettings<T>(SettingsBase settings) where T : SettingsBase
        {
            return Validate<T>(settings, "nodeSettings");
        }

        public static T ValidatePollerSettings<T>(PollerSettingsBase settings) where T : PollerSettingsBase
        {
            return Validate<T>(settings, "pollerSettings");
        }

        public static T ValidateInventorySettings<T>(InventorySettingsBase settings) where T : InventorySettingsBase
        {
            return Validate<T>(settings, "inventorySettings");
        }

        public static T ValidateCredentials<T>(Credential credentials) where T : Credential
        {
            return Validate<T>(credentials, "credentials");
        }
    }

    public interface IPoller
    {
        PollerDescription Description { get; }

        PollerResultBase DoPoll(GlobalSettingsBase globalSettings, SettingsBase nodeSettings, PollerSettingsBase pollerSettings, Credential credentials);
    }

    public interface IInventory
    {
        InventoryResultBase DoInventory(GlobalSettingsBase globalSettings, SettingsBase nodeSettings, InventorySettingsBase inventorySettings, Credential credentials);
    }

    /// <summary>Marks an inventory that reports progress while it runs.</summary>
    public interface IInventoryProgress
    {
    }

    /// <summary>A poller that takes services from its host before it polls.</summary>
    public interface IPollerInit
    {
        void Initialize(IServiceProvider provider);
    }

    /// <summary>Progress of a long poll, handed to a poller by its host.</summary>
    public interface IPollerProgressService
    {
        void UpdateProgress(PollerResultBase progress);
    }

    /// <summary>A poller that polls several items of one node in one call.</summary>
    public interface IPollerGrouped
    {
        IList<PollerResultBase> DoPoll(GlobalSettingsBase globalSettings, SettingsBase nodeSettings, IEnumerable<PollerSettingsBase> pollerSettings, Credential credentials);
    }

    /// <summary>A plug-in assembly of pollers: the host finds the pollers in the assembly of each PollersPluginInfo class.</summary>
    public abstract class PollersPluginInfo
    {
        public abstract string PluginName { get; }
    }

    /// <summary>
    /// Base of every poller: the public DoPoll validates nothing itself; derived bases store their typed settings,
    /// then the protected DoPoll runs. An exception becomes a Failed result with the error; the duration is recorded.
    /// </summary>
    public abstract class PollerBase : IPoller
    {
        protected internal static readonly Log log = new Log(typeof(PollerBase));

        public abstract PollerDescription Description { get; }

        /// <summary>True when the host asked the running poll to stop.</summary>
        public bool CancelPending { get; set; }

        public virtual PollerResultBase DoPoll(GlobalSettingsBase globalSettings, SettingsBase nodeSettings, PollerSettingsBase pollerSettings, Credential credentials)
        {
            var watch = Stopwatch.StartNew();
            PollerResultBase result;
            try
            {
                result = DoPoll(pollerSettings);
            }
            catch (Exception ex)
            {
                log.Debug(string.Format("Poller {0} failed", Description.PollerType), ex);
                result = CreateResultInstance();
                result.Outcome = ResultState.Failed;
                result.Error = new ResultError(GetErrorNumber(ex), ex.Message);
            }
            RecordDuration(watch.ElapsedTicks);
            return result;
        }

        /// <summary>The poll itself; a poller that overrides the public DoPoll need not override this.</summary>
        protected virtual PollerResultBase DoPoll(PollerSettingsBase pollerSettings)
        {
            throw new NotSupportedException(string.Format("Poller {0} polls through its public DoPoll", GetType().Name));
        }

        protected abstract PollerResultBase CreateResultInstance();

        /// <summary>Error number of a failed poll's exception; 0 for exceptions without one.</summary>
        protected virtual uint GetErrorNumber(Exception ex)
        {
            return 0;
        }

        protected virtual void RecordDuration(long elapsedTicks)
        {
            PollerBasicPerfCounters.Instance.RecordPollerDuration(elapsedTicks);
        }
    }

    /// <summary>Poll counts and durations of all pollers of this process.</summary>
    public sealed class PollerBasicPerfCounters
    {
        private static readonly PollerBasicPerfCounters instance = new PollerBasicPerfCounters();
        private long polls, ticks, wmiErrors, snmpErrors;

        public static PollerBasicPerfCounters Instance
        {
            get { return instance; }
        }

        public long PollCount { get { return polls; } }
        public long TotalTicks { get { return ticks; } }
        public long WmiPollerErrorCount { get { return wmiErrors; } }
        public long SnmpPollerErrorCount { get { return snmpErrors; } }

        public void RecordPollerDuration(long elapsedTicks)
        {
            System.Threading.Interlocked.Increment(ref polls);
            System.Threading.Interlocked.Add(ref ticks, elapsedTicks);
        }

        public void IncrementWmiPollerErrorCount()
        {
            System.Threading.Interlocked.Increment(ref wmiErrors);
        }

        public void IncrementSnmpPollerErrorCount()
        {
            System.Threading.Interlocked.Increment(ref snmpErrors);
        }
    }
}
