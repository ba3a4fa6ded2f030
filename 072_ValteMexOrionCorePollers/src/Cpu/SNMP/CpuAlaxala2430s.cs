/*
 * CPU poller for Alaxala 2430S devices that inherits all polling from MultiOidCpuPollerBase and
 * supplies only its poller type, the CPU load OID root and the device sysObjectID prefix.
 */
namespace ValteMex.Orion.Core.Pollers.Cpu.SNMP
{
	public class CpuAlaxala2430s : MultiOidCpuPollerBase
	{
		public const string PollerType = "N.Cpu.SNMP.Alaxala2430s";

		public override string RootCpuLoadOID
		{
			get { return "1.3.6.1.4.1.21839.2.2.6.2.1.2.1.11."; }
		}

		public override string SysObjectID
		{
			get { return "1.3.6.1.4.1.21839.1.2.6."; }
		}

		/// <summary>
		/// Default constructor.
		/// </summary>
		public CpuAlaxala2430s() : base(PollerType) { }
	}
}
