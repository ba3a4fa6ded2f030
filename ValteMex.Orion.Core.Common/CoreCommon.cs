using System;
using System.Configuration;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;

namespace ValteMex.Orion.Core.Common
{
    /// <summary>Statistics collection intervals, in minutes, that select the faster counters of a device.</summary>
    public static class StatCollection
    {
        public const int Rapid = 1;
        public const int Frequent = 5;
    }

    public static class IPAddressHelper
    {
        /// <summary>An IPv6 address written as 16 dotted decimal bytes (an OID index); IPAddress.IPv6None when it is not one.</summary>
        public static IPAddress EncodeIPv6DecimalDotFormatToHex(string decimalDotted)
        {
            var parts = (decimalDotted ?? string.Empty).Trim('.').Split('.');
            byte[] bytes = new byte[16];
            if (parts.Length != 16)
                return IPAddress.IPv6None;
            for (int i = 0; i < 16; i++)
            {
                if (!byte.TryParse(parts[i], NumberStyles.None, CultureInfo.InvariantCulture, out bytes[i]))
                    return IPAddress.IPv6None;
            }
            return new IPAddress(bytes);
        }

        /// <summary>The address as a URI host: IPv6 in brackets.</summary>
        public static string ToStringIpForUri(IPAddress address)
        {
            return address.AddressFamily == AddressFamily.InterNetworkV6 ? "[" + address + "]" : address.ToString();
        }

        /// <summary>An address text as a URI host: an IPv6 address in brackets, anything else as it is.</summary>
        public static string ToStringIpForUri(this string address)
        {
            IPAddress ip;
            return address != null && address.Contains(":") && IPAddress.TryParse(address, out ip) ? ToStringIpForUri(ip) : address;
        }
    }

    /// <summary>A volume's caption, name and serial number joined into one identifier string, and split again.</summary>
    public static class VolumePropertiesHelper
    {
        private const char Separator = '|';

        public static string Encode(string caption, string name, string serialNumber)
        {
            return string.Join(Separator.ToString(), new[] { caption, name, serialNumber }.Select(Escape));
        }

        /// <summary>False when the text holds no caption.</summary>
        public static bool Decode(string encoded, out string caption, out string name, out string serialNumber)
        {
            var parts = (encoded ?? string.Empty).Split(Separator).Select(Unescape).ToArray();
            caption = parts.Length > 0 ? parts[0] : null;
            name = parts.Length > 1 ? parts[1] : null;
            serialNumber = parts.Length > 2 ? parts[2] : null;
            return caption != null;
        }

        private static string Escape(string value)
        {
            return value == null ? string.Empty : value.Replace("%", "%25").Replace("|", "%7C");
        }

        private static string Unescape(string value)
        {
            return string.IsNullOrEmpty(value) ? null : value.Replace("%7C", "|").Replace("%25", "%");
        }
    }

    public static class ConfigurationHelper
    {
        /// <summary>The configuration file of the calling assembly (Name.dll.config), else the program's own.</summary>
        public static Configuration GetCallingAssemblyConfiguration()
        {
            var location = Assembly.GetCallingAssembly().Location;
            if (!string.IsNullOrEmpty(location) && System.IO.File.Exists(location + ".config"))
                return ConfigurationManager.OpenExeConfiguration(location);
            return ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
        }
    }
}
