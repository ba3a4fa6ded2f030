/*
 * Maps bridge port IDs to interface indexes from two standard dot1dBase columns. Inventory
 * declares support only when a GetNext on the first column returns an OID inside that column. The
 * Juniper EX VLAN poller reuses this poll as its first step and keeps its mappings as the fallback
 * for ports without VLAN data.
 */
using System;
using System.Collections.Generic;
using ValteMex.Orion.Core.Pollers.Topology.Results;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Pollers.Framework.SNMP;
using ValteMex.Net.SNMP;


namespace ValteMex.Orion.Core.Pollers.Topology.SNMP
{
    public class PortsDot1dBaseNoVLANs : PortsPollerBase
    {
        public const string PollerType = "N.Topology_PortsMap.SNMP.Dot1dBaseNoVLANs";

        public PortsDot1dBaseNoVLANs() : base(PollerType)
		{

		}

		protected override NodePortsMapResult DoPoll()
		{
            var result = new NodePortsMapResult { Outcome = ResultState.Failed };

            var finalMappings = new List<PortInterfaceMapItem>();
            // The Map is built solely from what this call adds to finalMappings.
            GetPortMappings(ref finalMappings, null, "1.3.6.1.2.1.17.1.4.1.2", "1.3.6.1.2.1.17.1.4.1.1");
            result.Map = finalMappings.ToArray();

            // An empty map makes the result fail with an error instead of succeeding with no
            // entries.
            if (result.Map.Length > 0)
            {
                result.Outcome = ResultState.Success;

            }
            else
            {
                result.Error = new ResultError(4000, "No PortID to IfIndex mappings were collected from device");
            }
            
            return result;

		}

		/// <summary>
        /// Looks for standard dot1dBase objects
		/// </summary>
		/// <returns></returns>
        protected override InventoryPollerResult DoInventory()
        {
            try
            {
                // The normalised OID is also the prefix used by the check below, so the two stay
                // consistent.
                var oids = new List<string> { SnmpHelper.CorrectMissingDotInOID("1.3.6.1.2.1.17.1.4.1.2") };
                var results = GetNextOids(oids);
                // GetNext returns the first OID after the one asked for. A reply such as ".1.2.5"
                // under the column counts as support. If the column is empty, the agent answers
                // from a later subtree, the prefix test fails and the device is reported as not
                // supported.
                if (results.Count != 1 || !results[0].OID.StartsWith(oids[0], StringComparison.OrdinalIgnoreCase))
                    return InventoryPollerResult.NotSupportedResult;

                return InventoryPollerResult.SupportedResult;
            }
            catch (SnmpResponseException ex)
            {
                if (ex.ErrorNumber == 31002) // NoSuchName
                    return InventoryPollerResult.NotSupportedResult;

                // Other SNMP errors propagate to the caller unchanged.
                throw;
            }
        }
    }
}
