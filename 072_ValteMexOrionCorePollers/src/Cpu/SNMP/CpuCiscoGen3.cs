/*
 * Supplies the multi-OID CPU poller with its poller type and the root OID whose subtree holds the
 * per-CPU load values.
 */
using ValteMex.Orion.Pollers.Framework.SNMP;
using ValteMex.Net.SNMP;

namespace ValteMex.Orion.Core.Pollers.Cpu.SNMP
{
    public class CpuCiscoGen3 : MultiOidCpuPollerBase
	{
        public const string PollerType = "N.Cpu.SNMP.CiscoGen3";

        public override string RootCpuLoadOID {
            get
            {
                // A StatCollection of 3 or more selects the .8 column, and 2 or less selects .7.
                // The base's poll and inventory paths both assign PollerSettings before this
                // getter is read.
                if (PollerSettings.StatCollection > 2)
                    return "1.3.6.1.4.1.9.9.109.1.1.1.1.8.";

                // default
                return "1.3.6.1.4.1.9.9.109.1.1.1.1.7.";
            }
        }

		public CpuCiscoGen3() : base(PollerType)
		{
        }
    }
}
