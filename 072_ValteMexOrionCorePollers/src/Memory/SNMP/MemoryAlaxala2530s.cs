using System;
using System.ComponentModel;

namespace ValteMex.Orion.Core.Pollers.Memory.SNMP
{
	[DesignerCategory("Code")]
	public class MemoryAlaxala2530s : AlaxalaMemoryPollerBase
	{
		public const string PollerType = "N.Memory.SNMP.Alaxala2530s";

		/// <summary>
		/// The trailing dot lets this prefix match the switch's sysObjectID by prefix, so any model
		/// OID under this branch selects the poller.
		/// </summary>
		public override string SysObjectID
		{
			get { return "1.3.6.1.4.1.21839.1.2.16."; }
		}

		/// <summary>
		/// MemoryAlaxala2530s c'tor. 
		/// The template for the object identifiers for usage and size, with necessary index appended.
		/// </summary>
		public MemoryAlaxala2530s()
			: base(PollerType,
					"1.3.6.1.4.1.21839.2.2.16.2.1.2.1.7.",
					"1.3.6.1.4.1.21839.2.2.16.2.1.2.1.8.")
		{
		}
	}
}
