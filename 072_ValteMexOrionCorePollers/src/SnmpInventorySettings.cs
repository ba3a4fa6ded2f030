/*
 * Serializable inventory settings that carry a device's SNMP system object ID; MemoryPollerBase
 * validates this type and stores it as InventorySettings.
 */
using System;
using ValteMex.Orion.Pollers.Framework;
using System.Runtime.Serialization;

namespace ValteMex.Orion.Core.Pollers
{
    [Serializable]
    [DataContract(Name = "SnmpInventorySettings", Namespace = "http://schemas.valtemex.com/2008/Orion")]
    public class SnmpInventorySettings : InventorySettingsBase
    {
        [DataMember]
        public string SysObjectID { get; set; }

        /// <summary>
        /// Chains to the other constructor with an empty string, so SysObjectID starts as empty
        /// rather than null.
        /// </summary>
        public SnmpInventorySettings()
            : this(string.Empty)
        { }

        public SnmpInventorySettings(string sysObjectID)
            : base()
        {
            SysObjectID = sysObjectID;
        }
    }
}
