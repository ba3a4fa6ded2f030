namespace Daldevel.Hub.Interoperability.Manager
{
    using System;
    using System.Collections.Generic;
    using Daldevel.Hub.Interoperability.Entities.Instances;

    /// <summary>
    /// Open instances, one per host and user email (both matched without case).
    /// </summary>
    public static class HubInstanceRegistry
    {
        private static readonly Dictionary<string, HubInstance> Instances = new Dictionary<string, HubInstance>(StringComparer.OrdinalIgnoreCase);

        public static HubInstance Get(string host, string email)
        {
            lock (Instances)
            {
                return Instances.TryGetValue(GetKey(host, email), out var instance) ? instance : null;
            }
        }

        public static bool Has(string host, string email)
        {
            lock (Instances)
            {
                return Instances.ContainsKey(GetKey(host, email));
            }
        }

        public static void Set(string host, string email, HubInstance instance)
        {
            lock (Instances)
            {
                Instances[GetKey(host, email)] = instance;
            }
        }

        private static string GetKey(string host, string email)
        {
            return host + "|" + email;
        }
    }
}
