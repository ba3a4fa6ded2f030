/*
 * Declares an SNMP CPU poller registered under PollerType that gives MultiOidCpuPollerBase a root
 * OID for CPU load values and a sysObjectID prefix; the rest of its behaviour comes from the base
 * class.
 */
namespace ValteMex.Orion.Core.Pollers.Cpu.SNMP
{
    public class CpuAlaxala1240s : MultiOidCpuPollerBase
    {
        public const string PollerType = "N.Cpu.SNMP.Alaxala1240s";

        public override string RootCpuLoadOID
        {
            get { return "1.3.6.1.4.1.21839.2.2.13.2.1.2.1.11."; }
        }

        public override string SysObjectID
        {
            get { return "1.3.6.1.4.1.21839.1.2.13."; }
        }

        public CpuAlaxala1240s()
            : base(PollerType)
        {
        }
    }
}
