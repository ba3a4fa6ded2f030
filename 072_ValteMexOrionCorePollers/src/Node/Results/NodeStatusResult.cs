/*
 * Serializable data contract for a node status poll, extending PollerResultBase. It records
 * whether the node responds, its IPAddress, whether that address is dynamic, and its DNS name.
 */
using System;
using System.Net;
using System.Runtime.Serialization;
using ValteMex.Orion.Pollers.Framework;

namespace ValteMex.Orion.Core.Pollers.Node.Results
{
    [Serializable]
    [DataContract(Name = "NodeStatusResult", Namespace = "http://schemas.valtemex.com/2008/Orion")]
    public class NodeStatusResult : PollerResultBase
    {
        [DataMember]
        public bool IsResponding { get; set; }

        [DataMember]
        public IPAddress IPAddress { get; set; }

        [DataMember]
        public bool IsDynamic { get; set; }

        [DataMember]
        public string DNS { get; set; }       
    }
}
