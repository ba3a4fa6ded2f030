/*
 * Holds SNMP OID constants. Each column in NetscreenOids appears twice. The bare form serves as a
 * subtree walk root. The dotted form has an interface index appended for a single get, or serves
 * as the prefix that matches returned OIDs.
 */
namespace ValteMex.NPM.Pollers.OIDs
{
	public static class EnergyWiseOids
	{
		public const string cewDeviceId = "1.3.6.1.4.1.9.9.683.1.1";
	}

	/// <summary>
	/// This class is internal, so it is visible only within this assembly, while EnergyWiseOids is
	/// public.
	/// </summary>
	static internal class NetscreenOids
	{
		public const string nsIfIndex = "1.3.6.1.4.1.3224.9.1.1.1";
		public const string nsIfIndexDot = "1.3.6.1.4.1.3224.9.1.1.1.";

		public const string nsIfName = "1.3.6.1.4.1.3224.9.1.1.2";
		public const string nsIfNameDot = "1.3.6.1.4.1.3224.9.1.1.2.";

		public const string nsIfMAC = "1.3.6.1.4.1.3224.9.1.1.11";
		public const string nsIfMACDot = "1.3.6.1.4.1.3224.9.1.1.11.";

		public const string nsIfStatus = "1.3.6.1.4.1.3224.9.1.1.5";
		public const string nsIfStatusDot = "1.3.6.1.4.1.3224.9.1.1.5.";

		public const string nsIfDescr = "1.3.6.1.4.1.3224.9.1.1.22";
		public const string nsIfDescrDot = "1.3.6.1.4.1.3224.9.1.1.22.";

		/// <summary>
		/// The flow columns sit in a different subtree from the interface columns, yet the code in
		/// this assembly appends the same interface index to both.
		/// </summary>
		public const string nsIfFlowInByte = "1.3.6.1.4.1.3224.9.3.1.3";
		public const string nsIfFlowInByteDot = "1.3.6.1.4.1.3224.9.3.1.3.";

		public const string nsIfFlowInPacket = "1.3.6.1.4.1.3224.9.3.1.4";
		public const string nsIfFlowInPacketDot = "1.3.6.1.4.1.3224.9.3.1.4.";

		public const string nsIfFlowOutByte = "1.3.6.1.4.1.3224.9.3.1.5";
		public const string nsIfFlowOutByteDot = "1.3.6.1.4.1.3224.9.3.1.5.";

		public const string nsIfFlowOutPacket = "1.3.6.1.4.1.3224.9.3.1.6";
		public const string nsIfFlowOutPacketDot = "1.3.6.1.4.1.3224.9.3.1.6.";
	}
}
