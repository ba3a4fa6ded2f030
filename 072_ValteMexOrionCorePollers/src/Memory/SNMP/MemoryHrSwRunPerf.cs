using System;
using System.Collections.Generic;
using ValteMex.Logging;
using ValteMex.Orion.Core.Common.Models;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Net.SNMP;

namespace ValteMex.Orion.Core.Pollers.Memory.SNMP
{
	public class MemoryHrSwRunPerf : SingleMemoryPollerBase
    {
		public const string PollerType = "N.Memory.SNMP.HrSwRunPerf";
	
		public MemoryHrSwRunPerf()
			: base(PollerType)
		{ }

		protected override PollerResultBase DoPoll()
		{
			LogPoll();
			var result = new BasicMemoryResult();

			// 1.3.6.1.2.1.25.2.2.0 	hrMemorySize

			result.TotalMemory = ((double) GetOid("1.3.6.1.2.1.25.2.2.0").NumberValue) * 1024.0; // don't forget: we have to multiple to get original size
			log.DebugFormat("TargetID = {0}, TotalMemory = {1}", Settings.TargetIP, result.TotalMemory);
			// http://net-snmp.sourceforge.net/dev/mibs/HOST-RESOURCES-MIB.txt Host perfomance info
			// will be used as UsedMemory {hrSWRunPerfMem}
			double usedMemory = 0;
			// Each row of this subtree is one process's memory in kilobytes, so their sum is
			// treated as used memory.
			var data = GetSubTree("1.3.6.1.2.1.25.5.1.1.2."); // {hrSWRunPerfMem} last row in table hrSWRunPerfTable  - The total amount of real system memory allocated to this process.
			foreach (var coid in data)
			{
				usedMemory = usedMemory + (double)coid.NumberValue;
			}

			// Converts kilobytes to bytes. For example, a sum of 2048 becomes 2097152.
			result.UsedMemory = usedMemory*1024; // don't forget: we have to multiple to get original size
			log.DebugFormat("TargetID = {0}, UsedMemory = {1}", Settings.TargetIP, result.UsedMemory);
			result.Outcome = ResultState.Success;			
			return result;
		}

		protected override InventoryPollerResult DoInventory()
		{
			try
			{
				GetOid("1.3.6.1.2.1.25.2.2.0");
				var data = GetNextOids(new List<string> { "1.3.6.1.2.1.25.5.1.1.2." });
				// Supported only if the next OID after the column prefix still lies inside that
				// column, meaning at least one process row exists.
				if (data.Count == 1 && data[0].OID.StartsWith("1.3.6.1.2.1.25.5.1.1.2.", StringComparison.OrdinalIgnoreCase))
				{
					return InventoryPollerResult.SupportedResult;
				}
				return InventoryPollerResult.NotSupportedResult;
			}
			catch (Orion.Pollers.Framework.SNMP.SnmpResponseException ex)
			{
				// Error 31002 from either request is treated as the device not supporting these
				// objects. Any other SNMP error propagates.
				if (ex.ErrorNumber == 31002)
				{
					return InventoryPollerResult.NotSupportedResult;
				}
				throw;
			}
		}
    }

}
