/*
 * Configuration element holding one IP range as two strings, a start and an end address. Both
 * values are kept in the base element's indexer under "startIPAddress" and "endIPAddress", and
 * both names are declared through Properties.
 */
using ValteMex.Orion.Discovery.Contract.Configuration;
using System.Collections.Generic;
using System.Linq;

namespace ValteMex.Discovery.Detection
{
    public class IPAddressRangeElement : DiscoveryConfigurationElement
    {

        public string StartIPAddress
        {
            get { return (string)this["startIPAddress"]; }
            set { this["startIPAddress"] = value; }
        }

        public string EndIPAddress
        {
            get { return (string)this["endIPAddress"]; }
            set { this["endIPAddress"] = value; }
        }

        protected override Dictionary<string, DiscoveryConfigurationProperty> Properties
        {
            // Builds a new dictionary keyed by property name on every read. ToDictionary throws if
            // two entries in the list share a name.
            get { return this.properties.ToDictionary(p => p.Name); }
        }

        private List<DiscoveryConfigurationProperty> properties = new List<DiscoveryConfigurationProperty>
        {
            new DiscoveryConfigurationPropertyOfT<string>("startIPAddress"),
            new DiscoveryConfigurationPropertyOfT<string>("endIPAddress")
        };
    }
}
