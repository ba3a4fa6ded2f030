using System.Linq;
using ValteMex.Orion.Discovery.Contract.Deduplication;
using ValteMex.Orion.Discovery.Contract.Interfaces;
using ValteMex.Orion.Discovery.Framework.Deduplication;

namespace ValteMex.Discovery
{
    public sealed partial class DiscoveryProcess
    {
        /// <summary>The result manager set as ResultManagerFallback, else one without duplicate detectors or merges.</summary>
        public IDiscoveryProcessResultManager CreateResultManager()
        {
            return ResultManagerFallback ?? new DiscoveryProcessResultManager(Enumerable.Empty<IDuplicateDetector>(), Enumerable.Empty<IDuplicateMerge>());
        }
    }
}
