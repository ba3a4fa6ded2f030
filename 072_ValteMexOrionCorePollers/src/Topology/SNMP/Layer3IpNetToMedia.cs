/*
 * Reads the ipNetToMedia table over SNMP and turns each row into a Layer3TopologyItem with
 * interface index, MAC, IP address and type. DoPoll starts from a Down result and marks it Success
 * only when at least one row was built; otherwise it attaches a data-processing error. DoInventory
 * sends one get-next on the table's first column and reports support when the reply stays inside
 * that column.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Collections = System.Collections;
using System.Management;
using System.Security;
using System.Security.Cryptography;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Net.SNMP;
using ValteMex.Orion.Core.Pollers.Topology.Results;

namespace ValteMex.Orion.Core.Pollers.Topology.SNMP
{
    public class Layer3IpNetToMedia : TopologyPollerBase
    {
        public const string PollerType = "N.Topology_Layer3.SNMP.ipNetToMedia";

        public override PollerDescription Description => new PollerDescription
        {
            PollerType = PollerType,
            ResultType = typeof(NodeLayer3Result).Name
        };

        protected SnmpInventorySettings InventorySettings { get; set; }

        protected override PollerResultBase CreateResultInstance()
        {
            return new NodeLayer3Result();
        }

        protected override PollerResultBase DoPoll(PollerSettingsBase pollerSettings)
        {
            LogPoll();

            var result = new NodeLayer3Result { Outcome = ResultState.Down }; // assume worst case
            // Column 0 of the returned table gives the row count, and columns 1 to 4 are read in
            // the order of the OIDs requested here, so each index below is one higher than its
            // position in this array.
            var all = GetTable(new [] { "1.3.6.1.2.1.4.22.1.1", "1.3.6.1.2.1.4.22.1.2", "1.3.6.1.2.1.4.22.1.3", "1.3.6.1.2.1.4.22.1.4" });
            result.Items = new Layer3TopologyItem[all[0].Length];
            if (all.Length > 0)
            {
                for (var i = 0; i < all[0].Length; i++)
                {
                    // A missing cell becomes 0 for numbers or an empty string for text, so one gap
                    // does not drop the whole row.
                    result.Items[i] = new Layer3TopologyItem
                    {
                        IfIndex = all[1][i] != null ? Convert.ToInt32(all[1][i].NumberValue) : 0,
                        MacAddress = all[2][i] != null ? all[2][i].HexValue : string.Empty,
                        IpAddress = all[3][i] != null ? all[3][i].Value : string.Empty,
                        Type = all[4][i] != null ? Convert.ToInt32(all[4][i].NumberValue) : 0
                    };
                }
            }

            if (result.Items.Length > 0)
            {
                result.Outcome = ResultState.Success;
            }
            else
            {
                result.Error = new ResultError(ResultErrorType.DataProcessingFailure, "No L3 entries were collected from device");
            }

            return result;
        }


        protected override InventoryResultBase DoInventory(InventorySettingsBase inventorySettings)
        {
            InventorySettings = SettingsHelper.ValidateInventorySettings<SnmpInventorySettings>(inventorySettings);
            try
            {
                var oidList = GetNextOids(new List<string> { "1.3.6.1.2.1.4.22.1.1" });
                if (oidList.Any(oid => oid.OID.StartsWith("1.3.6.1.2.1.4.22.1.1")))
                    return InventoryPollerResult.SupportedResult;
            }
            catch (ValteMex.Orion.Pollers.Framework.SNMP.SnmpResponseException e)
            {
                // SNMP error 31002 is reported as not supported; any other SNMP error propagates
                // to the caller.
                if (e.ErrorNumber == 31002)
                    return InventoryPollerResult.NotSupportedResult;
                else
                    throw;
            }
            // Reached when get-next returns nothing inside the probed column.
            return InventoryPollerResult.NotSupportedResult;
        }


    }
}
