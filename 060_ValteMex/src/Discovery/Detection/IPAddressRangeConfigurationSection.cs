/*
 * Defines a discovery configuration section keyed "IPAddressRanges" whose single declared
 * property, "ipAddressRanges", holds a collection of IPAddressRangeElement items that are read
 * back through the base class indexer.
 */
using System.Collections.Generic;
using System.Linq;

namespace ValteMex.Discovery.Detection
{
    using ValteMex.Orion.Discovery.Contract.Configuration;

    /// <summary>
    /// Represents configuration section containing data related to address ranges.
    /// </summary>
    public class IPAddressRangeConfigurationSection : DiscoveryConfigurationSection
    {
        private List<DiscoveryConfigurationProperty> properties = new List<DiscoveryConfigurationProperty>()
        {
            new DiscoveryConfigurationPropertyCollectionOfT<IPAddressRangeElement>("ipAddressRanges", "ipAddressRange")
        };

        public override string Key { get { return "IPAddressRanges"; } }

        public IList<IPAddressRangeElement> IPAddressRanges
        {
            // The explicit cast throws InvalidCastException if the indexer returns a different
            // type, and a null value passes through as null.
            get { return (IList<IPAddressRangeElement>) this["ipAddressRanges"]; }
        }

        /// <summary>
        /// A new dictionary keyed by property name is built on every access, and two properties
        /// with the same name would make ToDictionary throw.
        /// </summary>
        protected override Dictionary<string, DiscoveryConfigurationProperty> Properties { get { return properties.ToDictionary(p => p.Name); } }
    }
}
