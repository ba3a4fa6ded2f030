/*
 * Declares an SNMP CPU poller registered under PollerType that gives MultiOidCpuPollerBase a root
 * OID for CPU load values and a sysObjectID prefix; it differs from its sibling pollers only in
 * these strings.
 */
namespace ValteMex.Orion.Core.Pollers.Cpu.SNMP
{
    public class CpuAlaxala1250s : MultiOidCpuPollerBase
    {
        public const string PollerType = "N.Cpu.SNMP.Alaxala1250s";

        public override string RootCpuLoadOID
        {
            get { return "1.3.6.1.4.1.21839.2.2.14.2.1.2.1.11."; }
        }

        public override string SysObjectID
        {
            get { return "1.3.6.1.4.1.21839.1.2.14."; }
        }

        public CpuAlaxala1250s()
            : base(PollerType)
        {
        }
    }
}
