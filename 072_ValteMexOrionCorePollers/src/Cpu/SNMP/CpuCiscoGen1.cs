/*
 * A single-OID CPU poller whose load OID changes with the poller's StatCollection setting.
 */
using ValteMex.Orion.Core.Pollers.Memory.SNMP;
using ValteMex.Orion.Pollers.Framework.SNMP;

namespace ValteMex.Orion.Core.Pollers.Cpu.SNMP
{
	public class CpuCiscoGen1 : SingleOidCpuPollerBase
	{
		public override string CpuLoadOID
		{
			get
			{
				// Values above 2 select the ...58.0 object and 2 or less select ...57.0; for
				// example StatCollection 5 reads ...58.0, and 1 reads ...57.0.
				return (this.PollerSettings.StatCollection > 2 ? "1.3.6.1.4.1.9.2.1.58.0" : "1.3.6.1.4.1.9.2.1.57.0");
			}
		}

		public const string PollerType = "N.Cpu.SNMP.CiscoGen1";

		public CpuCiscoGen1() : base("N.Cpu.SNMP.CiscoGen1")
		{
		}
	}
}
