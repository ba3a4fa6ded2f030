/*
 * Serializable poller settings that carry an array of VLAN IDs, which is null unless a caller sets
 * it.
 */
using System;
using System.Runtime.Serialization;
using ValteMex.Orion.Pollers.Framework;

namespace ValteMex.Orion.Core.Pollers.Topology.Settings
{
	[Serializable]
	[DataContract(Name="VlanIDsPollerSettings", Namespace="http://schemas.valtemex.com/2008/Orion")]
	public class VlanIDsPollerSettings : PollerSettingsBase
	{
		[DataMember]
		public int[] VlanIDs
		{
			get;
			set;
		}
	}
}
