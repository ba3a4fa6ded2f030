/*
 * Configures a multi-OID CPU poller: the poller type string goes to MultiOidCpuPollerBase, and
 * RootCpuLoadOID supplies the OID root whose entries that base reads.
 */
namespace ValteMex.Orion.Core.Pollers.Cpu.SNMP
{
    public class CpuHrProcessorLoad : MultiOidCpuPollerBase
    {
        public const string PollerType = "N.Cpu.SNMP.HrProcessorLoad";

        public override string RootCpuLoadOID
        {
            get { return "1.3.6.1.2.1.25.3.3.1.2"; }
        }

        public CpuHrProcessorLoad() : base(PollerType)
        {
            
        }
    }
}
