using System;
using System.Runtime.Serialization;
using ValteMex.Orion.Core.Pollers.Node.IPAddresses;
using ValteMex.Orion.Pollers.Framework;

namespace ValteMex.Orion.Core.Pollers.Node.Results
{
	/// <summary>
	/// The IP addresses of a node.
	/// </summary>
	[Serializable]
	[DataContract(Name = "IPAddressesResults", Namespace = "http://schemas.valtemex.com/2008/Orion")]
	public class IPAddressesResults : PollerResultBase
	{
		[DataMember]
		public NodeIPAddress[] NodeIPAddresses { get; set; }
	}
}
