/*
 * A single-OID CPU poller that always reads one fixed scalar load OID and adds nothing else to
 * SingleOidCpuPollerBase.
 */
using ValteMex.Orion.Core.Pollers.Memory.SNMP;
using ValteMex.Orion.Pollers.Framework.SNMP;

namespace ValteMex.Orion.Core.Pollers.Cpu.SNMP
{
	public class CpuCiscoRapid : SingleOidCpuPollerBase
	{
		public override string CpuLoadOID
		{
			get
			{
				return "1.3.6.1.4.1.2272.1.1.20.0";
			}
		}

		public const string PollerType = "N.Cpu.SNMP.CiscoRapid";

		public CpuCiscoRapid() : base("N.Cpu.SNMP.CiscoRapid")
		{
		}
	}
}
