/*
 * Configuration section under the key "StaticEndpoints" with a single collection property,
 * "staticEndpoints", made of StaticEndpointElement items, plus a separately held list of address
 * range providers. Endpoints reads that collection through the base indexer, and Properties gives
 * the base class a name-keyed view of the property list.
 */
using System.Collections.Generic;
using System.Linq;
using ValteMex.Orion.Discovery.Contract.Configuration;
using ValteMex.Orion.Discovery.Contract.Interfaces;

namespace ValteMex.Discovery.Detection
{
	public class StaticEndpointConfigurationSection : DiscoveryConfigurationSection
	{
		private List<DiscoveryConfigurationProperty> properties = new List<DiscoveryConfigurationProperty> {new DiscoveryConfigurationPropertyCollectionOfT<StaticEndpointElement>("staticEndpoints", "staticEndpoint")};

		public StaticEndpointConfigurationSection()
		{
			AddressEnumerators = new List<IAddressRangeProvider>();
		}

		public override string Key
		{
			get { return "StaticEndpoints"; }
		}

		public IList<StaticEndpointElement> Endpoints
		{
			get { return (IList<StaticEndpointElement>)this["staticEndpoints"]; }
		}

		public IList<IAddressRangeProvider> AddressEnumerators
		{
			get; private set;
		}


		protected override Dictionary<string, DiscoveryConfigurationProperty> Properties
		{
			// A new dictionary is built on every read, and ToDictionary would throw if two
			// properties shared a name.
			get { return this.properties.ToDictionary(p => p.Name); }
		}
	}
}
