using System;
using System.Collections.Generic;
using System.Linq;
using ValteMex.Net.SNMP;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Core.Pollers.Topology.Results;

namespace ValteMex.Orion.Core.Pollers.Topology.SNMP
{
    /// <summary>
    /// Collects CDP neighbours from the cache table, indexed by local ifIndex and device index.
    /// </summary>
    public class CdpTopology : TopologyPollerBase
    {
        public const string PollerType = "N.Topology_CDP.SNMP.cdpCacheTable";

        public override PollerDescription Description => new PollerDescription
        {
            PollerType = PollerType,
            ResultType = typeof(NodeCdpResult).Name
        };

        protected override PollerResultBase CreateResultInstance()
        {
            return new NodeCdpResult();
        }

        protected override PollerResultBase DoPoll(PollerSettingsBase pollerSettings)
        {
            LogPoll();

            var result = new NodeCdpResult { Outcome = ResultState.Down };
            var all = GetTable(new[]
                {
                    OIDs.Topology.Cdp.cdpCacheAddressType,
                    OIDs.Topology.Cdp.cdpCacheAddress,
                    OIDs.Topology.Cdp.cdpCacheDeviceId,
                    OIDs.Topology.Cdp.cdpCacheDevicePort
                });
            result.Items = new CdpTopologyItem[all[0].Length];
            for (var i = 0; i < all[0].Length; i++)
            {
                var address = all[2][i];
                result.Items[i] = new CdpTopologyItem
                {
                    IfIndex = int.Parse(all[0][i].OID.Split('.')[0]),
                    CacheAddressType = all[1][i] != null ? Convert.ToInt32(all[1][i].NumberValue) : 0,
                    // An IPv4 cache address is four octets; others are kept as hex.
                    IpAddress = address == null ? string.Empty
                        : address.HexValue.Length == 8 ? string.Join(".", Enumerable.Range(0, 4).Select(b => Convert.ToInt32(address.HexValue.Substring(b * 2, 2), 16)))
                        : address.HexValue,
                    DeviceId = all[3][i] != null ? all[3][i].Value : string.Empty,
                    DevicePort = all[4][i] != null ? all[4][i].Value : string.Empty
                };
            }
            if (result.Items.Length > 0)
            {
                result.Outcome = ResultState.Success;
            }
            else
            {
                result.Outcome = ResultState.Failed;
                result.Error = new ResultError(ResultErrorType.DataProcessingFailure, "No CDP entries were collected from device");
            }
            return result;
        }

        protected override InventoryResultBase DoInventory(InventorySettingsBase inventorySettings)
        {
            try
            {
                // Supported when the device ID column of the cache table has a row.
                var oidList = GetNextOids(new List<string> { OIDs.Topology.Cdp.cdpCacheDeviceId });
                return oidList.Any(oid => oid.OID.StartsWith(OIDs.Topology.Cdp.cdpCacheDeviceId))
                    ? InventoryPollerResult.SupportedResult
                    : InventoryPollerResult.NotSupportedResult;
            }
            catch (ValteMex.Orion.Pollers.Framework.SNMP.SnmpResponseException e)
            {
                if (e.ErrorNumber == 31002)
                    return InventoryPollerResult.NotSupportedResult;
                throw;
            }
        }
    }
}
