using System;
using System.Runtime.Serialization;
using ValteMex.Orion.Core.Models.Enums;
using ValteMex.Orion.Pollers.Framework;

namespace ValteMex.Orion.Core.Pollers.Topology.Results
{
	/// <summary>
	/// This class represents VLAN's namespace to be stored in database
	/// </summary>
	[Serializable]
	[DataContract(Name = "NodeVlansItem", Namespace = "http://schemas.vendor.example/2008/Orion")]
	public class VlanItem
	{
		/// <summary>
		/// VlanId. Required.
		/// </summary>
		[DataMember]
		public int VlanID { get; set; }

		/// <summary>
		/// Vlan Name. Required.
		/// </summary>
		[DataMember]
		public string VlanName { get; set; }

		/// <summary>
		/// Corresponding IfIndex or null. Required.
		/// </summary>
		[DataMember]
		public int? VlanIfIndex { get; set; }

		/// <summary>
		/// Vlan Status.
		/// </summary>
		[DataMember]
		public VlanStatus VlanStatus { get; set; }

		/// <summary>
		/// 802.1Q tag
		/// </summary>
		[DataMember]
		public string VlanTag { get; set; }

		/// <summary>
		/// A missing ifIndex is printed as "null" rather than left blank.
		/// </summary>
		public override string ToString()
		{
			return string.Format("VLANID: {0}, Name: {1}, Status: {2}, IfIndex: {3}, Tag: {4} ", VlanID, VlanName, VlanStatus, VlanIfIndex.HasValue ? VlanIfIndex.Value.ToString() : "null", VlanTag);
		}


	}




}
