/*
 * Binds MemoryH3CBase to one vendor's percent-used and total-size column OIDs and to its poller
 * type name.
 */
using ValteMex.Net.SNMP;
using ValteMex.Orion.Core.Common.Models;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Pollers.Framework.SNMP;

namespace ValteMex.Orion.Core.Pollers.Memory.SNMP
{
	public class MemoryH3CGen2 : MemoryH3CBase
	{
		public const string PollerType = "N.Memory.SNMP.H3CGen2";

		public MemoryH3CGen2() : base("1.3.6.1.4.1.25506.2.6.1.1.1.1.8.", "1.3.6.1.4.1.25506.2.6.1.1.1.1.10.", "N.Memory.SNMP.H3CGen2")
		{
		}
	}
}
