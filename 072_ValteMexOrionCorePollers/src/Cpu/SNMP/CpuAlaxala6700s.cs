/*
 * Declares an SNMP CPU poller for one device model: the shared multi-OID base class does the
 * polling, and this class supplies only its poller type string, the root OID for CPU load and the
 * sysObjectID prefix it matches.
 */
using ValteMex.Orion.Core.Common.Models;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Core.Pollers.Cpu;
using ValteMex.Orion.Core.Common;

namespace ValteMex.Orion.Core.Pollers.Cpu.SNMP
{
    /// <summary>
    /// Gets CPU performance based on Alaxala 6700S Utilization
    /// </summary>
    public class CpuAlaxala6700s : MultiOidCpuPollerBase
    {
        public const string PollerType = @"N.Cpu.SNMP.Alaxala6700s";

        public override string RootCpuLoadOID
        {
            get { return @"1.3.6.1.4.1.21839.2.2.9.2.2.1.1.16."; }
        }

        public override string SysObjectID
        {
            get { return @"1.3.6.1.4.1.21839.1.2.9."; }
        }

        public CpuAlaxala6700s()
            : base(PollerType)
        {
        }
    }
}
