/*
 * Binds a fixed SysObjectID prefix and two fixed OID prefixes to a poller type, leaving all
 * polling behavior to AlaxalaMemoryPollerBase.
 */
using ValteMex.Common.Snmp;
namespace ValteMex.Orion.Core.Pollers.Memory.SNMP
{
	public class MemoryAlaxala6300s : AlaxalaMemoryPollerBase
	{
		public override string SysObjectID { get { return "1.3.6.1.4.1.21839.1.2.8."; } }

		public const string PollerType = "N.Memory.SNMP.Alaxala6300s";

		public MemoryAlaxala6300s()
			: base(PollerType, "1.3.6.1.4.1.21839.2.2.8.2.2.1.1.12.", "1.3.6.1.4.1.21839.2.2.8.2.2.1.1.13.")
		{
		}
	}
}
