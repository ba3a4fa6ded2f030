using System.Collections.Generic;
using ValteMex.Net.SNMP;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Pollers.Framework.SNMP;

namespace ValteMex.Orion.Core.Pollers.Memory.SNMP
{
    /// <summary>
    /// Cisco memory poller that derives memory figures from two scalar OIDs.
    /// </summary>
    public class MemoryCiscoGen1 : MemoryCiscoGenBase
    {
        public const string PollerType = "N.Memory.SNMP.CiscoGen1";

        public override PollerDescription Description
        {
            get
            {
                return new PollerDescription
                           {
                               PollerType = PollerType, 
                               ResultType = typeof(CiscoMemoryResult).Name
                           };
            }
        }

        protected override PollerResultBase DoPoll()
        {
            LogPoll();
            // Values are read by position, so oids[0] and oids[1] depend on this request order.
            var oids = GetOids(new List<string> { "1.3.6.1.4.1.9.3.6.6.0", "1.3.6.1.4.1.9.2.1.8.0" });
            var r = new CiscoMemoryResult();
            r.Outcome = ResultState.Success;
            // transform Used and Buffer(Total) in LFU ciscoMemory pool to TotalMemory and UsedMemory respectively
            r.TotalMemory = (double)oids[0].NumberValue;
            // Used memory is the first value minus the second, for example 1000 - 300 = 700.
            r.UsedMemory = r.TotalMemory - (double)oids[1].NumberValue;

            // The basic result is passed on to PollBuffers, which returns the final result.
            return PollBuffers(r);

        }

        protected override InventoryPollerResult DoInventory()
        {
            try
            {
                //Some oids may be not be exposed in some version of image.  However, if
                //one is available these are all supposed to be available.
                GetOids(new List<string> { "1.3.6.1.4.1.9.3.6.6.0", "1.3.6.1.4.1.9.2.1.8.0" });
                return InventoryPollerResult.SupportedResult;
            }
            catch (SnmpResponseException snmpEx)
            {
                // NoSuchObject => not supported result
                // 31002 - SNMP TRAP Error Status: NoSuchObject
                if (snmpEx.ErrorNumber == 31002)
                return InventoryPollerResult.NotSupportedResult;
                throw;
            }

        }
    }
}
