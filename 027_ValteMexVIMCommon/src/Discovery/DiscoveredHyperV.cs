/*
 * Represents a HyperV entry found during discovery. It belongs under a discovered node whose
 * NodeID equals its DiscoveredNodeID. It is listed as a resource, is never a root object, and has
 * a fixed display name and icon.
 */
using System;
using System.Runtime.Serialization;
using ValteMex.Orion.Core.Models.DiscoveredObjects;
using ValteMex.Orion.Core.Models.Interfaces;
using ValteMex.VIM.Strings;

namespace ValteMex.VIM.Common.Discovery
{
    [Serializable]
	[DataContract(Name = "DiscoveredHyperV", Namespace = "http://schemas.valtemex.com/2008/Virtualization")]
    public class DiscoveredHyperV : DiscoveredObjectBase, IDiscoveredObjectWithIcon
    {
        [DataMember]
        public int DiscoveredNodeID { get; set; }

        /// <summary>
        /// New instances start selected and point at no node, since the ID is 0.
        /// </summary>
        public DiscoveredHyperV()
        {
            DiscoveredNodeID = 0;
            IsSelected = true;
        }

        public DiscoveredHyperV(DiscoveredHyperV source)
            : base(source)
        {
            // Copies DiscoveredNodeID and sets IsSelected again after the base copy constructor
            // has run.
            DiscoveredNodeID = source.DiscoveredNodeID;
            IsSelected = source.IsSelected;
        }

        public override bool IsChildOf(IDiscoveredObject parent)
        {
            // Only a DiscoveredNode parent can match, so any other type or null gives false. For
            // example, a parent with NodeID 12 matches when DiscoveredNodeID is 12.
            var buffer = parent as DiscoveredNode;
            return (buffer != null) && (buffer.NodeID == DiscoveredNodeID);
        }

        #region Overrides of DiscoveredObjectBase

        public override string DisplayName
        {
            get { return Resources.DiscoveredHyperV_DisplayName; }
        }

        public override bool IsRootObject
        {
            get { return false; }
        }

        public override bool IsListedAsResource
        {
            get { return true; }
        }

        #endregion

		/// <summary>
        /// Static icon, it cannot depend on object properties
        /// </summary>
        public string Icon
        {
            get { return "/Orion/VIM/images/hyper_v_icon.png"; }
        }
    }
}
