/*
 * Configures the shared multi-OID CPU poller with this poller's type string and the root OID under
 * which its load values are read.
 */
using ValteMex.Logging;
using ValteMex.Orion.Pollers.Framework.SNMP;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Core.Common.Models;
using ValteMex.Net.SNMP;

namespace ValteMex.Orion.Core.Pollers.Cpu.SNMP
{
    public class CpuCiscoNexus : MultiOidCpuPollerBase
    {
        public const string PollerType = "N.Cpu.SNMP.CiscoNexus";
        public override string RootCpuLoadOID
        {
            get
            {
                return "1.3.6.1.4.1.9.9.305.1.1.1.";
            }
        }

        public CpuCiscoNexus()
            : base(PollerType)
        {
        }

    }
}
