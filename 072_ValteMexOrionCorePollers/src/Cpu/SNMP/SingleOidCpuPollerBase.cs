using System;
using ValteMex.Net.SNMP;
using ValteMex.Orion.Core.Pollers.Cpu.Settings;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Pollers.Framework.SNMP;

namespace ValteMex.Orion.Core.Pollers.Cpu.SNMP
{
	/// <summary>
	/// CPU Load poller base class to support single OID CPU Poll
	/// This is a helper for a number of SNMP devices that
	/// accidently implement their own OID that gives
	/// the CPU load on the entire device. This also supports
	/// the original SWCPU poller from the classic Devicemonitor era.
	/// </summary>
	public abstract class SingleOidCpuPollerBase : CpuPollerBase
	{
		private string pollerType;

        #region Abstract members

        /// <summary>
        /// CPU Load OID
        /// </summary>
	    public abstract string CpuLoadOID { get; }

	    #endregion

		#region Constructor and internal methods

		/// <summary>
		/// Construct the generic CPU Load polling base.
		/// </summary>
        protected SingleOidCpuPollerBase(string pollerType)
        {
            // An empty poller type is rejected with ArgumentNullException too.
            if(String.IsNullOrEmpty(pollerType))
                throw new ArgumentNullException("pollerType");

            this.pollerType = pollerType;
        }

		/// <summary>
		/// CreateResultInstance
		/// </summary>
		/// <returns></returns>
		protected override PollerResultBase CreateResultInstance()
		{
			return new MultiCoreCpuLoadResult();
		}

		/// <summary>
		/// Return descriptor containing identification info about the poller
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
		/// Computes a value appropriate for a percentage from the SNMP OID
		/// </summary>
		/// <param name="oid"></param>
		/// <returns></returns>
		protected virtual int ComputeCpuLoadFromOid(COID oid)
		{
			// Truncates the value; subclasses override this to scale readings that are not
			// percentages.
			return (int)oid.NumberValue;
		}

		#endregion

		#region PollerBase runner overrides

		/// <summary>
		/// Called by <see cref="DoPoll"/> do query device implementation
		/// </summary>
		protected override PollerResultBase DoPoll()
		{
			LogPoll(CpuLoadOID);
			
			// Starts as Failed so that an exception thrown by GetOid never leaves a success state
			// behind.
			var result = new MultiCoreCpuLoadResult { Outcome = ResultState.Failed };

			
			// OIDs that don't exist will not respond at all. This is critical to 
			// know in order to determine the availability of LEGACY type monitor and our SWCPU2 monitor
			var oid = GetOid(CpuLoadOID);

			result.CpuLoad.Add(ComputeCpuLoadFromOid(oid));
			result.Outcome = ResultState.Success;
			
			return result;
		}

		/// <summary>
		/// Called by Inventory
		/// </summary>
		protected override InventoryPollerResult DoInventory()
		{
		    try
		    {
			    // Default settings are assigned because inventory runs without poller settings.
			    PollerSettings = new CpuPollerSetting();
				GetOid(CpuLoadOID);
				// Any answer at all counts as support; the value itself is not checked.
				return InventoryPollerResult.SupportedResult;
		    }
		    catch (SnmpResponseException ex)
		    {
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
