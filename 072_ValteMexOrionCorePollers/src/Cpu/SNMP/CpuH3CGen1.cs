using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Pollers.Framework.SNMP;

namespace ValteMex.Orion.Core.Pollers.Cpu.SNMP
{
	/// <summary>
	/// Poller for using h3cEntityCpuUsage oid family
	/// </summary>
	public class CpuH3CGen1 : CpuH3CPollerBase
	{
		/// <summary>
		/// Unique identifier of the poller
		/// </summary>
		public new const string PollerType = "N.Cpu.SNMP.H3CGen1";
		
		/// <summary> 
		/// Creates new instance of CpuH3C poller.
		/// </summary>
		public CpuH3CGen1()
			: base("1.3.6.1.4.1.2011.10.2.6.1.1.1.1.6.", PollerType)
		{
		}
	}
}
