using System;
using System.Collections.Generic;
using ValteMex.Logging;
using ValteMex.Net.SNMP;
using ValteMex.NPM.Common.Models.Discovery;
using ValteMex.NPM.Pollers.Helpers;
using ValteMex.NPM.Pollers.OIDs;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Pollers.Framework.SNMP;

namespace ValteMex.NPM.Pollers.Interface.Discovery
{
    /// <summary>
    /// Interface inventory from the standard interface table: the indexes of the ifIndex column, then the values of each
    /// index and the pollers its counters allow. DiscoveredElements counts the interfaces kept so far.
    /// </summary>
    public class InterfacesSnmpInventory : SnmpInventoryBase, IInventoryProgress
    {
        protected const string IfDescr = StandardOids.ifDescr;
        protected const string IfType = StandardOids.ifType;
        protected const string IfPhysAddress = StandardOids.ifPhysAddress;
        protected const string IfAdminStatus = StandardOids.ifAdminStatus;
        protected const string IfOperStatus = StandardOids.ifOperStatus;
        protected const string IfName = StandardOids.ifName;
        protected const string IfAlias = StandardOids.ifAlias;
        protected const string IfInErrors = StandardOids.ifInErrors;
        protected const string IfInOctets = StandardOids.ifInOctets;
        protected const string IfHcInOctets = StandardOids.ifHCInOctets;
        protected const string PortName = StandardOids.ifPortName;

        private static readonly string errorsPoller = new InterfaceStatisticsErrorsPoller().Description.PollerType;
        private static readonly string trafficPoller = new InterfaceStatisticsTrafficPoller().Description.PollerType;
        private static readonly string statusPoller = new InterfaceStatusPoller().Description.PollerType;
        private static readonly string rediscoveryPoller = new InterfaceRedicoveryPoller().Description.PollerType;

        private static readonly Log log = new Log();

        public int DiscoveredElements { get; private set; }

        protected override InventoryResultBase CreateResultInstance()
        {
            return new InterfacesSnmpInventoryResult();
        }

        /// <summary>An interface whose values cannot be read, or that fails verification when it is on, is left out.</summary>
        protected override InventoryResultBase DoInventory(InventorySettingsBase inventorySettings)
        {
            DiscoveredElements = 0;
            var result = new InterfacesSnmpInventoryResult { Outcome = ResultState.Success };
            foreach (var index in DiscoverInterfaceIndexes())
            {
                try
                {
                    var discovered = DiscoverInterfaceValues(index);
                    if (ConfigSettings.InterfacesDiscovery_VerifyPolledData && !InterfaceInventoryHelper.VerifyPolledData(log, discovered))
                        continue;
                    result.Interfaces.Add(discovered);
                    DiscoveredElements++;
                }
                catch (SnmpResponseException E)
                {
                    log.DebugFormat("TryGetOids() failed for node {0} index {1}. {2}", Settings.TargetIP, index, E);
                }
            }
            log.InfoFormat("SNMP Inventory for {0} finished, {1} interfaces found", Settings.TargetIP, result.Interfaces.Count);
            return result;
        }

        /// <summary>The indexes of the ifIndex column; a walk that breaks part way gives what it read.</summary>
        protected virtual List<int> DiscoverInterfaceIndexes()
        {
            List<COID> rows;
            try
            {
                rows = GetSubTree(StandardOids.ifIndex);
            }
            catch (SnmpSubTreeResponseException E)
            {
                log.DebugFormat("GetSubTree({0}) failed for node {1}. {2}", StandardOids.ifIndex, Settings.TargetIP, E);
                rows = E.PartialResult;
            }
            var indexes = new List<int>();
            foreach (var row in rows)
            {
                int index;
                if (InterfaceInventoryHelper.LastValueFromOID(row.OID, out index))
                    indexes.Add(index);
            }
            return indexes;
        }

        /// <summary>The standard columns of one interface; the errors and traffic pollers when their counters answer.</summary>
        protected virtual DiscoveredInterface DiscoverInterfaceValues(int index)
        {
            var found = new DiscoveredInterface { InterfaceIndex = index };
            var suffix = index.ToString();
            var columns = new[] { IfDescr, IfType, IfPhysAddress, IfAdminStatus, IfOperStatus, IfName, IfAlias, IfInErrors, IfInOctets, IfHcInOctets };
            foreach (var coid in TryGetOids(Array.ConvertAll(columns, c => CreateOid(c, suffix))))
            {
                var column = coid.OID.Substring(0, coid.OID.Length - suffix.Length - 1);
                if (column == IfDescr)
                    found.InterfaceName = coid.Value;
                else if (column == IfType)
                    found.InterfaceType = (int)coid.NumberValue;
                else if (column == IfPhysAddress)
                    found.PhysicalAddress = coid.HexValue;
                else if (column == IfAdminStatus)
                    found.AdminStatus = (int)coid.NumberValue;
                else if (column == IfOperStatus)
                    found.OperStatus = (int)coid.NumberValue;
                else if (column == IfName)
                    found.IfName = coid.Value;
                else if (column == IfAlias)
                    found.InterfaceAlias = coid.Value;
                else if (column == IfInErrors)
                    found.Pollers.Add(errorsPoller);
                else if (!found.Pollers.Contains(trafficPoller))
                    found.Pollers.Add(trafficPoller);
            }
            found.Pollers.Add(statusPoller);
            found.Pollers.Add(rediscoveryPoller);
            return found;
        }

        /// <summary>The OID of a column's instance, e.g. (ifDescr, "7") gives "1.3.6.1.2.1.2.2.1.2.7".</summary>
        protected static string CreateOid(string column, string suffix)
        {
            return column + "." + suffix;
        }
    }
}
