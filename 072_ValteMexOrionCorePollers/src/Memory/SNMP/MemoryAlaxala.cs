using ValteMex.Net.SNMP;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Pollers.Framework.SNMP;
using System;
using System.Collections.Generic;

namespace ValteMex.Orion.Core.Pollers.Memory.SNMP
{
    /// <summary>
    /// Poller that provides memory utilization for device Alaxala
    /// </summary>
    public abstract class AlaxalaMemoryPollerBase : MemoryPollerBase
    { 
		private string pollerType;
		private string totalMemoryOid;
		private string usedMemoryOid;

		public abstract string SysObjectID { get; }

        public AlaxalaMemoryPollerBase(string pollerType, string totalMemoryOid, string usedMemoryOid)
        {
			// Only pollerType is required; the OID prefixes are not checked here.
			if (string.IsNullOrEmpty(pollerType))
				throw new ArgumentNullException("pollerType");
			
            this.pollerType = pollerType;
			this.totalMemoryOid = totalMemoryOid;
			this.usedMemoryOid = usedMemoryOid;
        }

        /// <summary>
        /// Creates new instance of poller result
        /// </summary>
        /// <returns>New poller result</returns>
        protected override PollerResultBase CreateResultInstance()
        {
            return new BasicMemoryResult();
        }

        /// <summary>
        /// Description of poller
        /// </summary>
        public override PollerDescription Description
        {
            get
            {
                return new PollerDescription()
                {
                    PollerType = pollerType,
                    ResultType = typeof(BasicMemoryResult).Name,
                };
            }
        }

        /// <summary>
        /// Does poll
        /// </summary>
        /// <returns>Poll result</returns>
        protected override PollerResultBase DoPoll()
        {
            this.LogPoll();

            var totalMemory = 0.0d;
            // Rows are summed across the subtree, so a device with several memory entries reports
            // their total; non-positive rows are skipped. The same kilobyte-to-byte conversion is
            // applied to both total and used values.
            foreach (COID item in GetSubTree(totalMemoryOid))
            {
                double totalMemoryValue = RecomputeFreeMemory((double)item.NumberValue);
				if (totalMemoryValue > 0)
					totalMemory += totalMemoryValue;
			}

			var usedMemory = 0.0d;
			foreach (COID item in GetSubTree(usedMemoryOid))
			{
				double usedMemoryValue = RecomputeFreeMemory((double)item.NumberValue);
				if (usedMemoryValue > 0)
					usedMemory += usedMemoryValue;
			}

            // Success needs both totals above zero, so a device reporting zero used memory is
            // marked Unreachable.
            return new BasicMemoryResult()
            {
                Outcome = (totalMemory > 0 && usedMemory > 0) ? ResultState.Success : ResultState.Unreachable,
                TotalMemory = totalMemory,
                UsedMemory = usedMemory,
            };
        }
        /// <summary>
        /// Does inventory
        /// </summary>
        /// <returns>Inventory result</returns>
		protected override InventoryPollerResult DoInventory()
		{
			try
			{
				// When SysObjectID is set, the device's SysObjectID must begin with it; the
				// missing-dot correction keeps the prefix comparison aligned with the dotted
				// prefix.
				if (!string.IsNullOrEmpty(SysObjectID) && !SnmpHelper.CorrectMissingDotInOID(this.InventorySettings.SysObjectID).StartsWith(SysObjectID, StringComparison.OrdinalIgnoreCase))
					return InventoryPollerResult.NotSupportedResult;

				// GetNext on each prefix must land inside that same prefix; otherwise the walk
				// left the table and the columns are absent.
				var response = GetNextOids(new List<string> { totalMemoryOid, usedMemoryOid });
				if (response.Count == 2 && response[0].OID.StartsWith(totalMemoryOid, StringComparison.OrdinalIgnoreCase) && response[1].OID.StartsWith(usedMemoryOid, StringComparison.OrdinalIgnoreCase))
				{
					return InventoryPollerResult.SupportedResult;
				}
				return InventoryPollerResult.NotSupportedResult;
			}
			catch (SnmpResponseException snmpException)
			{
				// none supported OID -> inventory will finish normally with not supported result
				if (snmpException.ErrorNumber == 31002)
				{
					return InventoryPollerResult.NotSupportedResult;
				}
				throw;
			}
		}

        /// <summary>
        /// Right way how to convert used memory
        /// </summary>
        /// <param name="value">Original value</param>
        /// <returns>Converted value</returns>
        public virtual double RecomputeUsedMemory(double value)
        {
            return value*1024;
        }
		
        /// <summary>
        /// Right way how to convert free memory
        /// </summary>
        /// <param name="value">Original value</param>
        /// <returns>Converted value</returns>
        public virtual double RecomputeFreeMemory(double value)
        {
            return value * 1024;
        }
    }

    /// <summary>
    /// Poller for Alaxala 3640s device. Uses SNMP interface.
    /// </summary>
    public class MemoryAlaxala3640s : AlaxalaMemoryPollerBase
    {
        /// <summary>
        /// Default Alaxala3640s Memory Poller Type.
        /// </summary>
        public const string PollerType = "N.Memory.SNMP.Alaxala3640s";

		public override string SysObjectID
		{
			get
			{
				// The trailing dot keeps the prefix match from accepting sibling IDs that merely
				// share leading digits, e.g. ...2.110.
				return "1.3.6.1.4.1.21839.1.2.11.";
			}
	}

        /// <summary>
        /// Initializes a new instance of the <see cref="T:MemoryAlaxala3640s"/> class.
        /// </summary>
        public MemoryAlaxala3640s()
			: base(PollerType, "1.3.6.1.4.1.21839.2.2.11.2.1.2.1.7.", "1.3.6.1.4.1.21839.2.2.11.2.1.2.1.8.")
        {
        }
    }
}
