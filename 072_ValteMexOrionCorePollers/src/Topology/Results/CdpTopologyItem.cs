using System;

namespace ValteMex.Orion.Core.Pollers.Topology.Results
{
	/// <summary>
	/// Data returned from a CDP topology query
	/// </summary>
	[System.Runtime.Serialization.DataContractAttribute(Name = "CdpTopologyItem", Namespace = "http://schemas.valtemex.com/2008/Orion")]
	[Serializable()]
	public class CdpTopologyItem
	{
		/// <summary>
		/// Native interface ID
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		public int IfIndex { get; set; }
		/// <summary>
		/// Cache address type
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		public int CacheAddressType { get; set; }
		/// <summary>
		/// IP address as string
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		public string IpAddress { get; set; }
		/// <summary>
		/// Remote device ID
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		public string DeviceId { get; set; }
		/// <summary>
		/// Remote port
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		public string DevicePort { get; set; }

		/// <summary>
		/// Lists every field in one line so a topology entry can be read in a log without a
		/// debugger.
		/// </summary>
		public override string ToString()
		{
			return string.Format("IfIndex: {0}, AddressType: {1}, IPAddress: {2}, DeviceID: {3}, DevicePort: {4}", IfIndex, CacheAddressType, IpAddress, DeviceId, DevicePort);
		}
	}
}
