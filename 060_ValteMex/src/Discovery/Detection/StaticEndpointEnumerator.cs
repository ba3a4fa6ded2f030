/*
 * Turns the "StaticEndpoints" configuration section into a lazy stream of discovered endpoints:
 * first one endpoint per configured single address, then one per address inside each configured
 * range. Each endpoint is given the same DiscoveryMethod instance, marked successful with zero
 * duration, and leaves with status InProgress so that later stages keep working on it. Because the
 * method is an iterator, the null check, the section lookup and the address parsing run only when
 * enumeration starts, not when the method is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;

namespace ValteMex.Discovery.Detection
{
    using ValteMex.Orion.Discovery.Contract;
    using ValteMex.Orion.Discovery.Contract.Enums;
    using ValteMex.Orion.Discovery.Contract.Models;

    /// <summary>
    /// Represents enumeration of concrete addresses.
    /// </summary>
    public class StaticEndpointEnumerator : EndpointDatasource
    {
        /// <summary>
        /// Enumerates addresses of endpoints for further processing.
        /// </summary>
        /// <param name="context">Discovery API context.</param>
        /// <returns>Endpoints for the configured static addresses and address ranges.</returns>
        public override IEnumerable<DiscoveredEndpoint> EnumerateEndpoints(DetectionContext context)
        {
            if (context == null)
            {
                throw new ArgumentNullException("context");
            }

            // If the registered section has another type, the cast throws InvalidCastException. If
            // GetSection returns null, the cast passes and the first loop throws
            // NullReferenceException.
            var configSection = (StaticEndpointConfigurationSection)context.ConfigurationManager.GetSection("StaticEndpoints");

            // A single instance is created here and handed to every endpoint yielded below, from
            // both the single addresses and the ranges.
            var staticEndpointType = new DiscoveryMethod("StaticEndpointEnumerator");
            staticEndpointType.Outcome = DiscoveryOutcome.Success;
            staticEndpointType.DiscoveryDuration = TimeSpan.Zero;

            foreach (var staticIpEntityAddress in configSection.Endpoints)
            {
                // IPAddress.Parse throws FormatException for a malformed configured string, which
                // ends the enumeration at that entry. Endpoints already yielded stay with the
                // caller.
                var endpoint = new DiscoveredEndpoint(staticIpEntityAddress.IPAddress)
                {
                   IPAddress = IPAddress.Parse(staticIpEntityAddress.IPAddress)
                };

                endpoint.AddDiscoveryMethod(staticEndpointType);

                endpoint.DiscoveryStatus = DiscoveryOutcome.InProgress;
                yield return endpoint;
            }

            // ToArray builds every IPAddressRange before the first range address is yielded.
            var allRanges = configSection.AddressEnumerators.Select(item => new IPAddressRange(item.StartAddress, item.EndAddress)).ToArray();
            foreach (var range in allRanges)
            {
                // Each range is enumerated as a sequence of IPAddress values, in the order the
                // IPAddressRange type produces them.
                foreach (var iPAddress in range)
                {
                    var discoveredEndpoint = new DiscoveredEndpoint(iPAddress.ToString())
                    {
                        IPAddress = iPAddress
                    };

                    discoveredEndpoint.AddDiscoveryMethod(staticEndpointType);
                    discoveredEndpoint.DiscoveryStatus = DiscoveryOutcome.InProgress;
                    yield return discoveredEndpoint;
                }
            }
        }
    }
}
