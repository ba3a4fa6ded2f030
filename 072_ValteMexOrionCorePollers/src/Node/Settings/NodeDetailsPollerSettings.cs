/*
 * Serializable settings for a node details poller that carry a single flag, CollectMAC, set
 * through either the constructor or the property.
 */
using System;
using System.Xml.Serialization;
using ValteMex.Orion.Pollers.Framework;
using System.Runtime.Serialization;

namespace ValteMex.Orion.Core.Pollers.Node.Settings
{
    [Serializable]
    [DataContract(Name = "NodeDetailsPollerSettings", Namespace = "http://schemas.valtemex.com/2008/Orion")]
    public class NodeDetailsPollerSettings : PollerSettingsBase
    {
        [DataMember]
        public bool CollectMAC { get; set; }

        /// <summary>
        /// Chains to the other constructor, so CollectMAC defaults to false.
        /// </summary>
        public NodeDetailsPollerSettings()
            : this(false)
        {

        }

        public NodeDetailsPollerSettings(bool collectMac)
            : base()
        {
            CollectMAC = collectMac;
        }
    }
}
