using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using ValteMex.Logging;

namespace ValteMex.VIM.Common
{
    public class IPAddressStorage
    {
        private static readonly Log log = new Log();

        public string IPAddressAsString { get; private set; }
        public IPAddress IPAddressTyped { get; private set; }

        /// <summary>
        /// ipAddressTyped may be null, which marks a string that is not an IP, such as a host name.
        /// </summary>
        public IPAddressStorage(string ipAddress, IPAddress ipAddressTyped)
        {
            if (ipAddress == null)
                throw new ArgumentNullException("ipAddress");
            if (string.IsNullOrEmpty(ipAddress))
                throw new ArgumentException("Argument ipAddress must be non-empty string.");

            IPAddressAsString = ipAddress;
            IPAddressTyped = ipAddressTyped;
        }

        public static IPAddressStorage ParseIPAddress(string ipAddress)
        {
            IPAddress ipAsObj;
            if (IPAddress.TryParse(ipAddress, out ipAsObj))
                return new IPAddressStorage(ipAddress, ipAsObj);
            else
                return new IPAddressStorage(ipAddress, null);
        }

        public static IPAddressStorage ChooseBestAddress(IEnumerable<IPAddressStorage> addresses)
        {
            return ChooseBestAddress(addresses, null);
        }

        /// <summary>
        /// This function attempts choose the most appropriate address from addresses input set. 
        /// Preference of results depends on address type.
        /// </summary>
        /// <example><code>IPAddressStorage bestAddress = ChooseBestAddress(new [] { "fe80::a00:27ff:fe40:5b27", "10.0.2.15", "192.168.1.111" })</code>
        /// Returns object with IPAddressAsString == "10.0.2.15"
        /// </example>
        /// <param name="addresses">input set</param>
        /// <param name="ignoredIpRegexString">ignored ip regex from config file. If addresses list contains IP which match this regex, the function ignore it. </param>
        /// <returns>The best possible IP address from input set or throw when input set is empty.</returns>
        public static IPAddressStorage ChooseBestAddress(IEnumerable<IPAddressStorage> addresses, string ignoredIpRegexString)
        {
            // Order of preference: drop regex matches, but keep all addresses if every one
            // matches. Then take the first IPv4, then global IPv6, then site-local, then
            // link-local. If nothing parses, take the first input as given. Input order breaks
            // ties.
            if (addresses == null || !addresses.Any())
                throw new ArgumentException("There must be at least one address inside input parameter.");
            Regex ignoredIpRegex = null;
            if (!string.IsNullOrEmpty(ignoredIpRegexString))
            {
                // An invalid regex is logged and ignored, so no addresses are filtered instead of
                // the call throwing.
                try
                {
                    ignoredIpRegex = new Regex(ignoredIpRegexString);
                }
                catch (Exception e)
                {
                    log.Error(string.Format("Invalid IgnoredIpAddrRegex in config: {0}",ignoredIpRegexString), e);
                }
            }
            
            IEnumerable<IPAddressStorage> actualAddresses = ignoredIpRegex == null
                ? addresses
                : addresses.Where((item) => !ignoredIpRegex.IsMatch(item.IPAddressAsString));
            // Filtering never leaves the set empty. If all addresses match the regex, the original
            // set is used.
            if (!actualAddresses.Any())
                actualAddresses = addresses;

            IEnumerable<IPAddressStorage> parsableAddresses = actualAddresses.Where((item) => item.IPAddressTyped != null);
            if (parsableAddresses.Any())
            {
                // priority for IPv4 otherwise IPv6
                IPAddressStorage bestAddr = parsableAddresses.FirstOrDefault((item) => item.IPAddressTyped.AddressFamily == AddressFamily.InterNetwork);
                if (bestAddr != null)
                    return bestAddr;

                IEnumerable<IPAddressStorage> ipv6 = parsableAddresses.Where((item) => item.IPAddressTyped.AddressFamily == AddressFamily.InterNetworkV6);
                if (ipv6.Any())
                {
                    // priority: Global unicast address> Site local address -> Link local address
                    bestAddr = ipv6.FirstOrDefault((item) => !item.IPAddressTyped.IsIPv6LinkLocal && !item.IPAddressTyped.IsIPv6SiteLocal);
                    if (bestAddr != null)
                        return bestAddr;
                    bestAddr = ipv6.FirstOrDefault((item) => !item.IPAddressTyped.IsIPv6LinkLocal);
                    if (bestAddr != null)
                        return bestAddr;
                    return ipv6.First();
                }
                else
                {
                    // Reached only for parsable addresses that are neither IPv4 nor IPv6.
                    return parsableAddresses.First();
                }
            }

            // IP's could not be parsed, could be non-IP address, use original first address
            return actualAddresses.First();
        }
    }
}
