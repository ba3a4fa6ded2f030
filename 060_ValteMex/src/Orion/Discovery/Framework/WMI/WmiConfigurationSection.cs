/*
 * Configuration section under the key "WmiConfiguration" holding a WMI retry count, a retry
 * interval and a flag for auto-correcting RDNS inconsistency, all zero or false by default.
 * GetWmiContext combines these values with a target IP and credentials into a
 * DiscoveredWmiContext, copying the current values into a new WmiGlobalSettings on each call.
 * Properties exposes the three backing property objects to the base class by name.
 */
using ValteMex.Net.WMI;
using ValteMex.Orion.Core.Models.Credentials;
using ValteMex.Orion.Core.SharedCredentials.Credentials;
using ValteMex.Orion.Discovery.Contract.Configuration;
using ValteMex.Orion.Discovery.Contract.Protocols;
using ValteMex.Orion.Pollers.Framework.WMI;
using System;
using System.Collections.Generic;
using System.Net;

namespace ValteMex.Orion.Discovery.Framework.WMI
{
    public class WmiConfigurationSection : DiscoveryConfigurationSection 
    {
        private DiscoveryConfigurationPropertyOfT<int> wmiRetries;
        private DiscoveryConfigurationPropertyOfT<int> wmiRetryInterval;
        private DiscoveryConfigurationPropertyOfT<bool> wmiAutoCorrectRDNSInconsistency;

        public int WmiRetries
        {
            get { return wmiRetries.Value; }
            set { wmiRetries.Value = value; }
        }
        public int WmiRetryInerval
        {
            get { return wmiRetryInterval.Value; }
            set { wmiRetryInterval.Value = value; }
        }

        public bool WmiAutoCorrectRDNSInconsistency
        {
            get { return wmiAutoCorrectRDNSInconsistency.Value; }
            set { wmiAutoCorrectRDNSInconsistency.Value = value; }
        }

        /// <summary>
        /// Defaults are 0 retries, a 0 interval and the flag off, so settings left unset still
        /// yield defined values.
        /// </summary>
        public WmiConfigurationSection()
        {
            wmiRetries = new DiscoveryConfigurationPropertyOfT<int>("WmiRetries") { Value = 0 };
            wmiRetryInterval = new DiscoveryConfigurationPropertyOfT<int>("WmiRetryInterval") { Value = 0 };
            wmiAutoCorrectRDNSInconsistency = new DiscoveryConfigurationPropertyOfT<bool>("WmiAutoCorrectRDNSInconsistency") { Value = false };
        }

        /// <summary>
        /// Both arguments are required and throw ArgumentNullException when null. Values are read
        /// at call time, so later changes to the section do not alter contexts already returned.
        /// </summary>
        public DiscoveredWmiContext GetWmiContext(IPAddress ip, UsernamePasswordCredential credentials)
        {
            if (ip == null)
            {
                throw new ArgumentNullException("ip");
            }
            if (credentials == null)
            {
                throw new ArgumentNullException("credentials");
            }
            var context = new DiscoveredWmiContext
            {
                Settings = new WmiSettings{ TargetIP = ip},
                GlobalSettings = new WmiGlobalSettings { WmiRetries = this.WmiRetries, WmiRetryInterval = this.WmiRetryInerval, WmiAutoCorrectRDNSInconsistency = this.WmiAutoCorrectRDNSInconsistency },
                Credentials = credentials
            };
            return context;
        }

        public override string Key
        {
            get { return "WmiConfiguration"; }
        }

        protected override Dictionary<string, DiscoveryConfigurationProperty> Properties
        {
            get
            {
                // A new dictionary is built on each read. Its entries are the same three objects
                // the typed properties read and write, keyed by the names given in the
                // constructor.
                return new Dictionary<string, DiscoveryConfigurationProperty>
                {
                    {"WmiRetries",  wmiRetries},
                    {"WmiRetryInterval",  wmiRetryInterval},
                    {"WmiAutoCorrectRDNSInconsistency",  wmiAutoCorrectRDNSInconsistency}                    
                };
            }
        }
    }
}
