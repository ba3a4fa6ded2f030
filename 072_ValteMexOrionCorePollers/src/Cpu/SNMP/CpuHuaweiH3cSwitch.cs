/*
 * Picks which SNMP root OID the multi-OID CPU base class reads, based on the node's
 * stat-collection setting.
 */
using ValteMex.Orion.Core.Pollers.Cpu;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Core.Common.Models;
using System.Management;

namespace ValteMex.Orion.Core.Pollers.Cpu.SNMP
{
    public class CpuHuaweiH3cSwitch : MultiOidCpuPollerBase
    {
        public const string PollerType = "N.Cpu.SNMP.H3CSwitch";

        public override string RootCpuLoadOID
        {
            get
            {
                // Any StatCollection value above 2 selects the first prefix. Every other value,
                // including 1 and 2, falls through to the second.
                if (PollerSettings.StatCollection > 2)
                {
                    return "1.3.6.1.4.1.2011.6.1.1.1.4.";
                }
                return "1.3.6.1.4.1.2011.6.1.1.1.3."; // Stat collection 1, 2
            }
        }

        public CpuHuaweiH3cSwitch() : base(PollerType) { }
    }
}
