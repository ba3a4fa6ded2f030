/*
 * Configuration section under the key "IcmpConfiguration" with one integer setting,
 * RequestTimeout. The setting starts at 5000 and is exposed to the base class through Properties.
 */
using ValteMex.Orion.Discovery.Contract.Configuration;
using System.Collections.Generic;

namespace ValteMex.Orion.Discovery.Framework.Icmp
{
    public class IcmpConfigurationSection : DiscoveryConfigurationSection
    {
        public const int DEFAULT_ICMP_REQUEST_TIMEOUT = 5000;

        public override string Key { get { return "IcmpConfiguration"; } }

        private DiscoveryConfigurationPropertyOfT<int> requestTimeout;
        protected override Dictionary<string, DiscoveryConfigurationProperty> Properties
        {
            // A new dictionary is built on each read, but it wraps the same property object that
            // RequestTimeout reads and writes.
            get { return new Dictionary<string, DiscoveryConfigurationProperty> { { "RequestTimeout", requestTimeout } }; }
        }

        public int RequestTimeout
        {
            get { return requestTimeout.Value; }
            set { requestTimeout.Value = value; }
        }

        public IcmpConfigurationSection()
        {
            requestTimeout = new DiscoveryConfigurationPropertyOfT<int>("RequestTimeout") { Value = DEFAULT_ICMP_REQUEST_TIMEOUT };
        }
    }
}
