/*
 * Reports CPU load for one device family through MultiOidCpuPollerBase, supplying the root
 * load-column OID and the sysObjectID value the base class works with.
 */
using ValteMex.Orion.Core.Common.Models;
using ValteMex.Orion.Core.Models.Enums;
using ValteMex.Orion.Pollers.Framework;
using ValteMex.Orion.Pollers.Framework.SNMP;

namespace ValteMex.Orion.Core.Pollers.Cpu.SNMP
{
	public class CpuAlaxala2530s : MultiOidCpuPollerBase
	{
		public override string RootCpuLoadOID
		{
			get
			{
				return "1.3.6.1.4.1.21839.2.2.16.2.1.2.1.11";
			}
		}

		public override string SysObjectID
		{
			get
			{
				return "1.3.6.1.4.1.21839.1.2.16.";
			}
		}

		public const string PollerType = "N.Cpu.SNMP.Alaxala2530s";

		/// <summary>
		/// The base constructor receives the same text as the PollerType constant, so the two must
		/// be kept equal by hand.
		/// </summary>
		public CpuAlaxala2530s() : base("N.Cpu.SNMP.Alaxala2530s")
		{
		}
	}
}
