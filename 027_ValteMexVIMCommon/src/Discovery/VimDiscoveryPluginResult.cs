/*
 * Carries the nodes found by a discovery plugin run as a serializable data contract, on top of the
 * shared discovery result base. GetDiscoveredObjects yields an empty sequence, so what was found
 * is exposed through Nodes rather than through that method. Filtering applies no condition and
 * returns a copy of the whole result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using ValteMex.Orion.Core.Models.Discovery;
using ValteMex.Orion.Core.Models.Interfaces;

namespace ValteMex.VIM.Common.Discovery
{
    [Serializable]
    [DataContract(Name = "VimDiscoveryPluginResult", Namespace = ServiceNamespace.Virtualization)]
    public class VimDiscoveryPluginResult : DiscoveryPluginResultBase
    {
        [DataMember]
        public List<VimDiscoveryPluginNode> Nodes { get; set; }

        public VimDiscoveryPluginResult()
        {
            Nodes = new List<VimDiscoveryPluginNode>();
        }

        public override IEnumerable<IDiscoveredObject> GetDiscoveredObjects()
        {
            return Enumerable.Empty<IDiscoveredObject>();
        }

        public override DiscoveryPluginResultBase GetFilteredPluginResult()
        {
            // No node is dropped here: the "filtered" result is a full copy made by Copy.
            return Copy(this);
        }

        private static VimDiscoveryPluginResult Copy(VimDiscoveryPluginResult original)
        {
            // The copy gets a new list holding the same node references, so adding or removing
            // nodes in either result leaves the other's list alone, but edits to a node show in
            // both; of the base members, only PluginTypeName and ProfileId are carried over.
            return new VimDiscoveryPluginResult
            {
                Nodes = new List<VimDiscoveryPluginNode>(original.Nodes),
                PluginTypeName = original.PluginTypeName,
                ProfileId = original.ProfileId,
            };
        }
    }
}
