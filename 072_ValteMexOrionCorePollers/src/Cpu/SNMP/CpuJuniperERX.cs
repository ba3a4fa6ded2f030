/*
 * Reads CPU load for each routing-engine module of a device and returns it as a multi-value
 * result. DoPoll walks a module description column and keeps the rows that pass
 * IsRoutingEngineModule. GetModuleIndexFromOid turns each kept row's OID suffix into a module
 * index, and that index is fetched from one of two load columns chosen by StatCollection.
 * DoInventory reports support only when all three columns answer a get-next inside themselves.
 */
using System;
using System.Linq;
using ValteMex.Net.SNMP;
using ValteMex.Orion.Core.Common.Models;
using ValteMex.Orion.Core.Models.Enums;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Pollers.Framework.SNMP;

namespace ValteMex.Orion.Core.Pollers.Cpu.SNMP
{
	public class CpuJuniperERX : CpuPollerBase
	{
		protected override PollerResultBase DoPoll()
		{
			base.LogPoll();
			// Starts as Errored so that an empty walk only needs an error added; success is set
			// further down only when at least one load was read.
			MultiCoreCpuLoadResult multiCoreCpuLoadResult = new MultiCoreCpuLoadResult
			{
				Outcome = ResultState.Errored
			};
			// StatCollection above 2 reads the ...11 column, otherwise ...10; both end in a dot so
			// the module index can be appended directly.
			string loadColumnOid = (this.PollerSettings.StatCollection > 2 ? "1.3.6.1.4.1.4874.2.2.2.1.3.5.1.11." : "1.3.6.1.4.1.4874.2.2.2.1.3.5.1.10.");
			System.Collections.Generic.List<COID> subTree = this.GetSubTree("1.3.6.1.4.1.4874.2.2.2.1.3.4.1.6.");
			foreach (COID cOID in subTree)
			{
				if (!this.IsRoutingEngineModule(cOID.Value))
				{
					continue;
				}
				// For a row OID of the description prefix followed by "7", this yields "7", and
				// the load OID becomes loadColumnOid + "7".
				string moduleIndexFromOid = this.GetModuleIndexFromOid(cOID.OID);
				COID oid = base.GetOid(string.Concat(loadColumnOid, moduleIndexFromOid));
				// The load is truncated to int, and the loads are added in walk order, one per
				// routing-engine row.
				multiCoreCpuLoadResult.CpuLoad.Add((int)oid.NumberValue);
			}
			if (multiCoreCpuLoadResult.CpuLoad.Count > 0)
			{
				multiCoreCpuLoadResult.Outcome = ResultState.Success;
			}
			else
			{
				multiCoreCpuLoadResult.Error = new ResultError(4000U, "No OIDs was collected from device");
			}
			return multiCoreCpuLoadResult;
		}

		internal bool IsRoutingEngineModule(string description)
		{
			// True only for non-empty text that contains "System/Route" and does not contain
			// "I/O", with both checks case-insensitive: "System/Route Processor" gives true,
			// "System/Route I/O" gives false, and null gives false.
			return (string.IsNullOrEmpty(description) || description.IndexOf("System/Route", StringComparison.OrdinalIgnoreCase) == -1 ? false : description.IndexOf("I/O", StringComparison.OrdinalIgnoreCase) == -1);
		}

		internal string GetModuleIndexFromOid(string oid)
		{
			// Expects the OID to start with the description-column prefix; an OID shorter than
			// that prefix makes Substring throw ArgumentOutOfRangeException.
			return oid.Substring("1.3.6.1.4.1.4874.2.2.2.1.3.4.1.6.".Length);
		}

		public override PollerDescription Description
		{
			get
			{
				return new PollerDescription()
				{
					PollerType = "N.Cpu.SNMP.JuniperERX",
					ResultType = typeof(MultiCoreCpuLoadResult).Name
				};
			}
		}

		public const string PollerType = "N.Cpu.SNMP.JuniperERX";

		protected override PollerResultBase CreateResultInstance()
		{
			return new MultiCoreCpuLoadResult();
		}

		protected override InventoryPollerResult DoInventory()
		{
			InventoryPollerResult supportedResult;
			try
			{
				System.Collections.Generic.List<COID> nextOids = this.GetNextOids(new System.Collections.Generic.List<string>()
				{
					"1.3.6.1.4.1.4874.2.2.2.1.3.4.1.6.",
					"1.3.6.1.4.1.4874.2.2.2.1.3.5.1.11.",
					"1.3.6.1.4.1.4874.2.2.2.1.3.5.1.10."
				});
				// Supported requires exactly three answers, each still under the column it was
				// asked for, so both load columns must exist whatever StatCollection is set to.
				if (nextOids.Count == 3 && nextOids[0].OID.StartsWith("1.3.6.1.4.1.4874.2.2.2.1.3.4.1.6.", StringComparison.OrdinalIgnoreCase) && nextOids[1].OID.StartsWith("1.3.6.1.4.1.4874.2.2.2.1.3.5.1.11.", StringComparison.OrdinalIgnoreCase) && nextOids[2].OID.StartsWith("1.3.6.1.4.1.4874.2.2.2.1.3.5.1.10.", StringComparison.OrdinalIgnoreCase))
				{
					supportedResult = InventoryPollerResult.SupportedResult;
				}
				else
				{
					supportedResult = InventoryPollerResult.NotSupportedResult;
				}
			}
			catch (SnmpResponseException snmpResponseException)
			{
				// Only error 31002 is turned into NotSupported; every other SNMP response error
				// propagates to the caller.
				if (snmpResponseException.ErrorNumber != 31002U)
				{
					throw;
				}
				supportedResult = InventoryPollerResult.NotSupportedResult;
			}
			return supportedResult;
		}
	}
}
