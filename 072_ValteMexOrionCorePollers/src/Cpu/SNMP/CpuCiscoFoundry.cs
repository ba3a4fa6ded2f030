/*
 * Defines a CPU poller that hands one fixed SNMP OID for CPU load, plus its poller type string, to
 * SingleOidCpuPollerBase.
 */
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Pollers.Framework.SNMP;

namespace ValteMex.Orion.Core.Pollers.Cpu.SNMP
{
    public class CpuCiscoFoundry : SingleOidCpuPollerBase
    {
		public const string PollerType = "N.Cpu.SNMP.CiscoFoundry";

        public override string CpuLoadOID { get { return "1.3.6.1.4.1.1991.1.1.2.1.52.0"; } }

        /// <summary>
        /// The literal passed here equals PollerType, so keep the two in step if either changes.
        /// </summary>
        public CpuCiscoFoundry() : base("N.Cpu.SNMP.CiscoFoundry")
        {
        }
    }
}
