/*
 * Reads memory from SNMP as a total in MB and a used percentage. An optional second pair of the
 * same form is added on top, and both sums are returned in bytes as a BasicMemoryResult.
 * DoInventory probes the first pair to decide whether the node is supported.
 */
using System;
using System.Collections.Generic;
using ValteMex.Net.SNMP;
using ValteMex.Orion.Pollers.Framework.SNMP;
using ValteMex.Orion.Pollers.Framework;

namespace ValteMex.Orion.Core.Pollers.Memory.SNMP
{
    public class MemoryJuniperJunOS: MemoryPollerBase
    {
        public const string PollerType = "N.Memory.SNMP.JuniperJunOS";

        protected override PollerResultBase DoPoll()
        {
            LogPoll();

            double totalMemory = 0;
            double usedMemory = 0;

            List<COID> coids = GetOids(new List<string> 
            { 
                "1.3.6.1.4.1.2636.3.1.13.1.15.9.1.0.0", 
                "1.3.6.1.4.1.2636.3.1.13.1.11.9.1.0.0"
            });

            // first one is the total, second one is the used percentage
            totalMemory = Convert.ToDouble(coids[0].NumberValue);
            // Used memory is a share of the total. For example, a total of 512 at 40 gives 204.8
            // MB used.
            usedMemory = (Convert.ToDouble(coids[1].NumberValue) / 100.0) * totalMemory;

            double mem2flash = 0;

            try
            {
                // The second pair is optional. An SnmpResponseException from it is swallowed and
                // leaves the first pair's figures as they are.
                coids = GetOids(new List<string>
                    {
                        "1.3.6.1.4.1.2636.3.1.13.1.15.9.2.0.0",
                        "1.3.6.1.4.1.2636.3.1.13.1.11.9.2.0.0"
                    }, true);

                // first one is the total, second one is the used percentage
                mem2flash = Convert.ToDouble(coids[0].NumberValue);
                totalMemory += mem2flash;
                // The pairs are summed. For example, 512 MB at 40% plus 256 MB at 50% gives 768 MB
                // total and 332.8 MB used, which becomes 805306368 and 348966092.8 bytes.
                usedMemory += ((Convert.ToDouble(coids[1].NumberValue) / 100.0) * mem2flash);
            }
            catch (SnmpResponseException) { }

            // create result instance
            return new BasicMemoryResult
                {
                    Outcome = ResultState.Success,
                    TotalMemory = totalMemory * 1048576.0, // convert MB to Bytes
                    UsedMemory = usedMemory * 1048576.0 // convert MB to Bytes
                };
        }

        public override PollerDescription Description
        {
            // Each read builds a new PollerDescription that names BasicMemoryResult as the result
            // type.
            get { return new PollerDescription { PollerType = PollerType, ResultType = typeof(BasicMemoryResult).Name }; }
        }

        protected override PollerResultBase CreateResultInstance()
        { 
            return new BasicMemoryResult();
        }

        protected override InventoryPollerResult DoInventory()
        {
            try
            {
                // The values are discarded. The probe only checks whether the first pair can be
                // read.
                GetOids(new List<string> { "1.3.6.1.4.1.2636.3.1.13.1.15.9.1.0.0", "1.3.6.1.4.1.2636.3.1.13.1.11.9.1.0.0" });
                return InventoryPollerResult.SupportedResult;
            }
            catch (SnmpResponseException x)
            {
                // Error 31002 marks the node as not supported. Every other SNMP error propagates.
                if (x.ErrorNumber == 31002)
                    return InventoryPollerResult.NotSupportedResult;
                else
                    throw;
            }
        }
    }
}
