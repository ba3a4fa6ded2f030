using System;
using System.Diagnostics;
using System.Threading;
using ValteMex.Common.Security;
using ValteMex.Orion.Discovery.Contract.Enums;
using ValteMex.Orion.Discovery.Contract.Interfaces;

namespace ValteMex.Orion.Discovery.Contract
{
    /// <summary>What an activity works with: configuration, credentials, process flags, the store of new endpoints.</summary>
    public class ActivityContext
    {
        public ActivityContext(IConfigurationManager configurationManager, ICredentialManager credentialManager, DiscoveryProcessFlags discoveryFlags,
            INewEndPointsStorage newEndPointsStorage, IActivityWatcher activityWatcher)
        {
            ConfigurationManager = configurationManager;
            CredentialManager = credentialManager;
            DiscoveryFlags = discoveryFlags;
            NewEndPointsStorage = newEndPointsStorage;
            ActivityWatcher = activityWatcher;
        }

        public IConfigurationManager ConfigurationManager { get; private set; }
        public ICredentialManager CredentialManager { get; private set; }
        public DiscoveryProcessFlags DiscoveryFlags { get; private set; }
        public INewEndPointsStorage NewEndPointsStorage { get; private set; }
        public IActivityWatcher ActivityWatcher { get; private set; }
    }

    /// <summary>
    /// A step of discovery run on one endpoint. Invoke registers the run with the context's watcher and times it;
    /// the work is the derived class's Execute. One instance serves many endpoints on several threads.
    /// </summary>
    public abstract class Activity
    {
        public static readonly Activity NoOp = new NoOpActivity();

        private readonly ThreadLocal<Stopwatch> watch = new ThreadLocal<Stopwatch>(() => new Stopwatch());

        public event EventHandler OnActivityProgress;

        /// <summary>Time spent so far in the run of this activity on the calling thread.</summary>
        public TimeSpan ExecutionTime
        {
            get { return watch.Value.Elapsed; }
        }

        public void Invoke(ActivityContext context, DiscoveredEndpoint endpoint)
        {
            var address = endpoint != null && endpoint.IPAddress != null ? endpoint.IPAddress.ToString() : string.Empty;
            var name = GetType().Name;
            var watcher = context != null ? context.ActivityWatcher : null;
            if (watcher != null)
                watcher.AddActivity(address, name);
            var outer = watch.Value.IsRunning ? watch.Value.Elapsed : (TimeSpan?)null;
            watch.Value.Restart();
            try
            {
                Execute(context, endpoint);
            }
            finally
            {
                watch.Value.Stop();
                if (watcher != null)
                    watcher.RemoveActivity(address, name);
                if (outer.HasValue)
                    watch.Value.Start();
            }
        }

        protected abstract void Execute(ActivityContext activityContext, DiscoveredEndpoint endpoint);

        protected ActivityResultBase GetBasicResult(DiscoveryOutcome outcome)
        {
            return GetBasicResult(outcome, null);
        }

        protected ActivityResultBase GetBasicResult(DiscoveryOutcome outcome, string message)
        {
            return new ActivityResultBase { ActivityType = GetType(), Outcome = outcome, Message = message, ExecutionTime = ExecutionTime };
        }

        /// <summary>Marks the endpoint as one that answered.</summary>
        protected void RecognizeLiveEndpoint(DiscoveredEndpoint endpoint)
        {
            endpoint.IsAlive = true;
        }

        private sealed class NoOpActivity : Activity
        {
            protected override void Execute(ActivityContext activityContext, DiscoveredEndpoint endpoint)
            {
            }
        }
    }
}

namespace ValteMex.Orion.Discovery.Contract.Inventory
{
    /// <summary>An inventory activity that runs on an endpoint only when ShouldExecute says it applies.</summary>
    public abstract class InventoryStep : Activity
    {
        public abstract bool ShouldExecute(DiscoveredEndpoint endpoint);
    }
}

namespace ValteMex.Orion.Discovery.Contract.PostProcessing
{
    /// <summary>Work run on the whole discovery result after the inventory phase.</summary>
    public abstract class PostProcessingTask
    {
        public abstract void Invoke(DiscoveryRun discoveryRun);
    }
}

namespace ValteMex.Orion.Discovery.Contract.Enums
{
    /// <summary>Outcome of a discovery, an activity or an endpoint; the lower-case names are spellings of older callers.</summary>
    public enum DiscoveryOutcome
    {
        Unknown = 0,
        InProgress = 1,
        executing = 1,
        Success = 2,
        success = 2,
        Discovered = 3,
        Responded = 4,
        Valid = 5,
        NotValid = 6,
        NoMatch = 7,
        NotCompleted = 8,
        NotImplemented = 9,
        InvalidIp = 10,
        Error = 11,
        Failure = 12,
        Fail = 12,
        InternalError = 13,
        Cancel = 14,
        Canceled = 14,
        Cancelled = 14
    }
}
