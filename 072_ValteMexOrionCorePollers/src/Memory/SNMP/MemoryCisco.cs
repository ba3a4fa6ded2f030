using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Pollers.Framework.SNMP;
using ValteMex.Net.SNMP;
using System;
using System.Collections.Generic;

namespace ValteMex.Orion.Core.Pollers.Memory.SNMP
{
    /// <summary>
    /// Base class for Cisco Gen1-3 pollers
    /// </summary>
    public abstract class MemoryCiscoGenBase : MemoryPollerBase
    {
        public const string UsedMemOID = OIDs.Memory.Cisco.CiscoMemoryPoolUsed;
        public const string FreeMemOID = OIDs.Memory.Cisco.CiscoMemoryPoolFree;

        /// <summary>
        /// Creates new instance of poller result
        /// </summary>
        /// <returns>New poller result</returns>
        protected override PollerResultBase CreateResultInstance()
        {
            return new CiscoMemoryResult();
        }
        /// <summary>
        /// Poll buffer info
        /// </summary>
        /// <param name="result">Poller result</param>
        /// <returns>Poller result with buffer info</returns>
        public CiscoMemoryResult PollBuffers(CiscoMemoryResult result)
        {
            // The same result object is filled and returned, so a null would have nothing to
            // attach buffers to.
            if (result == null)
                throw new ArgumentNullException("result");

            try
            {
                var oids = GetOids(new List<string>
				                	{
				                		Oids.CiscoBufferBgMiss, Oids.CiscoBufferHgMiss, Oids.CiscoBufferLgMiss,
				                		Oids.CiscoBufferMdMiss, Oids.CiscoBufferNoMem, Oids.CiscoBufferSmMiss
				                	});
                // Values are read by position, so this order must match the request list above:
                // Bg, Hg, Lg, Md, NoMem, Sm.
                result.Buffers = new CiscoBufferResult
				                 	{
				                 		BufferBgMiss = (double) oids[0].NumberValue,
				                 		BufferHgMiss = (double) oids[1].NumberValue,
				                 		BufferLgMiss = (double) oids[2].NumberValue,
				                 		BufferMdMiss = (double) oids[3].NumberValue,
				                 		BufferNoMem = (double) oids[4].NumberValue,
				                 		BufferSmMiss = (double) oids[5].NumberValue,
				                 	};
            }
            catch (SnmpResponseException snmpException)
            {
                // If the device lacks buffer OIDs (31002), the memory result is still returned
                // without Buffers.
                if (snmpException.ErrorNumber != 31002) 
                    throw;
            }
            return result;
        }
        public static class Oids
        {
            public const string CiscoBufferNoMem = "1.3.6.1.4.1.9.2.1.47.0"; //Count of no memory for more buffer requests
            public const string CiscoBufferSmMiss = "1.3.6.1.4.1.9.2.1.19.0"; //Count of small buffer misses
            public const string CiscoBufferMdMiss = "1.3.6.1.4.1.9.2.1.27.0"; //Count of middle buffer misses
            public const string CiscoBufferBgMiss = "1.3.6.1.4.1.9.2.1.35.0";
            public const string CiscoBufferLgMiss = "1.3.6.1.4.1.9.2.1.43.0";
            public const string CiscoBufferHgMiss = "1.3.6.1.4.1.9.2.1.67.0";
        }
    }
	/// <summary>
	/// Memory poller for Cisco Gen3 devices
	/// </summary>
	/// <remarks>
	/// http://www.oidview.com/mibs/9/CISCO-MEMORY-POOL-MIB.html
	/// </remarks>
    public class MemoryCiscoGen3SystemMemory : MemoryCiscoGenBase
    {
        /// <summary>
        /// Unique identifier of the poller
        /// </summary>
        public new const string PollerType = "N.Memory.SNMP.CiscoGen3SystemMemory";

        /// <summary>
        /// 'System memory'
        /// </summary>
        private const string SystemMemoryPool = "System memory";

        public override PollerDescription Description
        {
            get
            {
				return new PollerDescription()
				{
					PollerType = PollerType,
					ResultType = typeof(CiscoMemoryResult).Name,
				};
            }
        }
        /// <summary>
        /// Creates new instance of poller result
        /// </summary>
        /// <returns>New poller result</returns>
        protected override PollerResultBase CreateResultInstance()
        {
            return new CiscoMemoryResult();
        }
		/// <summary>
		/// Polls memory usage information
		/// </summary>
		/// <returns>Poller result</returns>
        protected override PollerResultBase DoPoll()
        {
            LogPoll();
            // This column holds pool names; the row index of the "System memory" pool selects the
            // free and used values below.
            var pools = GetSubTree("1.3.6.1.4.1.9.9.48.1.1.1.2");
            if (pools.Count == 0)
            {
                return new CiscoMemoryResult(){Outcome = ResultState.Unreachable};
            }
            int sysPoolIndex = 0;
            foreach (COID pool in pools)
            {
                if (string.Equals(pool.Value, SystemMemoryPool, StringComparison.OrdinalIgnoreCase))
                {
                    sysPoolIndex = SnmpHelper.GetIndexFromOid(pool);
                    break;
                }
            }
            // Index 0 means no pool named "System memory" was found, since it is the initial
            // value.
            if (sysPoolIndex == 0)
            {
                return new CiscoMemoryResult() { Outcome = ResultState.Unreachable };
            }
            // Column 6 is free and column 5 is used, so total is their sum, e.g. 300 free plus 700
            // used gives 1000 total.
            var data = GetOid("1.3.6.1.4.1.9.9.48.1.1.1.6." + sysPoolIndex);
            var free = data.NumberValue;
            data = GetOid("1.3.6.1.4.1.9.9.48.1.1.1.5." + sysPoolIndex);
            var used = data.NumberValue;
            var result = new CiscoMemoryResult()
                             {
                                 Outcome = ResultState.Success,
                                 TotalMemory = (double) (free + used),
                                 UsedMemory = (double) used
                             };
            // Buffer counters are added afterwards; if they are unsupported the memory figures
            // still go out.
            return PollBuffers(result);
        }
        /// <summary>
        /// This is intended to grab the information from the machine that the poller will need at poll time to determine if that machine is supported.
        /// </summary>
        /// <returns>Discovered Inventory result populated with values from the inventory process.</returns>
		protected override InventoryPollerResult DoInventory()
		{
			try
			{
                //check that the system memory pool is present
			    var pools = this.GetSubTree("1.3.6.1.4.1.9.9.48.1.1.1.2");
			    // Inventory checks the pool by name, the same rule DoPoll uses, so a supported
			    // device will not fail polling on a missing pool.
			    if (!pools.Exists(o => o.Value.Equals(SystemMemoryPool, StringComparison.OrdinalIgnoreCase)))
			    {
                    return InventoryPollerResult.NotSupportedResult;
			    }

				// Each GetNext must stay within its requested column to show the free and used
				// columns exist.
				var response = GetNextOids(new List<string> { "1.3.6.1.4.1.9.9.48.1.1.1.6", "1.3.6.1.4.1.9.9.48.1.1.1.5" });
				if (response.Count == 2 && response[0].OID.StartsWith("1.3.6.1.4.1.9.9.48.1.1.1.6", StringComparison.OrdinalIgnoreCase) &&
					response[1].OID.StartsWith("1.3.6.1.4.1.9.9.48.1.1.1.5", StringComparison.OrdinalIgnoreCase))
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
    }
}
