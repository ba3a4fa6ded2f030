/*
 * Wraps one address string as a discovered item whose value lives in the base class's
 * InternalProperties under the key "Address", so the typed property and the property bag read the
 * same value.
 */
using System;
using ValteMex.Orion.Discovery.Contract;

namespace ValteMex.Discovery
{
    public class DiscoveredNetworkAddress : DiscoveredItem
    {
        public DiscoveredNetworkAddress(string address)
            : base("DiscoveredNetworkAddress")
        {
            if (address == null)
                throw new ArgumentNullException("address");

            // The entry is registered before Address is assigned because the setter reads the
            // entry back by this key.
            InternalProperties.Add("Address", new DiscoveredPropertyOfT<string>("address"));
            Address = address;
        }

        public string Address
        {
            get { return (string)InternalProperties["Address"].Value; }
            set { InternalProperties["Address"].Value = value; }
        }

        public override string ElementName { get { return "address"; } }
    }
}
