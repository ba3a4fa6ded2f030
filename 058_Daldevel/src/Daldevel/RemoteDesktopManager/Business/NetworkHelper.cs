/*
 * Reads macOS network state. IsInternetConnected checks reachability of the any-address.
 * GetPrimaryNetworkInterface reads the global IPv4 key of the system configuration dynamic store
 * to get the primary interface name. GetIPv4Address reads that interface's IPv4 entry, and
 * GetPrimaryIPv4Address chains the two lookups, with null flowing through when a step finds
 * nothing.
 */
using System;
using Client;
using Foundation;
using ObjCRuntime;
using SystemConfiguration;

namespace Daldevel.RemoteDesktopManager.Business
{
    public static class NetworkHelper
    {
        public static bool IsInternetConnected
        {
            get
            {
                // Reachability is tested against IPAddress.Any, which asks about a general route,
                // not a specific host.
                NetworkReachability r = new NetworkReachability(System.Net.IPAddress.Any);

                bool success = r.Schedule();

                NetworkReachabilityFlags RetFlagsRef;
                bool ret_flags = r.TryGetFlags(out RetFlagsRef);

                // The result is true only when the Reachable flag is set and ConnectionRequired is
                // not. The result is false when the address is reachable only after a connection
                // is set up, or not reachable at all.
                if (RetFlagsRef.HasFlag(NetworkReachabilityFlags.Reachable))
                {
                    return !RetFlagsRef.HasFlag(NetworkReachabilityFlags.ConnectionRequired);
                }

                return false;
            }
        }

        //https://developer.apple.com/library/mac/documentation/Networking/Conceptual/SystemConfigFrameworks/SC_UnderstandSchema/SC_UnderstandSchema.html#//apple_ref/doc/uid/TP40001678-SW7

        public static string GetIPv4Address(string networkInterface)
        {
            // Null or empty input returns null before the store is opened. This covers
            // GetPrimaryIPv4Address when no primary interface is found.
            if (String.IsNullOrEmpty(networkInterface))
            {
                return null;
            }

            Client.SCDynamicStore store = new Client.SCDynamicStore("remotedesktopmanager");

            // For "en0" the key is "State:/Network/Interface/en0/IPv4". The null-conditional
            // yields a null array when that key holds no dictionary.
            NSArray array = (Runtime.GetNSObject(store.CopyValue("State:/Network/Interface/" + networkInterface + "/IPv4")) as NSDictionary)
                                 ?.ObjectForKey(new NSString("Addresses")) as NSArray;

            if (array != null)
            {
                // Only the first address is returned. An empty array, or a first element that is
                // not a string, gives null.
                if (array.Count > 0)
                {
                    NSString s = Runtime.GetNSObject(array.ValueAt(0)) as NSString;

                    if (s == null)
                    {
                        return null;
                    }

                    return s.ToString();
                }
            }

            return null;
        }

        public static string GetPrimaryIPv4Address()
        {
            return NetworkHelper.GetIPv4Address(NetworkHelper.GetPrimaryNetworkInterface());
        }

        public static string GetPrimaryNetworkInterface()
        {
            Client.SCDynamicStore store = new Client.SCDynamicStore("remotedesktopmanager");

            // The global IPv4 dictionary's PrimaryInterface entry holds the interface name, such
            // as "en0". A missing dictionary or a missing entry returns null.
            NSDictionary primary = Runtime.GetNSObject(store.CopyValue("State:/Network/Global/IPv4")) as NSDictionary;

            if (primary == null)
            {
                return null;
            }

            NSString network_interface = primary.ValueForKey(new NSString("PrimaryInterface")) as NSString;

            if (network_interface == null)
            {
                return null;
            }

            return network_interface.ToString();
        }
    }

}
