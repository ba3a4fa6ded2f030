/*
 * Describes a configuration element with one string setting, ipAddress, which is read and written
 * through the base class indexer. Properties rebuilds a dictionary keyed by name from the private
 * list on each access, so that list is the one place the element's keys are declared.
 */
using System.Collections.Generic;

using ValteMex.Orion.Discovery.Contract.Configuration;
using System.Linq;

namespace ValteMex.Discovery.Detection
{
    public class StaticEndpointElement : DiscoveryConfigurationElement
    {
        public string IPAddress
        {
            get { return (string)this["ipAddress"]; }
            set { this["ipAddress"] = value; }
        }

        private List<DiscoveryConfigurationProperty> properties = new List<DiscoveryConfigurationProperty>
        {
            new DiscoveryConfigurationPropertyOfT<string>("ipAddress")
        };

        protected override Dictionary<string, DiscoveryConfigurationProperty> Properties
        {
            get
            {
                return properties.ToDictionary(p => p.Name);
            }
        }
    }//class
}
