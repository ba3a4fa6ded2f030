/*
 * Defines a CPU poller that reads load from one fixed SNMP OID and passes its poller type name to
 * the single-OID base.
 */
namespace ValteMex.Orion.Core.Pollers.Cpu.SNMP
{
    public class CpuHuaweiH3cRouter : SingleOidCpuPollerBase
    {
        public const string PollerType = "N.Cpu.SNMP.H3CRouter";

        public override string CpuLoadOID
        {
            get { return "1.3.6.1.4.1.2011.2.2.4.13"; }
        }

        public CpuHuaweiH3cRouter()
            : base(PollerType)
        {

        }
    }
}
