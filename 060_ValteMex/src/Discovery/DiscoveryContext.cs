using System;
using ValteMex.Common.Security;
using ValteMex.Orion.Core.Models.Discovery;
using ValteMex.Orion.Discovery.Contract;
using ValteMex.Orion.Discovery.Contract.Interfaces;
using ValteMex.Orion.Discovery.Framework;

namespace ValteMex.Discovery
{
    /// <summary>What the phases of one discovery run share: the run, its flags and settings, configuration and credentials.</summary>
    public class DiscoveryContext
    {
        public DiscoveryContext(DiscoveryRun discoveryRun, DiscoveryProcessFlags discoveryFlags, DiscoveryProcessSettings discoveryProcessSettings, IActivityWatcher activityWatcher)
        {
            DiscoveryRun = discoveryRun;
            DiscoveryFlags = discoveryFlags;
            DiscoveryProcessSettings = discoveryProcessSettings;
            ActivityWatcher = activityWatcher;
        }

        public DiscoveryRun DiscoveryRun { get; private set; }
        public DiscoveryProcessFlags DiscoveryFlags { get; private set; }
        public DiscoveryProcessSettings DiscoveryProcessSettings { get; private set; }
        public IActivityWatcher ActivityWatcher { get; private set; }
        public IConfigurationManager ConfigurationManager { get; set; }
        public ICredentialManager CredentialManager { get; set; }
        public INewEndPointsStorage NewEndPointsStorage { get; set; }
        /// <summary>Watcher of the current phase's work items.</summary>
        public ThreadWatcher Watcher { get; set; }
    }

    /// <summary>A change of the job's progress, applied to the progress information by whoever keeps it.</summary>
    public class PhaseProgressEventArgs : EventArgs
    {
        public PhaseProgressEventArgs(Action<OrionDiscoveryJobProgressInfo> updateProgress)
        {
            UpdateProgress = updateProgress;
        }

        public Action<OrionDiscoveryJobProgressInfo> UpdateProgress { get; private set; }
    }
}

namespace ValteMex.Discovery.Detection
{
    using System.Collections.Generic;

    /// <summary>What a source of endpoints works with during detection.</summary>
    public class DetectionContext
    {
        public DetectionContext(IConfigurationManager configurationManager, ICredentialManager credentialManager)
        {
            ConfigurationManager = configurationManager;
            CredentialManager = credentialManager;
        }

        public IConfigurationManager ConfigurationManager { get; private set; }
        public ICredentialManager CredentialManager { get; private set; }
    }

    /// <summary>A source of endpoints for the detection phase.</summary>
    public abstract class EndpointDatasource
    {
        public abstract IEnumerable<DiscoveredEndpoint> EnumerateEndpoints(DetectionContext context);
    }
}
