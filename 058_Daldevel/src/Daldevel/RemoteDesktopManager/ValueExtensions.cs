using System;
using System.Net;
using System.Net.Sockets;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager
{
    /// <summary>
    /// Values as the .rdp files and other exports write them.
    /// </summary>
    public static class ValueExtensions
    {
        public static int ToInt(this bool value)
        {
            return value ? 1 : 0;
        }

        public static int ToInt(this Enum value)
        {
            return Convert.ToInt32(value);
        }

        /// <summary>
        /// An IPv6 address without its interface ("fe80::1%en0" gives "fe80::1").
        /// </summary>
        public static string TrimNetworkInterface(this string address)
        {
            var index = address?.IndexOf('%') ?? -1;
            return index > 0 && address.Contains(":") ? address.Substring(0, index) : address;
        }

        /// <summary>
        /// An IPv6 address in brackets, as an address with a port needs it; other hosts unchanged.
        /// </summary>
        public static string FormatIPv6(this string address)
        {
            return !string.IsNullOrEmpty(address) && IPAddress.TryParse(address, out var ip) && ip.AddressFamily == AddressFamily.InterNetworkV6 ? "[" + address + "]" : address;
        }

        public static string ExpandVariables(this string value)
        {
            return VariableManager.ExpandVariables(value);
        }
    }
}
