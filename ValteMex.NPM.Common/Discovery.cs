using System.Runtime.Serialization;
using ValteMex.Orion.Core.Models.DiscoveredObjects;

namespace ValteMex.NPM.Common.Models.Discovery
{
    /// <summary>What discovery adds to an interface: its ids, selection and children (pollers) in the result's tree.</summary>
    public partial class DiscoveredInterface : DiscoveredObjectBase
    {
        public const string netObjectType = "I";

        private bool collectAvailability = true;

        [DataMember] public int DiscoveredInterfaceID { get; set; }
        [DataMember] public int DiscoveredNodeID { get; set; }
        [DataMember] public string InterfaceTypeName { get; set; }
        [DataMember] public string InterfaceTypeDescription { get; set; }

        [DataMember]
        public bool CollectAvailability
        {
            get { return collectAvailability; }
            set { collectAvailability = value; }
        }

        public override string DisplayName
        {
            get { return string.IsNullOrEmpty(InterfaceAlias) ? InterfaceName : InterfaceName + " - " + InterfaceAlias; }
        }
    }
}
