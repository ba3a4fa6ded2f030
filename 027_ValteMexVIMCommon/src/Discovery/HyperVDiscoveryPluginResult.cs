/*
 * Holds the virtualization nodes found by a discovery run as a serializable plugin result. Each
 * node becomes a DiscoveredHyperV object keyed by its node ID, and the result makes a copy of
 * itself when a filtered result is asked for.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Linq;
using ValteMex.Orion.Core.Models.Discovery;
using ValteMex.Orion.Core.Models.Interfaces;

namespace ValteMex.VIM.Common.Discovery
{
    [Serializable]
    [DataContract(Name = "HyperVDiscoveryPluginResult", Namespace = "http://schemas.valtemex.com/2008/Virtualization")]
    public class HyperVDiscoveryPluginResult : DiscoveryPluginResultBase
    {
        #region Properties

        [DataMember]
        public List<VimDiscoveryPluginNode> Nodes { get; set; }

        #endregion

        #region Constructors

        public HyperVDiscoveryPluginResult()
        {
            Nodes = new List<VimDiscoveryPluginNode>();
        }

        public HyperVDiscoveryPluginResult(HyperVDiscoveryPluginResult source)
            : base(source)
        {
            // The new list holds the same node objects as the source, so edits to a node show in
            // both results while adding or removing nodes affects only one.
            Nodes = new List<VimDiscoveryPluginNode>(source.Nodes);
        }

        #endregion

        #region DiscoveryPluginResultBase's methods

        public override IEnumerable<IDiscoveredObject> GetDiscoveredObjects()
        {
            // This is a deferred query: it reads Nodes when it is enumerated, not when this method
            // is called.
            return from node in Nodes select new DiscoveredHyperV { DiscoveredNodeID = node.NodeId };
        }

        public override DiscoveryPluginResultBase GetFilteredPluginResult()
        {
            // Every node is kept, and the result is a copy made by the copy constructor.
            return new HyperVDiscoveryPluginResult(this);
        }

        #endregion
    }
}
