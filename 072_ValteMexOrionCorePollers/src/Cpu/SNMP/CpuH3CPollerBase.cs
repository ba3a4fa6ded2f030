using System;
using System.Collections.Generic;
using System.Linq;
using ValteMex.Net.SNMP;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Pollers.Framework.SNMP;

namespace ValteMex.Orion.Core.Pollers.Cpu.SNMP
{
	/// <summary>
	/// Base class for CPU Load polling for H3C devices
	/// </summary>
	public abstract class CpuH3CPollerBase : CpuPollerBase
	{
		/// <summary>
		/// Passed in by the subclass and reported unchanged through Description.
		/// </summary>
		private string pollerType;

		/// <summary>
		/// The base CPU OID for this device type. Often overridden for Generation 2 and 3
		/// devices
		/// </summary>
		public string OidCpuLoad { get; private set; }

		#region PollerBase overrides and members

		/// <summary>
		/// Create a new result item
		/// </summary>
		/// <returns></returns>
		protected override PollerResultBase CreateResultInstance()
		{
		    return new MultiCoreCpuLoadResult();
		}
			/// <summary>
		/// ctor
		/// </summary>
		/// <param name="oidCpuLoad"></param>
		/// <param name="pollerType"></param>
		protected CpuH3CPollerBase(string oidCpuLoad, string pollerType)
		{
			this.pollerType = pollerType;
 			// OIDs are normalized before use because StartsWith prefix checks depend on the exact
 			// form.
 			OidCpuLoad = SnmpHelper.CorrectMissingDotInOID(oidCpuLoad);
		}

		/// <summary>
		/// Poller description
		/// </summary>
	    public override PollerDescription Description    
		{
			get
			{
				return new PollerDescription
				{
                        PollerType = pollerType,
                        ResultType = typeof (MultiCoreCpuLoadResult).Name
				};
			}
		}

		/// <summary>
		/// Poll one set of CPU load information using the SNMP engine
		/// </summary>
		/// <returns></returns>
		protected override PollerResultBase DoPoll()
		{
			var result = new MultiCoreCpuLoadResult()
			                    {
			                        Outcome = ResultState.Success
			                    };
			// Get the CPU Load values
			var rawMultiplanes = GetSubTree("1.3.6.1.2.1.47.1.1.1.1.5.");
			// Filter by class, we are only using those with class 9 and 12
			var multiplanes = rawMultiplanes.Where(n => n.NumberValue == OIDs.entPhysicalClass_Module || n.NumberValue == OIDs.entPhysicalClass_Cpu).Select(SnmpHelper.GetIndexFromOid).ToList();
			if (multiplanes.Count == 0)
			{
				result.Outcome = ResultState.Failed;
				result.Error = new ResultError(4000, "No modules with class 9 or 12 were found");
				return result;
			}

			var oids = GetSubTree(OidCpuLoad);
			if (oids.Count == 0)
			{
				result.Outcome = ResultState.Failed;
				result.Error = new ResultError(4000, "Missing CPU load information detected");
				return result;
			}

			for (int index = 0; index < oids.Count; index++)
			{
				// Zero or negative loads are dropped, so an idle CPU reporting 0 does not appear.
				// The result can be empty and still marked successful.
				if ((oids[index].NumberValue > 0) && multiplanes.Contains(SnmpHelper.GetIndexFromOid(oids[index])))
				{
					result.CpuLoad.Add((int)oids[index].NumberValue);
				}
			}
			return result;
		}

		/// <summary>
		/// Inventory the device to see if it is compatible
		/// </summary>
		/// <returns></returns>
		protected override InventoryPollerResult DoInventory()
		{
			try
			{
				var rawMultiplanes = GetSubTree("1.3.6.1.2.1.47.1.1.1.1.5.");
				// Filter by class, we are only using those with class 9 and 12
				if (rawMultiplanes.Any(n => n.NumberValue == OIDs.entPhysicalClass_Module || n.NumberValue == OIDs.entPhysicalClass_Cpu))
				{
					// Supported only if exactly one OID comes back and it lies under the CPU OID,
					// compared case-insensitively.
					var oids = GetNextOids(new List<string> { OidCpuLoad });

					if ((oids.Count == 1) && (oids[0].OID.StartsWith(OidCpuLoad, StringComparison.OrdinalIgnoreCase)))
                    {
						return InventoryPollerResult.SupportedResult;
                    }
				}
				return InventoryPollerResult.NotSupportedResult;
			}
			catch (SnmpResponseException ex)
			{
				// Error 31002 means no response for this community or port, and is reported as not
				// supported instead of thrown.
				if (ex.ErrorNumber == 31002)
				{
					// Wrong community or port
					return InventoryPollerResult.NotSupportedResult;
				}
				throw;
			}

		}

		#endregion
	}
}
