/*
 * Reads sysUpTime over SNMP and reports it in seconds with a UTC timestamp; a value that does not
 * parse as a number gives -1 and NotSupported. Inventory reports support without querying the
 * device.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Pollers.Framework.SNMP;
using ValteMex.Net.SNMP;
using ValteMex.Orion.Core.Pollers.Node.Results;

namespace ValteMex.Orion.Core.Pollers.Node.SNMP
{
    public class NodeUptimePoller : NodePollerBase
    {
        public const string PollerType = "N.Uptime.SNMP.Generic";

        /// <summary>
        /// A single description instance is shared by every poller of this type and returned on
        /// each call.
        /// </summary>
        private static PollerDescription _description = new PollerDescription
        {
            PollerType = NodeUptimePoller.PollerType,
            ResultType = typeof(NodeUptimeResult).Name
        };
        public override PollerDescription Description
        {
            get { return _description; }
        }

        protected override PollerResultBase CreateResultInstance()
        {
            return new NodeUptimeResult();
        }

        protected override PollerResultBase DoPoll(PollerSettingsBase pollerSettings)
        {
            if (log.IsDebugEnabled)
                log.DebugFormat("Job for {0} starting.", Settings.TargetIP);

            NodeUptimeResult result = new NodeUptimeResult();

            List<COID> data = GetOids(new List<string> { "1.3.6.1.2.1.1.3.0" });
            double sysUpTime;

            // Only the first returned entry is read; its raw value is in hundredths of seconds, so
            // 123456 becomes 1234.56 seconds.
            if (!double.TryParse(data[0].Value, out sysUpTime))
            {
                log.DebugFormat("Can't convert sysUpTime [{0}] to double. This device may not support SysUpTime. Value will be set to -1.", data[0].Value);
                sysUpTime = -1;
                result.Outcome = ResultState.NotSupported;
            }
            else
            {
                // Convert from hundredths of seconds to seconds.
                sysUpTime = sysUpTime / 100;
                result.Outcome = ResultState.Success;
            }

            result.SysUptime = sysUpTime;
            // Set on both paths, so a NotSupported result still carries the time it was built.
            result.TimeStamp = DateTime.UtcNow;

            return result;
        }


        /// <summary>
        /// Reports support for every device without sending any request.
        /// </summary>
        protected override InventoryResultBase DoInventory(InventorySettingsBase inventorySettings)
        {
            return new InventoryPollerResult { IsSupported = true, Outcome = ResultState.Success };
        }
    }
}
