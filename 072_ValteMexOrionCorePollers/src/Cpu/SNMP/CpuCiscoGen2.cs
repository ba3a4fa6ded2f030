/*
 * CPU poller for Cisco devices whose load OID root changes with the PollerSettings.StatCollection
 * value; the base class does the polling.
 */
namespace ValteMex.Orion.Core.Pollers.Cpu.SNMP
{
    public class CpuCiscoGen2 : MultiOidCpuPollerBase
    {
        public const string PollerType = "N.Cpu.SNMP.CiscoGen2";

        public override string RootCpuLoadOID
        {
            get { return PollerSettings.StatCollection > 2 ? "1.3.6.1.4.1.9.9.109.1.1.1.1.5." : "1.3.6.1.4.1.9.9.109.1.1.1.1.4."; }
        }

        public CpuCiscoGen2() : base(PollerType) { }
    }
}
