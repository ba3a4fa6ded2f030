/*
 * Declares an SNMP CPU poller registered under PollerType that gives MultiOidCpuPollerBase a root
 * OID for CPU load values and a sysObjectID prefix; both strings end with a trailing dot.
 */
namespace ValteMex.Orion.Core.Pollers.Cpu.SNMP
{
    public class CpuAlaxala3630s : MultiOidCpuPollerBase
    {
        public const string PollerType = "N.Cpu.SNMP.Alaxala3630s";

        public override string RootCpuLoadOID
        {
            get { return "1.3.6.1.4.1.21839.2.2.7.2.1.2.1.11."; }
        }

        public override string SysObjectID
        {
            get { return "1.3.6.1.4.1.21839.1.2.7."; }
        }

        public CpuAlaxala3630s()
            : base(PollerType)
        {
        }
    }
}
