/*
 * Polls a Cisco MDS Fibre Channel switch over SNMP for units, ports, VSANs and the VSAN each port
 * belongs to, filling a FibreChannelPollerResult. Row classes map table columns to fields for the
 * base GetTable. DoPoll reads units, then ports, remembering each port's index against its row
 * key. It then reads VSAN definitions, and finally the membership table, whose rows are matched
 * back to ports through that index map to set each port's VsanID. DoInventory accepts only devices
 * whose sysObjectID has a given prefix and that answer all four tables.
 */
using System.Collections.Generic;
using ValteMex.NPM.Common.Models;
using ValteMex.NPM.Pollers.Helpers;
using ValteMex.NPM.Pollers.Technology.FibreChannel.Models;
using ValteMex.Orion.Pollers.Framework;

namespace ValteMex.NPM.Pollers.Technology.FibreChannel
{
    public class FibreChannelCiscoMDSPoller : TechnologySnmpPollerBase
    {
        public const string PollerType = "N.FibreChannel.SNMP.CiscoMDS";

        #region property overrides

        public override PollerDescription Description
        {
            get
            {
                return new PollerDescription
                           {
                               PollerType = PollerType,
                               ResultType = typeof (FibreChannelPollerResult).Name,
                           };
            }
        }

        #endregion method overrides

        #region Private types

        /// <summary>
        /// Unit table row; the column numbering differs from the Alliance poller's table, and the
        /// name column is 20 rather than 17.
        /// </summary>
        private class Unit
        {
            [PropertyOID("1.3.6.1.3.94.1.6.1.1", HexValue = true)]
            public string connUnitId;
            [PropertyOID("1.3.6.1.3.94.1.6.1.3")]
            public FCUnitType connUnitType;
            [PropertyOID("1.3.6.1.3.94.1.6.1.4")]
            public int connUnitNumports;
            [PropertyOID("1.3.6.1.3.94.1.6.1.5")]
            public FCUnitState connUnitState;
            [PropertyOID("1.3.6.1.3.94.1.6.1.6")]
            public FCUnitStatus connUnitStatus;
            [PropertyOID("1.3.6.1.3.94.1.6.1.7")]
            public string connUnitProduct;
            [PropertyOID("1.3.6.1.3.94.1.6.1.8")]
            public string connUnitSn;
            [PropertyOID("1.3.6.1.3.94.1.6.1.20")]
            public string connUnitName;
        }

        /// <summary>
        /// Port table row; the port index read here is the key later used to link ports to VSAN
        /// membership rows.
        /// </summary>
        private class Port
        {
            [PropertyOID("1.3.6.1.3.94.1.10.1.2")]
            public int connUnitPortIndex;
            [PropertyOID("1.3.6.1.3.94.1.10.1.3")]
            public FCPortType connUnitPortType;
            [PropertyOID("1.3.6.1.3.94.1.10.1.10", HexValue = true)]
            public string connUnitPortWwn;
            [PropertyOID("1.3.6.1.3.94.1.10.1.15")]
            public int connUnitPortSpeedKBps;
            [PropertyOID("1.3.6.1.3.94.1.10.1.18")]
            public int connUnitPortPhysicalNumber;
            [PropertyOID("1.3.6.1.3.94.1.10.1.23")]
            public FCPortHWState connUnitPortHWState;
        }

        /// <summary>
        /// VSAN table row; its row key is the VSAN number, parsed into VSAN.ID in DoPoll.
        /// </summary>
        private class VSAN
        {
            [PropertyOID("1.3.6.1.4.1.9.9.282.1.1.3.1.2")]
            public string vsanName;
            [PropertyOID("1.3.6.1.4.1.9.9.282.1.1.3.1.3")]
            public VsanMediaType vsanMediaType;
            [PropertyOID("1.3.6.1.4.1.9.9.282.1.1.3.1.4")]
            public VsanAdminState vsanAdminState;
            [PropertyOID("1.3.6.1.4.1.9.9.282.1.1.3.1.6")]
            public VsanLoadBalancingType vsanLoadBalancingType;
            [PropertyOID("1.3.6.1.4.1.9.9.282.1.1.3.1.8")]
            public VsanOperationalState vsanOperState;
            [PropertyOID("1.3.6.1.4.1.9.9.282.1.1.3.1.10")]
            public int vsanInterOperValue;
        }

        /// <summary>
        /// Membership table row with a single column, the interface index; the VSAN number is taken
        /// from the row key itself.
        /// </summary>
        private class PortVSANLink
        {
            [PropertyOID("1.3.6.1.4.1.9.9.282.1.2.8.1.1")]
            public int vsanMembershipSummaryInterface;
        }

        #endregion

        /// <summary>
        /// Empty result with Outcome Finished for the framework, separate from the Success result
        /// DoPoll builds.
        /// </summary>
        protected override PollerResultBase CreateResultInstance()
        {
            return new FibreChannelPollerResult
                       {
                           Outcome = ResultState.Finished,
                       };
        }

