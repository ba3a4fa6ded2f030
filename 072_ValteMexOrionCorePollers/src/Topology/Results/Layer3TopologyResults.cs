/*
 * Holds a node's layer 3 results from two child pollers, an entries result and a routing result,
 * as data members. Layer3Entries unwraps the entries array, or gives null when Layer3Result is
 * null.
 */
using System;
using System.Runtime.Serialization;
using ValteMex.Orion.Pollers.Framework;

namespace ValteMex.Orion.Core.Pollers.Topology.Results
{
    [Serializable]
    [DataContract(Name = "Layer3TopologyResults", Namespace = "http://schemas.valtemex.com/2008/Orion")]
    public class Layer3TopologyResults:PollerResultBase
    {
        [DataMember]
        public NodeLayer3Result Layer3Result { get; set; } 

        /// <summary>
        /// Gets the layer 3 entries from child poller result
        /// </summary>
        public Layer3TopologyItem[] Layer3Entries
        {
            get {
                if (Layer3Result != null)
                    return Layer3Result.Items;
                return null;
            }
        }

        [DataMember]
        public RouterPollerResult Layer3RouteResult { get; set; }
    }
}
