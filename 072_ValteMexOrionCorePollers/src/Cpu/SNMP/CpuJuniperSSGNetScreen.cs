using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Pollers.Framework.SNMP;

namespace ValteMex.Orion.Core.Pollers.Cpu.SNMP
{
	/// <summary>
	/// Poller that provides CPU statistic for Juniper SSG NetScreen devices via SNMP.
	/// </summary>
	public class CpuJuniperSSGNetScreen : MultiOidCpuPollerBase
	{
		/// <summary>
		/// Default Cpu Juniper SSG Net Screen Poller Type.
		/// </summary>
		public new const string PollerType = "N.Cpu.SNMP.JuniperSSGNetScreen";

		public override string RootCpuLoadOID
		{
			get
			{
				// Picks the averaging column to fit the statistic period in minutes: above 15 uses
				// .4, 6 to 15 uses .3, 2 to 5 uses .2, and 1 or less uses .1. With the default of
				// 10, .3 is used.
				if (PollerSettings.StatCollection > 15) return "1.3.6.1.4.1.3224.16.1.4."; else if (PollerSettings.StatCollection > 5) return "1.3.6.1.4.1.3224.16.1.3."; else if (PollerSettings.StatCollection > 1) return "1.3.6.1.4.1.3224.16.1.2."; else return "1.3.6.1.4.1.3224.16.1.1.";
			}
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="T:CpuJuniperSSGNetScreen"/> class.
		/// </summary>
		public CpuJuniperSSGNetScreen()
			: base(PollerType)
		{
		}
	}
}