        /// <summary>
        /// Order matters: ports must be read before the membership table, because the link step
        /// looks ports up by index through indexNameLink. Any exception, including the one raised
        /// when timeouts exceed the configured maximum, makes the outcome Error.
        /// </summary>
        protected override PollerResultBase DoPoll()
        {
            FibreChannelPollerResult result = new FibreChannelPollerResult() { Outcome = ResultState.Success };

            try
            {
                Dictionary<string, Unit> unitsTable = GetTable<Unit>();
                if (unitsTable != null)
                    foreach (KeyValuePair<string, Unit> unit in unitsTable)
                    {
                        // Unit rows are copied field by field, with the hex identifier converted
                        // by FibreChannelHelper.ParseWWN.
                        result.Units.Add(unit.Key, new FCUnit
                                                       {
                                                           ConnUnitID = FibreChannelHelper.ParseWWN(unit.Value.
                                                                                                        connUnitId),
                                                           Name = unit.Value.connUnitName,
                                                           Ports = unit.Value.connUnitNumports,
                                                           Product = unit.Value.connUnitProduct,
                                                           SerialNumber = unit.Value.connUnitSn,
                                                           State = unit.Value.connUnitState,
                                                           Status = unit.Value.connUnitStatus,
                                                           Type = unit.Value.connUnitType,
                                                       });
                    }

                // Maps a port's connUnitPortIndex to its row key in result.Ports, so membership
                // rows, which carry only the index, can find the port.
                Dictionary<int, string> indexNameLink = new Dictionary<int, string>();
                Dictionary<string, Port> portsTable = GetTable<Port>();
                if (portsTable != null)
                    foreach (KeyValuePair<string, Port> port in portsTable)
                    {
                        // Two port rows with the same index make Add throw, which the catch turns
                        // into an Error outcome for the whole poll.
                        indexNameLink.Add(port.Value.connUnitPortIndex, port.Key);
                        // The raw physical number goes through
                        // FibreChannelHelper.ComputePhysicalNumber before it is stored.
                        result.Ports.Add(port.Key, new FCPort
                                                       {
                                                           Index = port.Value.connUnitPortIndex,
                                                           WWN = FibreChannelHelper.ParseWWN(port.Value.connUnitPortWwn),
                                                           HWState = port.Value.connUnitPortHWState,
                                                           PhysicalNumber =
                                                               FibreChannelHelper.ComputePhysicalNumber(
                                                               port.Value.connUnitPortPhysicalNumber),
                                                           Type = port.Value.connUnitPortType,
                                                       });
                    }
                //
                // Get VSAN info
                //
                Dictionary<string, VSAN> vsanTable = GetTable<VSAN>();
                // Each VSAN is stored under its row key, with the key also parsed as the numeric
                // ID.
                if (vsanTable != null)
                    foreach (KeyValuePair<string, VSAN> vsan in vsanTable)
                    {
                        // If the key is not a plain integer, TryParse leaves index at 0. For
                        // example, key "10" gives ID 10, while a multi-part key such as "10.1"
                        // gives 0.
                        int index = 0;
                        int.TryParse(vsan.Key, out index);
                        // The full model type name is needed because the private VSAN row class
                        // hides the model class of the same name.
                        result.VSANs.Add(vsan.Key,
                                         new ValteMex.NPM.Common.Models.VSAN
                                             {
                                                 ID = index,
                                                 AdminState = vsan.Value.vsanAdminState,
                                                 InteroperabilityValue = vsan.Value.vsanInterOperValue,
                                                 LoadBalancingType = vsan.Value.vsanLoadBalancingType,
                                                 MediaType = vsan.Value.vsanMediaType,
                                                 Name = vsan.Value.vsanName,
                                                 OperationalState = vsan.Value.vsanOperState
                                             });
                    }
                //
                // Get VSAN assignment
                //
                Dictionary<string, PortVSANLink> vsanLinkTable = GetTable<PortVSANLink>();
                // Runs after ports, so every port added above can receive a VsanID.
                if (vsanLinkTable != null)
                    foreach (KeyValuePair<string, PortVSANLink> vsanlink in vsanLinkTable)
                    {
                        // The row key is treated as an OID, and its component at position 0 is
                        // taken as the VSAN number.
                        Oid oid = new Oid(vsanlink.Key);
                        uint vsanID = oid.ValueAt(0);
                        // The interface value is matched against port indexes, not row keys; for
                        // example, interface 5 finds whichever port row had connUnitPortIndex 5.
                        int interfaceId = vsanlink.Value.vsanMembershipSummaryInterface;
                        // Membership rows for interfaces with no polled port are skipped silently.
                        if (indexNameLink.ContainsKey(interfaceId) &&
                            result.Ports.ContainsKey(indexNameLink[interfaceId]))
                        {
                            var p = result.Ports[indexNameLink[interfaceId]];
                            // The unsigned component is cast to int to fit the model's VsanID.
                            if (p != null) p.VsanID = (int)vsanID;
                        }
                    }


                // Left at the default DateTime when the poll ends in the catch below.
                result.PollingFinished = System.DateTime.UtcNow;
            }
            catch (System.Exception ex)
            {
                // Logs and marks the result as Error; tables already filled stay in the returned
                // result.
                log.ErrorFormat("Poller {0} failed for IP {1}. {2}", PollerType, Settings.TargetIP, ex);
                result.Outcome = ResultState.Error;
            }
            return result;
        }

        /// <summary>
        /// Requires the sysObjectID prefix first, and only then spends GETNEXT requests on the
        /// unit, port, VSAN and membership columns. All four must have rows for the device to be
        /// supported.
        /// </summary>
        protected override ValteMex.Orion.Pollers.Framework.InventoryPollerResult DoInventory()
        {
            if (InventorySettings.SysObjectID.StartsWith("1.3.6.1.4.1.9."))
            {
                if (!CheckGetNextOids(new List<string>{"1.3.6.1.3.94.1.6.1.1", 
                    "1.3.6.1.3.94.1.10.1.10", "1.3.6.1.4.1.9.9.282.1.1.3.1.2", "1.3.6.1.4.1.9.9.282.1.2.8.1.1"}))
                {
                    return InventoryPollerResult.NotSupportedResult;
                }

                return InventoryPollerResult.SupportedResult;
            }
            return InventoryPollerResult.NotSupportedResult;
        }
    }
}
