/*
 * Serializable poller settings that identify one volume by its description and its index, both
 * sent as data members.
 */
using System;
using System.Runtime.Serialization;
using ValteMex.Orion.Pollers.Framework;

namespace ValteMex.Orion.Core.Pollers.Volumes.Settings
{
    [Serializable]
    [DataContract(Name = "SnmpVolumePollerSetting", Namespace = "http://schemas.valtemex.com/2008/Orion")]
    public class SnmpVolumePollerSetting : PollerSettingsBase
    {
        [DataMember]
        public string VolumeDescription { get; set; }

        [DataMember]
        public int VolumeIndex { get; set; }
    }
}
