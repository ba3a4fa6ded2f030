/*
 * Serializable poll result whose only data member is an array of LLDP topology items.
 */
using System;
using System.Runtime.Serialization;

using ValteMex.Orion.Pollers.Framework;

namespace ValteMex.Orion.Core.Pollers.Topology.Results
{
	[Serializable]
    [DataContract(Namespace = "http://schemas.valtemex.com/2008/Orion", Name = "NodeLldpResult")]
	public class NodeLldpResult : PollerResultBase
	{
		[DataMember]
		public LldpTopologyItem[] Items { get; set; }
	}
}
