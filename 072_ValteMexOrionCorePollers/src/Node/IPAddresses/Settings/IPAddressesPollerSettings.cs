/*
 * Serializable settings for an IP addresses poller, holding three string data members: the object
 * subtype, the caption and the IP address.
 */
using System;
using System.Xml.Serialization;
using ValteMex.Orion.Pollers.Framework;
using System.Runtime.Serialization;

namespace ValteMex.Orion.Core.Pollers.Node.IPAddresses.Settings
{
    [Serializable]
    [DataContract(Name = "IPAddressesPollerSettings", Namespace = "http://schemas.valtemex.com/2008/Orion")]
    public class IPAddressesPollerSettings : PollerSettingsBase
    {
        [DataMember]
        public string ObjectSubType { get; set; }

        [DataMember]
        public string Caption { get; set; }

        [DataMember]
        public string IpAddress { get; set; }

        /// <summary>
        /// The parameterless constructor chains to the three-argument one with empty strings, so a
        /// new instance starts with no null values.
        /// </summary>
        public IPAddressesPollerSettings()
            : this(string.Empty, string.Empty, string.Empty)
        { }

        /// <summary>
        /// Initializes a new instance of the IPAddressesPollerSettings class.
        /// </summary>
        public IPAddressesPollerSettings(string objectSubType, string caption, string ipAddress)
            : base()
        {
            // The constructor's parameters come in the order subtype, caption, address. The order
            // of these assignments has no effect, because they are independent.
            Caption = caption;
            IpAddress = ipAddress;
            ObjectSubType = objectSubType;
        }
    }
}
