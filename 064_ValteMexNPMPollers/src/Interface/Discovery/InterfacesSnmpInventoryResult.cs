/*
 * Carries the interfaces found by an SNMP inventory as a serializable data contract, adding a list
 * of discovered interfaces to the base inventory result.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

using ValteMex.NPM.Common.Models.Discovery;
using ValteMex.Orion.Pollers.Framework;

namespace ValteMex.NPM.Pollers.Interface.Discovery
{
	[Serializable]
	[DataContract(Name = "InterfacesSnmpInventoryResult", Namespace = "http://schemas.valtemex.com/2008/NPM")]
	public class InterfacesSnmpInventoryResult : InventoryResultBase
	{
#region Properties
		[DataMember]
		public List<DiscoveredInterface> Interfaces { get; set; }
#endregion

		/// <summary>
		/// The list starts empty so callers can add to it without a null check.
		/// </summary>
		public InterfacesSnmpInventoryResult()
		{
			Interfaces	= new List<DiscoveredInterface>();
		}
	}
}
