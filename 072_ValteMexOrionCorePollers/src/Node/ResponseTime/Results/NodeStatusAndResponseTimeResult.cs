using System;
namespace ValteMex.Orion.Core.Pollers.Node.ResponseTime.Results
{
	[System.Runtime.Serialization.DataContractAttribute(Name = "NodeStatusResult", Namespace = "http://schemas.valtemex.com/2008/Orion")]
	[Serializable()]
	public class NodeStatusResult
	{
		[System.Runtime.Serialization.DataMemberAttribute]
		public NodePolledStatusEnum PolledStatus { get; set; }

		public override string ToString()
		{
			return string.Format("PolledStatus: {0}", PolledStatus);
		}
	}

	/// <summary>
	/// Holds both reachability and latency for one observation of a node.
	/// </summary>
	[System.Runtime.Serialization.DataContractAttribute(Name = "NodeStatusAndResponseTimeResult", Namespace = "http://schemas.valtemex.com/2008/Orion")]
	[Serializable()]
	public class NodeStatusAndResponseTimeResult : ValteMex.Orion.Pollers.Framework.PollerResultBase
	{
		//IP address of a node.
		[System.Runtime.Serialization.DataMemberAttribute]
		public string IPAddress { get; set; }

		//IsDynamic flag of a node (true means node's IP is DHCP assigned and can be changed).
		[System.Runtime.Serialization.DataMemberAttribute]
		public bool IsDynamic { get; set; }

		//DNS name of a node (can be empty).
		[System.Runtime.Serialization.DataMemberAttribute]
		public string DNS { get; set; }

		//Response time result.
		[System.Runtime.Serialization.DataMemberAttribute]
		public NodeResponseTimeResult ResponseTime { get; set; }

		//Status result.
		[System.Runtime.Serialization.DataMemberAttribute]
		public NodeStatusResult Status { get; set; }

		//Observation time
		[System.Runtime.Serialization.DataMemberAttribute]
		public DateTime ObservationTime { get; set; }

		// Some failures can be associated with meaningful error decodes. Pass the error code here.
		[System.Runtime.Serialization.DataMemberAttribute]
		public uint? NoResponseErrorCode { get; set; }

		/// <summary>
		/// NoResponseErrorCode is not included in this text.
		/// </summary>
		public override string ToString()
		{
			return string.Format("{0}, IPAddress: {1}, IsDynamic: {2}, DNS: {3}, ResponseTime: {4}, Status: {5}, ObservationTime: {6}", base.ToString(), IPAddress, IsDynamic, DNS, ResponseTime, Status, ObservationTime);
		}
	}


}
