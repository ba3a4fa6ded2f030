/*
 * Polls one required and one optional CPU load OID over SNMP into a MultiCoreCpuLoadResult. During
 * inventory it treats the node as supported when the first OID answers.
 */
using System;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Pollers.Framework.SNMP;

namespace ValteMex.Orion.Core.Pollers.Cpu.SNMP
{
    public class CpuJuniperJunOS : CpuPollerBase
    {
        public const string PollerType = "N.Cpu.SNMP.JuniperJunOS";

        protected override PollerResultBase DoPoll()
        {
            LogPoll();

            var result = new MultiCoreCpuLoadResult { Outcome = ResultState.Failed};

            // Total CPU Usage   1.3.6.1.4.1.2636.3.1.13.1.8.9.1.0.0
            var coid = GetOid("1.3.6.1.4.1.2636.3.1.13.1.8.9.1.0.0");
            result.CpuLoad.Add((Int32)coid.NumberValue);
            try
            {
                // Total CPU Usage   1.3.6.1.4.1.2636.3.1.13.1.8.9.2.0.0
                coid = GetOid("1.3.6.1.4.1.2636.3.1.13.1.8.9.2.0.0");
                result.CpuLoad.Add((Int32)coid.NumberValue);
            }
            catch (SnmpResponseException)
            {
                // this second CPU load OID is optional so absence of it does not mean that poller is not supported by this node
            }
            // At this point CpuLoad holds one or two values, in the order the OIDs were read.
            result.Outcome = ResultState.Success;
            return result;
        }

        public override PollerDescription Description
        {
            get
            {
                return new PollerDescription { PollerType = PollerType, ResultType = typeof(MultiCoreCpuLoadResult).Name };
            }
        }

        protected override PollerResultBase CreateResultInstance()
        {
            return new MultiCoreCpuLoadResult();
        }

        protected override InventoryPollerResult DoInventory()
        {
            try
            {
                GetOid("1.3.6.1.4.1.2636.3.1.13.1.8.9.1.0.0");
                return InventoryPollerResult.SupportedResult;
            }
            catch (SnmpResponseException e)
            {
                // Only a noSuchName error counts as not supported; any other SNMP error is
                // rethrown to the caller.
                if (e.ErrorNumber == (uint)ErrorCodes.SnmpErrorNoSuchName)
                {
                    return InventoryPollerResult.NotSupportedResult;
                }
                throw;
            }
        }
    }
}
