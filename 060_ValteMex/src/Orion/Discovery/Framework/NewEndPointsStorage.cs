using System.Collections.Generic;
using ValteMex.Orion.Discovery.Contract;
using ValteMex.Orion.Discovery.Contract.Interfaces;
using ValteMex.Orion.Discovery.Contract.Enums;

namespace ValteMex.Orion.Discovery.Framework
{
	internal class NewEndPointsStorage : INewEndPointsStorage
	{
		/// <summary>
		/// List of enumerators, which yield end points shortly. Generally storers place
		/// end point directly to list of discovered endpoints. However there are some
		/// situation, when storing per endpoints is a problem (IP Sweep endpoints in in-line
		/// activities). In this case enumerators are stored and enumerates whenever there are
		/// some newly stored end points.
		/// </summary>
		private readonly List<IEnumerable<DiscoveredEndpoint>> NewEnumerators;

		private List<DiscoveredEndpoint> NewEndpoints { get; set; }

		/// <summary>
		/// Endpoints and enumerators have separate locks, so adding one kind never waits for the
		/// other.
		/// </summary>
		private readonly object NewEndpointsLock = new object();
		private readonly object NewEnumeratorsLock = new object();

		public NewEndPointsStorage()
		{
			this.NewEndpoints = new List<DiscoveredEndpoint>();
			this.NewEnumerators = new List<IEnumerable<DiscoveredEndpoint>>();
		}

		public IList<DiscoveredEndpoint> StoredEndPoints()
		{
			lock (this.NewEndpointsLock)
			{
				// Returns a snapshot copy. Endpoints added later do not appear in it, and nothing
				// is ever removed from the internal list.
				return new List<DiscoveredEndpoint>(this.NewEndpoints);
			}
		}

		public IList<IEnumerable<DiscoveredEndpoint>> StoredEnumerators()
		{
			lock (this.NewEnumeratorsLock)
			{
				return new List<IEnumerable<DiscoveredEndpoint>>(this.NewEnumerators);
			}
		}

		public void AddNewEndpoint(DiscoveredEndpoint newEndpoint)
		{
			lock (this.NewEndpointsLock)
			{
				// The status is set under the lock before the endpoint is added, so a snapshot
				// never holds an endpoint that is not yet marked InProgress.
				newEndpoint.DiscoveryStatus = DiscoveryOutcome.InProgress;
				this.NewEndpoints.Add(newEndpoint);
			}
		}

		public void AddEndPointEnumerator(IEnumerable<DiscoveredEndpoint> endpointSource)
		{
			lock (this.NewEnumeratorsLock)
			{
				// The enumerator is stored without being evaluated. Its endpoints are produced
				// only when whoever reads StoredEnumerators enumerates it.
				this.NewEnumerators.Add(endpointSource);
			}
		}
	}
}
