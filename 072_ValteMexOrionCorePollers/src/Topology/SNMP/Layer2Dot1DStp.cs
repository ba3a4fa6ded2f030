/*
 * Collects spanning-tree port data over SNMP. DoInventory stores the validated SNMP inventory
 * settings and reports support only when get-next answers fall under both the bridge address OID
 * and the STP port OID. DoPoll builds a bridge identifier, reads the port table, and accepts a
 * partial table when a table error occurs. ParsePortInformation then turns the rows into
 * SpanningTreePortItem objects, and FilterValidPortInformation drops incomplete or unused ports.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValteMex.Net.SNMP;
using ValteMex.Orion.Core.Pollers.Topology.Results;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Pollers.Framework.SNMP;

namespace ValteMex.Orion.Core.Pollers.Topology.SNMP
{
    public class Layer2Dot1DStp : TopologyPollerBase
	{
	    public const string PollerType = "N.Topology_STP.SNMP.Dot1dStp";
	    public override PollerDescription Description
	    {
	        get
	        {
	            return new PollerDescription { PollerType = PollerType, ResultType = typeof(SpanningTreeResult).Name };
	        }
	    }

        protected override PollerResultBase CreateResultInstance()
        {
            return new SpanningTreeResult();
        }

        protected SnmpInventorySettings InventorySettings { get; set; }

        protected override InventoryResultBase DoInventory(InventorySettingsBase inventorySettings)
        {
            this.InventorySettings = SettingsHelper.ValidateInventorySettings<SnmpInventorySettings>(inventorySettings);

            try
            {
                var oidArray = new List<string> { OIDs.Topology.Stp.Dot1DBaseBridgeAddress, OIDs.Topology.Stp.Dot1DStpPort };
                List<COID> oids = GetNextOids(oidArray);
                // Any returned OID may match either prefix, so the check does not depend on the
                // order of the answers.
                bool dot1dBaseBridgeAddressIsCorrect = oids.Any(oid => oid.OID.StartsWith(OIDs.Topology.Stp.Dot1DBaseBridgeAddress));
                bool dot1dStpPortIsCorrect = oids.Any(oid => oid.OID.StartsWith(OIDs.Topology.Stp.Dot1DStpPort));
                if (dot1dBaseBridgeAddressIsCorrect && dot1dStpPortIsCorrect)
                {
                    return InventoryPollerResult.SupportedResult;
                }
            }
            catch (SnmpResponseException snmpEx)
            {
                // Only this one SNMP error number is read as lack of support; all other errors
                // propagate to the caller.
                if (snmpEx.ErrorNumber == 31002u)
                    return InventoryPollerResult.NotSupportedResult;

                throw;
            }

            return InventoryPollerResult.NotSupportedResult;
        }

        protected override PollerResultBase DoPoll(PollerSettingsBase pollerSettings)
		{
			this.LogPoll();
            var result = new SpanningTreeResult { Outcome = ResultState.Failed };

			var oidArray = new string[] { OIDs.Topology.Stp.Dot1DStpPriority, OIDs.Topology.Stp.Dot1DBaseBridgeAddress };
            var importantOids = GetNextOids(oidArray.ToList());
            if (importantOids.Count > 0)
            {
				// The identifier is the priority's hex text followed by the bridge address hex, so
				// 8000 and 001122334455 give 8000001122334455.
				string bridgeId = importantOids[0].HexValue + importantOids[1].HexValue;

                result.BridgeID = bridgeId;
				var oids = new string[] { OIDs.Topology.Stp.Dot1DStpPort, OIDs.Topology.Stp.Dot1DStpPortState, OIDs.Topology.Stp.Dot1DStpPortEnable, OIDs.Topology.Stp.Dot1DStpPortDesignedRoot, OIDs.Topology.Stp.Dot1DStpPortDesignedBridge, OIDs.Topology.Stp.Dot1DStpPortDesignedPort };
			    COID[][] table;
			    try
			    {
			        // GetTable returns one array per column. On SnmpTableResponseException the
			        // rows gathered so far are used, a warning is logged, and the poll still
			        // counts as Success.
			        table = GetTable(oids);
			    }
			    catch (SnmpTableResponseException e)
			    {
			        PollerBase.log.Warn("Using partial STP results", e);
			        table = e.PartialResult;
			    }

			    IEnumerable<SpanningTreePortItem> parsed = ParsePortInformation(table);
			    result.PortInfo = FilterValidPortInformation(parsed).ToArray();
                result.Outcome = ResultState.Success;
			}
			else
            {
                // If the priority and bridge address request returns no answers, the poll fails
                // with error 4000 and the port table is never read.
                result.Error = new ResultError(4000u, "No STP entries were collected from device");
			}
			return result;
		}

        /// <summary>
        /// The row count comes from column 0, and columns 1 to 6 are read in the order the six OIDs
        /// were requested: port, state, enable, designated root, designated bridge and designated
        /// port. A null table throws ArgumentNullException, and an empty table yields no items.
        /// </summary>
        private IEnumerable<SpanningTreePortItem> ParsePortInformation(IList<COID[]> oids)
        {
            if (oids == null)
            {
                throw new ArgumentNullException("oids");
            }

            var result = new List<SpanningTreePortItem>();

            if (oids.Count > 0)
            {
                for (int i = 0; i < oids[0].Length; i++)
                {
                    int port = GetValue(oids[1][i], oid => (int)oid.NumberValue, 0);
                    int state = GetValue(oids[2][i], oid => (int)oid.NumberValue, 0);
                    // Enabled is true only when the value is exactly 1.
                    bool enabled = GetValue(oids[3][i], oid => (1 == (int)oid.NumberValue), false);
                    // Missing cells, which a partial table may contain, fall back through GetValue
                    // to 0, false or null; a missing state or designated value then gets the row
                    // removed by the filter.
                    string designatedRoot = GetValue(oids[4][i], oid => oid.HexValue, null);
                    string designatedBridge = GetValue(oids[5][i], oid => oid.HexValue, null);
                    string designatedPort = GetValue(oids[6][i], oid => oid.HexValue, null);

                    var portInformation = new SpanningTreePortItem
                    {
                        Port = port,
                        PortState = state,
                        PortEnable = enabled,
                        PortDesignatedRoot = designatedRoot,
                        PortDesignatedBridge = designatedBridge,
                        PortDesignatedPort = designatedPort
                    };

                    result.Add(portInformation);
                }
            }

            return result;
        }

        /// <summary>
        /// Applies the selector only to a non-null cell and otherwise returns the given default.
        /// </summary>
        private static T GetValue<T>(COID oid, Func<COID, T> func, T defaultValue)
        {
            return (oid != null) ? func(oid) : defaultValue;
        }

        /// <summary>
        /// A row survives only if all three designated values are present, its state is non-zero,
        /// and its designated bridge hex contains at least one character other than '0', so
        /// 0000000000000000 is dropped.
        /// </summary>
        private IEnumerable<SpanningTreePortItem> FilterValidPortInformation(IEnumerable<SpanningTreePortItem> source)
        {
            return source
                .Where(item => item.PortDesignatedBridge != null && item.PortDesignatedRoot != null && item.PortDesignatedPort != null && item.PortState != 0)
                .Where(item => item.PortDesignatedBridge.Any(symbol => (symbol != '0')));
        }
    }
}
