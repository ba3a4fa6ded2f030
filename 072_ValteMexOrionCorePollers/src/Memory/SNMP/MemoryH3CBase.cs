/*
 * Computes total and used memory over a device's module and CPU entities from two vendor columns
 * given by a subclass: total size per row and percent used per row. The constructor normalizes
 * both column OIDs once. DoPoll walks the entity class column to pick indexes, walks both memory
 * columns, pairs their rows by position, and sums only the rows whose index was picked.
 * DoInventory checks that such entities exist and that both columns answer a get-next within
 * themselves. Each missing-data case in DoPoll returns an Errored result rather than throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValteMex.Net.SNMP;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Pollers.Framework.SNMP;

namespace ValteMex.Orion.Core.Pollers.Memory.SNMP
{
	public class MemoryH3CBase : MemoryPollerBase
	{
		public string OidMemoryPercentUsed { get; private set; }

		public string OidTotalMemorySize { get; private set; }

		public string MemoryPollerType { get; private set; }

		protected override PollerResultBase CreateResultInstance()
		{
			return new BasicMemoryResult();
		}

		/// <summary>
		/// Both OIDs pass through SnmpHelper.CorrectMissingDotInOID once here, and the stored forms
		/// serve as walk roots in DoPoll and as StartsWith prefixes in DoInventory.
		/// </summary>
		protected MemoryH3CBase(string oidPercentMem, string oidTotalMemory, string pollerType)
		{
			this.OidMemoryPercentUsed = SnmpHelper.CorrectMissingDotInOID(oidPercentMem);
			this.OidTotalMemorySize = SnmpHelper.CorrectMissingDotInOID(oidTotalMemory);
			this.MemoryPollerType = pollerType;
		}

		public override PollerDescription Description
        {
            get
            {
                return new PollerDescription()
                {
                    PollerType = this.MemoryPollerType,
                    ResultType = typeof(BasicMemoryResult).Name
                };
            }
        }

		protected override PollerResultBase DoPoll()
		{
			PollerResultBase pollerResultBase;
			BasicMemoryResult basicMemoryResult = new BasicMemoryResult()
			{
				Outcome = ResultState.Success
			};
			// Collects the OID index of every entity-class row whose value equals the Module or
			// Cpu class constant; these indexes filter the memory rows below.
			List<int> moduleIndexes = (
				from p in this.GetSubTree("1.3.6.1.2.1.47.1.1.1.1.5.")
				where (p.NumberValue == OIDs.entPhysicalClass_Module ? true : p.NumberValue == OIDs.entPhysicalClass_Cpu)
				select SnmpHelper.GetIndexFromOid(p)).ToList<int>();
			if (moduleIndexes.Count == 0)
			{
				basicMemoryResult.Outcome = ResultState.Errored;
				basicMemoryResult.Error = new ResultError(4000, "No modules with class 9 or 12 were found");
				pollerResultBase = basicMemoryResult;
			}
			else
			{
				List<COID> totalSizeOids = this.GetSubTree(this.OidTotalMemorySize);
				if (totalSizeOids.Count == 0)
				{
					basicMemoryResult.Outcome = ResultState.Errored;
					basicMemoryResult.Error = new ResultError(4000, "Missing total memory size OIDs");
					pollerResultBase = basicMemoryResult;
				}
				else
				{
					List<COID> percentUsedOids = this.GetSubTree(this.OidMemoryPercentUsed);
					if (percentUsedOids.Count == 0)
					{
						basicMemoryResult.Outcome = ResultState.Errored;
						basicMemoryResult.Error = new ResultError(4000, "Missing percent memory used OIDs");
						pollerResultBase = basicMemoryResult;
					}
					else
					{
						// Rows are paired by list position, so differing counts cannot be matched
						// and the result errors with code uint.MaxValue and the target IP in the
						// message.
						if (totalSizeOids.Count != percentUsedOids.Count)
						{
							string message = string.Format("Unable to compute memory for {0}, OidTotalMemorySize.Count:{1} != OidMemoryPercentUsed.Count:{2}", this.Settings.TargetIP, totalSizeOids.Count, percentUsedOids.Count);
							basicMemoryResult.Outcome = ResultState.Errored;
							basicMemoryResult.Error = new ResultError(uint.MaxValue, message);
							pollerResultBase = basicMemoryResult;
						}
						else
						{
							// Totals are reset here because the loop below accumulates into them
							// with +=.
							basicMemoryResult.TotalMemory = 0;
							basicMemoryResult.UsedMemory = 0;
							for (int i = 0; i < totalSizeOids.Count; i++)
							{
								// Only the index of the total-size row is checked, and the percent
								// row at the same position is taken as belonging to the same
								// entity.
								if (moduleIndexes.Contains(SnmpHelper.GetIndexFromOid(totalSizeOids[i])))
								{
									double totalSize = Convert.ToDouble(totalSizeOids[i].NumberValue);
									double percentUsed = Convert.ToDouble(percentUsedOids[i].NumberValue);
									basicMemoryResult.TotalMemory += totalSize;
									// Used memory is size / 100 * percent; for example, rows of
									// 1000 at 25% and 2000 at 50% give TotalMemory 3000 and
									// UsedMemory 250 + 1000 = 1250.
									basicMemoryResult.UsedMemory += totalSize / 100 * percentUsed;
								}
							}
							pollerResultBase = basicMemoryResult;
						}
					}
				}
			}
			return pollerResultBase;
		}

		protected override InventoryPollerResult DoInventory()
		{
			InventoryPollerResult inventoryPollerResult;
			try
			{
				List<COID> list = this.GetSubTree("1.3.6.1.2.1.47.1.1.1.1.5.");
				// Without at least one Module or Cpu entity the device is not supported, and the
				// memory columns are not queried.
				if (!list.Any<COID>((COID n) => (n.NumberValue == OIDs.entPhysicalClass_Module ? true : n.NumberValue == OIDs.entPhysicalClass_Cpu)))
				{
					inventoryPollerResult = InventoryPollerResult.NotSupportedResult;
				}
				else
				{
					list = base.GetNextOids(new List<string>()
                        {
                            this.OidTotalMemorySize,
                            this.OidMemoryPercentUsed
                        });
					// Support needs two answers: the first under the total-size column and the
					// second under the percent column.
					inventoryPollerResult = (list.Count != 2 || !list[0].OID.StartsWith(this.OidTotalMemorySize, StringComparison.OrdinalIgnoreCase) || !list[1].OID.StartsWith(this.OidMemoryPercentUsed, StringComparison.OrdinalIgnoreCase) ? InventoryPollerResult.NotSupportedResult : InventoryPollerResult.SupportedResult);
				}
			}
			catch (SnmpResponseException snmpResponseException)
			{
				// Error 31002 means NotSupported; any other SNMP response error is rethrown.
				if (snmpResponseException.ErrorNumber != 31002)
				{
					throw;
				}
				inventoryPollerResult = InventoryPollerResult.NotSupportedResult;
			}
			return inventoryPollerResult;
		}
	}
}
