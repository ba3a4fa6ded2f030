/*
 * Memory poller that reports BasicMemoryResult as its result type. Inventory reports support only
 * when the node's SysObjectID starts with a fixed OID prefix. A poll logs the call and returns a
 * Success result with total and used memory both set to 0.
 */
using System;
using ValteMex.Common.Snmp;
using ValteMex.Orion.Pollers.Framework;

namespace ValteMex.Orion.Core.Pollers.Memory.SNMP
{
	public class MemoryApresiaAeos : MemoryPollerBase
	{
		public const string PollerType = "N.Memory.SNMP.ApresiaAeos";

		/// <summary>
		/// This reports the value of PollerType.
		/// </summary>
		public override PollerDescription Description
		{
			get
			{
				return new PollerDescription()
				{
					PollerType = PollerType,
					ResultType = typeof(BasicMemoryResult).Name
				};
			}
		}

		protected override PollerResultBase CreateResultInstance()
		{
			return new BasicMemoryResult();
		}

		protected override PollerResultBase DoPoll()
		{
			LogPoll();

			var result = new BasicMemoryResult
			{
				Outcome = ResultState.Success,
				TotalMemory = 0,
				UsedMemory = 0
			};

			return result;
		}

		protected override InventoryPollerResult DoInventory()
		{
			// The trailing dot in the prefix stops a longer sibling number, such as
			// "1.3.6.1.4.1.2780.", from matching.
			if (InventorySettings.SysObjectID.StartsWith("1.3.6.1.4.1.278."))
				return InventoryPollerResult.SupportedResult;

			return InventoryPollerResult.NotSupportedResult;
		}
	}
}
