/*
 * Reads CPU load from one SNMP OID and picks which of two OIDs to use from the poller's
 * StatCollection setting.
 */
namespace ValteMex.Orion.Core.Pollers.Cpu.SNMP
{
    public class CpuApresiaAeos : SingleOidCpuPollerBase
    {
        public const string PollerType = "N.Cpu.SNMP.ApresiaAeos";

        public CpuApresiaAeos()
            : base(PollerType)
        { }

        public override string CpuLoadOID
        {
            get {
                // StatCollection above 2 selects the OID ending in .3.3. Any value of 2 or below,
                // including 0, selects the one ending in .3.2. For example, 5 gives .3.3 and 2
                // gives .3.2.
                return PollerSettings.StatCollection > 2
                           ? "1.3.6.1.4.1.278.2.27.1.1.1.1.3.3"
                           : "1.3.6.1.4.1.278.2.27.1.1.1.1.3.2";
            }
        }
    }
}
