using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace ValteMex.Orion.Common
{
    /// <summary>Operating-system generations by their kernel version numbers (5.0, 5.1, 6.0).</summary>
    public static class OSVersionHelper
    {
        private static readonly Version Kernel50 = new Version(5, 0);
        private static readonly Version Kernel51 = new Version(5, 1);
        private static readonly Version Kernel60 = new Version(6, 0);

        public static bool IsWindows2000OrAbove(Version version)
        {
            return version != null && version >= Kernel50;
        }

        public static bool IsWindows2000OrBelow(Version version)
        {
            return version != null && version < Kernel51;
        }

        public static bool IsWindowsXPOrAbove(Version version)
        {
            return version != null && version >= Kernel51;
        }

        public static bool IsWindowsVistaOrAbove(Version version)
        {
            return version != null && version >= Kernel60;
        }
    }

    public static class MacAddressesHelper
    {
        /// <summary>The MAC address in text (hex with or without ':', '-', '.' or spaces) as 12 upper-case hex digits; null when it is none.</summary>
        public static string TryParse(string text)
        {
            if (string.IsNullOrEmpty(text))
                return null;
            var hex = new string(text.Where(Uri.IsHexDigit).ToArray()).ToUpperInvariant();
            var rest = text.Where(c => !Uri.IsHexDigit(c)).All(c => c == ':' || c == '-' || c == '.' || c == ' ');
            if (!rest || hex.Length != 12 || hex == "000000000000")
                return null;
            return hex;
        }
    }

    /// <summary>Addresses of a node as seen from here.</summary>
    public class IPAddressesHelper
    {
        /// <summary>The address itself, and for this machine every address of its interfaces.</summary>
        public virtual IPAddress[] GetAddresses(IPAddress address)
        {
            var local = NetworkInterface.GetAllNetworkInterfaces()
                .SelectMany(n => n.GetIPProperties().UnicastAddresses.Select(u => u.Address)).ToList();
            if (IPAddress.IsLoopback(address) || local.Contains(address))
                return new[] { address }.Concat(local.Where(a => a.AddressFamily == AddressFamily.InterNetwork || a.AddressFamily == AddressFamily.InterNetworkV6)).ToArray();
            return new[] { address };
        }
    }
}

namespace ValteMex.Orion.Common
{
    public static class SerializationHelper
    {
        public static string ToXmlString<T>(T value)
        {
            var serializer = new System.Runtime.Serialization.DataContractSerializer(typeof(T));
            using (var writer = new System.IO.StringWriter())
            {
                using (var xml = System.Xml.XmlWriter.Create(writer))
                    serializer.WriteObject(xml, value);
                return writer.ToString();
            }
        }

        public static T FromXmlString<T>(string xml)
        {
            var serializer = new System.Runtime.Serialization.DataContractSerializer(typeof(T));
            using (var reader = System.Xml.XmlReader.Create(new System.IO.StringReader(xml)))
                return (T)serializer.ReadObject(reader);
        }
    }
}

namespace ValteMex.Orion.Common.Database
{
    public static class ConfigurationExtensions
    {
        /// <summary>The appSettings value of the key as a bool; the default when it is missing or no bool.</summary>
        public static bool GetBool(this Configuration configuration, string key, bool defaultValue)
        {
            var element = configuration.AppSettings.Settings[key];
            bool value;
            return element != null && bool.TryParse(element.Value, out value) ? value : defaultValue;
        }
    }
}
