/*
 * Gives SingleOidCpuPollerBase one fixed SNMP OID for CPU load, with no settings-based choice, and
 * registers under its PollerType constant.
 */
namespace ValteMex.Orion.Core.Pollers.Cpu.SNMP
{
    public class CpuHpColubrisUsageInfo : SingleOidCpuPollerBase
    {
        public const string PollerType = "N.Cpu.SNMP.HpColubrisUsageInfo";

        public CpuHpColubrisUsageInfo()
            : base(PollerType)
        { }
        
        public override string CpuLoadOID
        {
            get { return "1.3.6.1.4.1.8744.5.21.1.1.8.0"; }
        }
    }
}
