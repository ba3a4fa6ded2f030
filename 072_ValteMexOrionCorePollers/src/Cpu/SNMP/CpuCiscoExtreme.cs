/*
 * Hands one fixed SNMP OID for CPU load to SingleOidCpuPollerBase and registers under its
 * PollerType constant.
 */
namespace ValteMex.Orion.Core.Pollers.Cpu.SNMP
{
    public class CpuCiscoExtreme : SingleOidCpuPollerBase
    {
        public const string PollerType = "N.Cpu.SNMP.CiscoExtreme";

        public CpuCiscoExtreme()
            : base(PollerType)
        { }

        public override string CpuLoadOID
        {
            get { return "1.3.6.1.4.1.1916.1.1.1.28.0"; }
        }
    }
}
