/*
 * Inventory settings with a single flag that says whether MAC addresses should be collected.
 */
using System;
using System.Runtime.Serialization;
using ValteMex.Orion.Pollers.Framework;

namespace ValteMex.Orion.Core.Pollers.Node.Settings
{
	[Serializable]
	[DataContract(Name = "NodeDetailsInventorySettings", Namespace = "http://schemas.valtemex.com/2008/Orion")]
	public class NodeDetailsInventorySettings : InventorySettingsBase
	{
	    /// <summary>
	    /// The parameterless constructor chains to the other with false. Data-contract
	    /// deserialization does not run constructors, so the value there comes from the serialized
	    /// member.
	    /// </summary>
	    public NodeDetailsInventorySettings()
            : this(false)
	    {
	    }

        public NodeDetailsInventorySettings(bool collectMac)
        {
            CollectMAC = collectMac;
        }

        [DataMember]
        public bool CollectMAC { get; set; }
    }
}
