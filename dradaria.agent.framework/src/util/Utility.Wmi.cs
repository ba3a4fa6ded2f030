using System;
using System.Net;
using System.Net.NetworkInformation;
using System.Text;

namespace dradaria.agent.framework.util
{
    /// <summary>
    /// Helpers of the WMI and remediation modules: which target is this machine, WQL quoting, the
    /// download folders of the installed appliance.
    /// </summary>
    public static partial class Utility
    {
        public static string GetCacheFolder()
        {
            return Folder("cache");
        }

        public static string GetProbeShareFolder()
        {
            return Folder("ProbeShare");
        }

        public static string GetRepositoryFolder()
        {
            return Folder("Repository");
        }

        /// <summary>
        /// Whether the host is this machine: empty, ".", localhost, its name or one of its addresses.
        /// </summary>
        public static bool IsLocalHost(string host)
        {
            if (string.IsNullOrEmpty(host) || host == "." || string.Equals(host, "localhost", StringComparison.OrdinalIgnoreCase)
                || string.Equals(host, Environment.MachineName, StringComparison.OrdinalIgnoreCase)
                || string.Equals(host, Dns.GetHostName(), StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
            IPAddress address;
            if (!IPAddress.TryParse(host, out address))
            {
                return false;
            }
            if (IPAddress.IsLoopback(address))
            {
                return true;
            }
            foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
            {
                foreach (UnicastIPAddressInformation unicast in nic.GetIPProperties().UnicastAddresses)
                {
                    if (unicast.Address.Equals(address))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// The value as a WQL string literal, trimmed: 'value' with its quotes escaped.
        /// </summary>
        public static string SQLQuote(string value)
        {
            return SQLQuoteNoTrim((value ?? "").Trim(), null);
        }

        public static string SQLQuoteNoTrim(string value, AgentLog logger)
        {
            return "'" + (value ?? "").Replace("'", "\\'") + "'";
        }

        public static string Base64Encode(string text)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(text));
        }
    }
}
