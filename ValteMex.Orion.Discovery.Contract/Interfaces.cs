using System.Collections.Generic;
using System.Net;
using ValteMex.Orion.Discovery.Contract.Configuration;
using ValteMex.Orion.Discovery.Contract.Deduplication;

namespace ValteMex.Orion.Discovery.Contract.Interfaces
{
    /// <summary>A range of addresses still to be scanned, with the hops that discovery may extend from it.</summary>
    public interface IAddressRangeProvider
    {
        IPAddress StartAddress { get; }
        IPAddress EndAddress { get; }
        int HopLeftCount { get; }
    }

    /// <summary>Keeps track of the activities running on each endpoint.</summary>
    public interface IActivityWatcher
    {
        void AddActivity(string ip, string activityType);
        void RemoveActivity(string ip, string activityType);
    }

    /// <summary>Tells before detection whether an endpoint was already scanned.</summary>
    public interface IEarlyDuplicateDetector
    {
        bool IsDuplicate(DiscoveredEndpoint endpoint);
    }

    /// <summary>Where activities put endpoints and endpoint sources that they find for the next iteration.</summary>
    public interface INewEndPointsStorage
    {
        IList<DiscoveredEndpoint> StoredEndPoints();
        IList<IEnumerable<DiscoveredEndpoint>> StoredEnumerators();
        void AddNewEndpoint(DiscoveredEndpoint newEndpoint);
        void AddEndPointEnumerator(IEnumerable<DiscoveredEndpoint> endpointSource);
    }

    /// <summary>The configuration sections of a discovery, by name.</summary>
    public interface IConfigurationManager
    {
        DiscoveryConfigurationSection GetSection(string name);
    }

    /// <summary>De-duplicates the endpoints of a discovery and keeps the ones that stay.</summary>
    public interface IDiscoveryProcessResultManager
    {
        IEnumerable<DiscoveredEndpoint> Endpoints { get; }
        IDictionary<DiscoveredEndpoint, IList<ValteMex.Common.Collections.SWTuple<DiscoveredEndpoint, DuplicateTestResult>>> Duplicates { get; }
        IEnumerable<DiscoveredEndpoint> ProcessResults(IEnumerable<DiscoveredEndpoint> processedEndpoints, IEnumerable<DiscoveredEndpoint> newEndpoints);
    }

    public interface IDiscoveryProcess
    {
        IDiscoveryProcessResultManager CreateResultManager();
        void Cancel();
    }

    public interface IDiscoveryProgressReporter
    {
        event System.EventHandler ActivityFinished;
    }
}

namespace ValteMex.Orion.Discovery.Contract.Deduplication
{
    /// <summary>Result of a duplicate test: true, false or null when the test could not tell.</summary>
    public class DuplicateTestResult
    {
        public static readonly DuplicateTestResult Unknown = new DuplicateTestResult(null, null);

        public DuplicateTestResult(bool? result, string reason)
        {
            Result = result;
            Reason = reason;
        }

        public bool? Result { get; private set; }
        public string Reason { get; private set; }
    }

    /// <summary>Tells whether a new endpoint is the same device as a kept one; lower Priority runs first.</summary>
    public interface IDuplicateDetector
    {
        int Priority { get; }
        DuplicateTestResult IsDuplicate(DiscoveredEndpoint existing, DiscoveredEndpoint tested);
    }

    /// <summary>Moves what a duplicate found onto the endpoint that is kept.</summary>
    public interface IDuplicateMerge
    {
        int Priority { get; }
        void Migrate(DiscoveredEndpoint stored, DiscoveredEndpoint duplicate);
    }
}
