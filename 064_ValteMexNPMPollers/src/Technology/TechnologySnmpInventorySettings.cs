/*
 * Serializable inventory settings that carry a device's system object ID, name and description to
 * a technology inventory.
 */
using System;
using System.Runtime.Serialization;
using ValteMex.Orion.Pollers.Framework;

namespace ValteMex.NPM.Pollers.Technology
{
	[Serializable]
	[DataContract(Name = "TechnologySnmpInventorySettings", Namespace = "http://schemas.valtemex.com/2008/NPM")]
	public class TechnologySnmpInventorySettings : InventorySettingsBase
	{
		[DataMember] public string SysObjectID { get; set; }
		[DataMember] public string SysName { get; set; }
		[DataMember] public string SysDescription { get; set; }

		/// <summary>
		/// The parameterless form fills all three with empty strings, so none is null after
		/// construction.
		/// </summary>
		public TechnologySnmpInventorySettings() : this(string.Empty, string.Empty, string.Empty) { }
		
		public TechnologySnmpInventorySettings(string sysObjectID, string sysName, string sysDescription)
		{
			SysObjectID = sysObjectID;
			SysName = sysName;
			SysDescription = sysDescription;
		}
	}
}
