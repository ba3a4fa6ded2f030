/*
 * Holds the WMI properties that identify a volume to poll, plus its type, as serializable
 * settings. PopulateVolumeFromEncodedCaption splits one encoded caption into caption, volume name
 * and serial number through VolumePropertiesHelper.Decode. ToString prints all four properties.
 */
using System;
using System.Runtime.Serialization;
using ValteMex.Orion.Common;
using ValteMex.Orion.Core.Common;
using ValteMex.Orion.Pollers.Framework;

namespace ValteMex.Orion.Core.Pollers.Volumes.Settings
{
    [Serializable]
    [DataContract(Name="WmiVolumePollerSetting", Namespace="http://schemas.valtemex.com/2008/Orion")]
    public class WmiVolumePollerSetting : PollerSettingsBase
    {

        public WmiVolumePollerSetting()
        {
        }	

        [DataMember]
        public string Caption
        {
            get;
            set;
        }

        [DataMember]
        public string VolumeName { get; set; }

        [DataMember]
        public string VolumeSerialNumber { get; set; }

        [DataMember]
        public string VolumeType { get; set; }


        /// <summary>
        /// The three properties take whatever Decode wrote to its out parameters even when it
        /// reports failure, and VolumeType is left untouched. The return value is Decode's success
        /// flag.
        /// </summary>
        public bool PopulateVolumeFromEncodedCaption(string encodedCaption)
        {
            string caption;
            string volName;
            string serial;
            bool success = VolumePropertiesHelper.Decode(encodedCaption, out caption, out volName, out serial);
            Caption = caption;
            VolumeName = volName;
            VolumeSerialNumber = serial;
            return success;

        }


        public override string ToString()
        {
            String s = String.Format("Caption:{0},VolumeName:{1},VolumeSerialNumber:{2},VolumeType:{3}",
                                     Caption, VolumeName, VolumeSerialNumber, VolumeType);
            return s;
        }
    }
}
