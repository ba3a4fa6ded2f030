/*
 * Endpoint data source that chains several endpoint sequences into one and pulls from each source
 * only as the caller enumerates. Each endpoint is marked InProgress just before it is yielded,
 * which is the status Sequence requires before it runs any child activity.
 */
using System.Collections.Generic;
using ValteMex.Discovery.Detection;
using ValteMex.Orion.Discovery.Contract;
using ValteMex.Orion.Discovery.Contract.Enums;

namespace ValteMex.Orion.Discovery.Framework.Detection
{
	/// <summary>
	/// Class is returning endpoints added by lazy enumerators. This class is single use only.
	/// </summary>
	public class LazyEndPointEnumerator : EndpointDatasource
	{
		private readonly List<IEnumerable<DiscoveredEndpoint>> sources;

		public LazyEndPointEnumerator(IEnumerable<IEnumerable<DiscoveredEndpoint>> sources)
		{
			// Only the list of sources is copied here; each source is enumerated later, inside
			// EnumerateEndpoints.
			this.sources = new List<IEnumerable<DiscoveredEndpoint>>(sources);
		}

		public override IEnumerable<DiscoveredEndpoint> EnumerateEndpoints(DetectionContext context)
		{
			foreach (var source in this.sources)
			{
				foreach (var endpoint in source)
				{
					endpoint.DiscoveryStatus = DiscoveryOutcome.InProgress;
					yield return endpoint;
				}
			}
		}
	}
}
