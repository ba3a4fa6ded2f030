/*
 * Carries a node found by the virtualization discovery plugin, with its credential, service URI,
 * product details and addresses, and converts it into a VMHostNode for discovery.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using ValteMex.Orion.Core.Common.Models;

namespace ValteMex.VIM.Common
{
	[Serializable]
	[DataContract(Name = "VimDiscoveryPluginNode", Namespace = "http://schemas.valtemex.com/2008/Virtualization")]
	public class VimDiscoveryPluginNode
	{
		public VimDiscoveryPluginNode()
		{
			// Starts with an empty list so callers can add addresses without a null check.
			IpAddresses = new List<string>();
		}

		[DataMember]
		public int? Id { get; set; }

		[DataMember]
		public int ProfileId { get; set; }

		[DataMember]
		public int NodeId { get; set; }

		[DataMember]
		public bool? IsEvteToEsx { get; set; }

		[DataMember]
		public long? CredentialId { get; set; }

		[DataMember]
		public long ServiceUriId { get; set; }

		[DataMember]
		public string ParentVCenterIp { get; set; }

		[DataMember]
		public string ProductName { get; set; }

		[DataMember]
		public string ProductVersion { get; set; }

		[DataMember]
		public List<string> IpAddresses { get; set; }

		[DataMember]
		public int Platform { get; set; }

		/// <summary>
		/// Builds the host node under the given node ID. A null CredentialId becomes 0 and
		/// NotManaged, while a CredentialId of 7 gives Managed. Id, ProfileId, NodeId, IsEvteToEsx
		/// and Platform are not copied. IpAddresses is assigned by reference, so the host node and
		/// this object share one list.
		/// </summary>
		public VMHostNode ConvertToHostNodeForDiscovery(int orionNodeId)
		{
			var hostNode = new VMHostNode
			{
				NodeID = orionNodeId,
				EvteToServiceURIID = ServiceUriId,
				EvteToCredentialID = CredentialId.GetValueOrDefault(),
				EvteToHostStatus = CredentialId.GetValueOrDefault() > 0 ? EvteToHostStatus.Managed : EvteToHostStatus.NotManaged,
				EvteToProductName = ProductName,
				EvteToProductVersion = ProductVersion,
				ParentVCenterIp = ParentVCenterIp,
				IPAddresses = IpAddresses
			};

			return hostNode;
		}
	}
}
