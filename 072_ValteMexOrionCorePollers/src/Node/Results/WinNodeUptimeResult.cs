/*
 * Carries three DateTime values from a node uptime poll as data-contract members, plus whatever
 * PollerResultBase contributes. There is no logic here, so the serialized shape comes from the
 * contract name, namespace and these members.
 */
using System;
namespace ValteMex.Orion.Core.Pollers.Node.Results
{
	/// <summary>
	/// Summary description for WinNodeUptimeResult.
	/// </summary>
	[System.Runtime.Serialization.DataContractAttribute(Name = "WinNodeUptimeResult", Namespace = "http://schemas.valtemex.com/2008/Orion")]
	[Serializable()]
	public class WinNodeUptimeResult : ValteMex.Orion.Pollers.Framework.PollerResultBase
	{
		[System.Runtime.Serialization.DataMemberAttribute()]
		public System.DateTime LastBoot { get; set; }
		[System.Runtime.Serialization.DataMemberAttribute()]
		public System.DateTime LocalTime { get; set; }
		[System.Runtime.Serialization.DataMemberAttribute()]
		public System.DateTime Timestamp { get; set; }
	}
}
