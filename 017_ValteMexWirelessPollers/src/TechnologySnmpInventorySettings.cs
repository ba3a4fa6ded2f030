/*
 * Serializable inventory settings that hold a device's SNMP system object ID, name and description
 * as data contract members.
 */
using ValteMex.Orion.Pollers.Framework;
using System;
using System.Runtime.Serialization;

namespace ValteMex.Wireless.Pollers
{
    [DataContract(Name = "TechnologySnmpInventorySettings", Namespace = "http://schemas.vendor.example/2008/Wireless")]
    [Serializable]
    public class TechnologySnmpInventorySettings : InventorySettingsBase
    {
        [DataMember]
        public string SysObjectID { get; set; }

        [DataMember]
        public string SysName { get; set; }

        [DataMember]
        public string SysDescription { get; set; }

        /// <summary>
        /// Chains to the full constructor, so a default-constructed instance holds empty strings
        /// rather than null.
        /// </summary>
        public TechnologySnmpInventorySettings() : this(string.Empty, string.Empty, string.Empty)
        {
        }

        public TechnologySnmpInventorySettings(string sysObjectID, string sysName, string sysDescription)
        {
            SysObjectID = sysObjectID;
            SysName = sysName;
            SysDescription = sysDescription;
        }
    }
}
