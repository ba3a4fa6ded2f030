using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using ValteMex.Discovery.Detection;
using ValteMex.Orion.Discovery.Contract;
using ValteMex.Orion.Discovery.Contract.Enums;
using ValteMex.Orion.Discovery.Contract.Interfaces;
using ValteMex.Orion.Discovery.Contract.Models;

namespace ValteMex.Orion.Discovery.Framework.Detection
{
    /// <summary>Hands the endpoints of a list to the next detection, marked InProgress.</summary>
    public class SimpleListEndPointEnumerator : EndpointDatasource
    {
        private readonly List<DiscoveredEndpoint> endpoints;

        public SimpleListEndPointEnumerator(IEnumerable<DiscoveredEndpoint> endpoints)
        {
            this.endpoints = endpoints.ToList();
        }

        public override IEnumerable<DiscoveredEndpoint> EnumerateEndpoints(DetectionContext context)
        {
            foreach (var endpoint in endpoints)
            {
                endpoint.DiscoveryStatus = DiscoveryOutcome.InProgress;
                yield return endpoint;
            }
        }
    }

    /// <summary>The endpoints of an address range, each with the range's hop count left.</summary>
    public class DiscoveredEndpointRange : IEnumerable<DiscoveredEndpoint>, IAddressRangeProvider
    {
        private readonly IPAddressRange range;

        public DiscoveredEndpointRange(IPAddressRange range, int hopLeftCount)
        {
            this.range = range;
            HopLeftCount = hopLeftCount;
        }

        public IPAddress StartAddress { get { return range.RangeBegin; } }
        public IPAddress EndAddress { get { return range.RangeEnd; } }
        public int HopLeftCount { get; private set; }

        public IEnumerator<DiscoveredEndpoint> GetEnumerator()
        {
            var method = new DiscoveryMethod("DiscoveredEndpointRange") { Outcome = DiscoveryOutcome.Success };
            foreach (var address in range)
            {
                var endpoint = new DiscoveredEndpoint(address.ToString()) { IPAddress = address, HopLeftCount = HopLeftCount };
                endpoint.AddDiscoveryMethod(method);
                yield return endpoint;
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
