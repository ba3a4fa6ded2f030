using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using Foundation;

namespace Client
{
    /// <summary>
    /// The system's dynamic store of network state, as the client reads it: the primary interface
    /// ("State:/Network/Global/IPv4": PrimaryInterface, the interface of the default route) and an
    /// interface's addresses ("State:/Network/Interface/NAME/IPv4": Addresses). A value is handed
    /// out as the handle of its dictionary, which lives as long as the store.
    /// </summary>
    public class SCDynamicStore
    {
        private readonly List<NSObject> values = new List<NSObject>();

        public SCDynamicStore(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public IntPtr CopyValue(string key)
        {
            NSDictionary value = null;
            var parts = key.Split('/');
            if (key == "State:/Network/Global/IPv4")
            {
                var primary = PrimaryInterface();
                value = primary == null ? null : NSDictionary.FromObjectAndKey(new NSString(primary), new NSString("PrimaryInterface"));
            }
            else if (parts.Length == 5 && parts[1] == "Network" && parts[2] == "Interface" && parts[4] == "IPv4")
            {
                var addresses = NetworkInterface.GetAllNetworkInterfaces().FirstOrDefault(n => n.Name == parts[3])?.GetIPProperties().UnicastAddresses.Where(u => u.Address.AddressFamily == AddressFamily.InterNetwork).Select(u => (NSObject)new NSString(u.Address.ToString())).ToArray();
                value = addresses == null || addresses.Length == 0 ? null : NSDictionary.FromObjectAndKey(NSArray.FromNSObjects(addresses), new NSString("Addresses"));
            }

            if (value == null)
            {
                return IntPtr.Zero;
            }

            values.Add(value);
            return value.Handle;
        }

        /// <summary>
        /// The interface of the default route (the kernel's routing table).
        /// </summary>
        private static string PrimaryInterface()
        {
            const string Routes = "/proc/net/route";
            return File.Exists(Routes) ? File.ReadAllLines(Routes).Skip(1).Select(l => l.Split('\t')).FirstOrDefault(f => f.Length > 2 && f[1] == "00000000")?[0] : null;
        }
    }
}
