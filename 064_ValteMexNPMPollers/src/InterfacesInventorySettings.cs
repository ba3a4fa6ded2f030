/*
 * Holds the settings for an interface inventory run as a serializable data contract: the device's
 * sysObjectID and a flag that requests lite discovery.
 */
using System.Runtime.Serialization;
using ValteMex.Orion.Pollers.Framework;

namespace ValteMex.NPM.Pollers
{
    [DataContract(Name = "InterfacesInventorySettings", Namespace = SettingsHelper.SettingsNamespace)]
	public class InterfacesInventorySettings : InventorySettingsBase
	{
		/// <summary>
		/// The one-argument constructor leaves LiteDiscovery false.
		/// </summary>
		public InterfacesInventorySettings(string sysObjectId) : this(sysObjectId, false)
		{ }

		public InterfacesInventorySettings(string sysObjectId, bool doLite)
		{
			LiteDiscovery = doLite;
			SysObjectId = sysObjectId;
		}

		[DataMember]
		public bool LiteDiscovery { get; set; }

		[DataMember]
		public string SysObjectId { get; set; }
    }
}
