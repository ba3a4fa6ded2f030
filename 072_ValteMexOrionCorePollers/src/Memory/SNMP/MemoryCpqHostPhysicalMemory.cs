/*
 * Polls physical memory from two parallel SNMP subtrees, one of sizes and one of free amounts,
 * both in MB. DoPoll walks both subtrees, pairs their entries by position, sums the usable pairs
 * and converts the totals to bytes. DoInventory rejects devices whose sysObjectID equals the
 * net-snmp agent OID. Otherwise it issues a get-next for each column and checks that each answer
 * stays under the OID that was requested.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using ValteMex.Net.SNMP;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Pollers.Framework.SNMP;

namespace ValteMex.Orion.Core.Pollers.Memory.SNMP
{
    //Returned size and free memory are in MB.
    
    public class MemoryCpqHostPhysicalMemory : MemoryPollerBase
    {
        public const string PollerType = "N.Memory.SNMP.CpqHostPhysicalMemory";

        protected override PollerResultBase CreateResultInstance()
        {
            return new BasicMemoryResult();
        }

        public override PollerDescription Description
        {
            get
            {
                return new PollerDescription { PollerType = PollerType, ResultType = typeof(BasicMemoryResult).Name };
            }
        }


        protected override PollerResultBase DoPoll()
        {
            this.LogPoll();

            // Outcome starts as Failed and changes to Success only after both subtrees line up and
            // the sums are computed.
            var result = new BasicMemoryResult() { Outcome = ResultState.Failed };			

			List<COID> sizes = GetSubTree("1.3.6.1.4.1.232.11.2.13.1.");
			List<COID> freeMem = GetSubTree("1.3.6.1.4.1.232.11.2.13.2.");

			//Sanity check, these numbers should never really be off
			if ((sizes.Count != freeMem.Count) || sizes.Count == 0)
			{
				// Mismatched counts mean the entries cannot be paired by index, and an empty walk
				// leaves nothing to sum; in both cases the error uses uint.MaxValue as its code
				// and is logged.
				string outMessage = string.Format("Unable to compute memory for {0}, cpqHoPhysicalMemorySize.Count:{1} != cpqHoPhysicalMemoryFree.Count:{2} or no values returned", this.Settings.TargetIP, sizes.Count, freeMem.Count);
				result.Outcome = ResultState.Failed;
				result.Error = new ResultError(uint.MaxValue, outMessage);				
				log.Error(outMessage);
                return result;
			}
			else
			{
				result.TotalMemory = 0;
				double freeData = 0;
				// Example: sizes 2048 and 0 with free 512 and 0 skip the empty second slot, giving
				// 2048 MB total and 1536 MB used. A slot with a positive size but zero free memory
				// is skipped as well.
				for (int i = 0; i < sizes.Count; i++)
				{
					double tm = Convert.ToDouble(sizes[i].NumberValue);
					double fm = Convert.ToDouble(freeMem[i].NumberValue);
					//only sum these item if tm and fm >0, sometimes there's a second mem slot, but nothing is in it
					if ((tm > 0) && (fm > 0))
					{
						result.TotalMemory += tm;
						freeData += fm;
					}
				}
 	            result.UsedMemory = result.TotalMemory - freeData;

               //result is in MB, converted to bytes here
                result.TotalMemory = (result.TotalMemory*1024.0*1024.0);
                // In the example, 1536 MB used becomes 1610612736 bytes and 2048 MB total becomes
                // 2147483648 bytes.
                result.UsedMemory = (result.UsedMemory*1024.0*1024.0);
                result.Outcome = ResultState.Success;				                
			}
            return result;
        }

        protected override InventoryPollerResult DoInventory()
        {
            try
            {
                //F10 incorrectly shows this OID as correct in some firmware versions - ignore this result
                if (SnmpHelper.CorrectMissingDotInOID(InventorySettings.SysObjectID).Equals(OIDs.AppManager.net_snmp, StringComparison.OrdinalIgnoreCase))
                    return InventoryPollerResult.NotSupportedResult;

                var oidsToCheck = new List<string> { OIDs.Memory.Cpq.cpqHoPhysicalMemorySize, OIDs.Memory.Cpq.cpqHoPhysicalMemoryFree };
                List<COID> oids = GetNextOids(oidsToCheck);

                // Get-next returns the next OID after each one requested, so a prefix match shows
                // that the column exists; exactly two answers are required, matched to the order
                // of the request.
                bool memorySizeCorrect = oids.Count == 2 && oids[0].OID.StartsWith(OIDs.Memory.Cpq.cpqHoPhysicalMemorySize, StringComparison.OrdinalIgnoreCase);
                bool freeMemoryCorrect = oids.Count == 2 && oids[1].OID.StartsWith(OIDs.Memory.Cpq.cpqHoPhysicalMemoryFree, StringComparison.OrdinalIgnoreCase);

                if(memorySizeCorrect && freeMemoryCorrect)
                {
                    return InventoryPollerResult.SupportedResult;
                }

                return InventoryPollerResult.NotSupportedResult;
            }
            catch (SnmpResponseException ex)
            {
                // A not-found response means the columns are absent, so the device is reported as
                // unsupported; any other SNMP error is rethrown to the caller.
                if (ex.ErrorNumber == ResponseCodes.Snmp.RequestedOIDNotFound)
                    return InventoryPollerResult.NotSupportedResult;

                throw;
            }
        }
    }
}
