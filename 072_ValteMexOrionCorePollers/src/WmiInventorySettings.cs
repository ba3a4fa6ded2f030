/*
 * Serializable inventory settings carrying an optional Windows version. The parameterless
 * constructor chains with null, so WindowsVersion is null unless one is given.
 */
using System;
using System.Runtime.Serialization;
using ValteMex.Orion.Pollers.Framework;

namespace ValteMex.Orion.Core.Pollers
{
    [Serializable, DataContract(Name = "WmiInventorySettings", Namespace = "http://schemas.valtemex.com/2008/Orion")]
    public class WmiInventorySettings : InventorySettingsBase
    {
        [DataMember]
        public Version WindowsVersion { get; set; }

        public WmiInventorySettings()
            : this(null){}

        public WmiInventorySettings(Version version)
        {
            WindowsVersion = version;
        }
    }
}
