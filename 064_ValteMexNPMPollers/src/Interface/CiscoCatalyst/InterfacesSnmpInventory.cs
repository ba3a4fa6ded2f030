/*
 * Discovers one interface on a switch by reading its interface-table columns in a single SNMP
 * request and deciding which pollers apply. DiscoverInterfaceValues fills a DiscoveredInterface
 * from the returned values. It adds the error and traffic pollers only when their counters
 * answered, and adds the status and rediscovery pollers every time. PollPortName then issues a
 * second request for a port name keyed by the slot and port parsed from ifName, and a returned
 * name replaces the alias.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValteMex.Logging;
using ValteMex.NPM.Common.Models.Discovery;
using ValteMex.NPM.Pollers.Interface;
using ValteMex.NPM.Pollers.Interface.Discovery;
using ValteMex.Net.SNMP;

namespace ValteMex.NPM.Pollers.Interface.CiscoCatalyst
{
    public class InterfacesSnmpInventory : Discovery.InterfacesSnmpInventory
    {
        /// <summary>
        /// Each poller is constructed once, at class load, only to read its PollerType string,
        /// which is what DiscoveredInterface.Pollers holds.
        /// </summary>
        private static readonly string errorsPoller = new InterfaceStatisticsErrorsPoller().Description.PollerType;
        private static readonly string trafficPoller = new InterfaceStatisticsTrafficPoller().Description.PollerType;
        private static readonly string statusPoller = new InterfaceStatusPoller().Description.PollerType;
        private static readonly string rediscoveryPoller = new InterfaceRedicoveryPoller().Description.PollerType;

        private static readonly Log log = new Log();

        protected override DiscoveredInterface DiscoverInterfaceValues(int index)
        {
            var anInterface = new DiscoveredInterface();
            anInterface.InterfaceIndex = index;

            string suffix = index.ToString();

            // Each key is a column OID with the interface index appended, so all ten columns
            // address the same row.
            var keys = new List<string> {
                CreateOid(IfDescr, suffix),
                CreateOid(IfType, suffix),
                CreateOid(IfPhysAddress, suffix),
                CreateOid(IfAdminStatus, suffix),
                CreateOid(IfOperStatus, suffix),
                CreateOid(IfName, suffix),
                CreateOid(IfAlias, suffix),
                CreateOid(IfInErrors, suffix),
                CreateOid(IfInOctets, suffix),
                CreateOid(IfHcInOctets, suffix)
            };

            List<COID> coids = TryGetOids(keys);

            foreach (var coid in coids)
            {
                // The prefix is matched together with a trailing dot so that a column ending in 1
                // cannot match an OID such as one containing ".10.5".
                if (coid.OID.StartsWith(IfDescr + "."))
                {
                    anInterface.InterfaceName = coid.Value;
                }
                else if (coid.OID.StartsWith(IfType + "."))
                {
                    anInterface.InterfaceType = (int)coid.NumberValue;
                }
                else if (coid.OID.StartsWith(IfPhysAddress + "."))
                {
                    anInterface.PhysicalAddress = coid.HexValue;
                }
                else if (coid.OID.StartsWith(IfName + "." ))
                {
                    anInterface.IfName = coid.Value;
                }
                else if (coid.OID.StartsWith(IfAlias + "."))
                {
                    anInterface.InterfaceAlias = coid.Value;
                }
                else if (coid.OID.StartsWith(IfAdminStatus + "."))
                {
                    anInterface.AdminStatus = (int)coid.NumberValue;
                }
                else if (coid.OID.StartsWith(IfOperStatus + "."))
                {
                    anInterface.OperStatus = (int)coid.NumberValue;
                }
                else if (coid.OID.StartsWith(IfInErrors + "."))
                {
                    anInterface.Pollers.Add(errorsPoller);
                }
                else if (coid.OID.StartsWith(IfInOctets + "."))
                {
                    anInterface.Pollers.Add(trafficPoller);
                }
                else if (coid.OID.StartsWith(IfHcInOctets + ".") && !anInterface.Pollers.Contains(trafficPoller))
                {
                    anInterface.Pollers.Add(trafficPoller);
                }
            }

            // Runs after the loop, so a port name that is found overwrites the ifAlias value just
            // stored.
            PollPortName(anInterface);

            // Added for every interface, whether or not any counter answered.
            anInterface.Pollers.Add(statusPoller);
            anInterface.Pollers.Add(rediscoveryPoller);

            return anInterface;
        }

        private void PollPortName(DiscoveredInterface i)
        {
            if (i == null) throw new ArgumentNullException("i");

            if (string.IsNullOrEmpty(i.IfName)) return;

            string slot = string.Empty, port = string.Empty;

            // The slash needs text on both sides. "3/12" gives slot "3" and port "12" and requests
            // PortName.3.12. "Gi1/0/1" and "1/0/1" fail the integer parse, so no request is made.
            int indexOfSlash = i.IfName.IndexOf('/');
            if (indexOfSlash > 0 && indexOfSlash < i.IfName.Length - 1)
            {
                try
                {
                    slot = i.IfName.Substring(0, indexOfSlash);
                    port = i.IfName.Substring(indexOfSlash + 1);

                    int temp;
                    if (Int32.TryParse(slot, out temp) && Int32.TryParse(port, out temp))
                    {
                        var keys = new List<string> { PortName + "." + slot + "." + port };

                        List<COID> coids = TryGetOids(keys);

                        foreach (var coid in coids)
                        {
                            if (coid.OID.StartsWith(PortName + "."))
                            {
                                i.InterfaceAlias = coid.Value;
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // A failed request is logged at debug level and swallowed, which leaves the
                    // alias taken from ifAlias in place.
                    log.DebugFormat("TryGetOids failed for portName on index {0}/{1}. {2}", slot, port, e);
                }
            }
        }
    }
}
