/*
 * Represents a network port as a server feature resource of type Port. XmlSerializer writes the
 * number (0–65535 as ushort), the port type and the description as attributes.
 */
using System.Xml.Serialization;

namespace ValteMex.Discovery.SoftwarePackageMonitoring
{
    public class PortResource : ServerFeatureResource
    {
        public PortResource()
            : base(ServerFeatureResourceType.Port)
        {

        }

        [XmlAttribute("number")]
        public ushort Port { get; set; }

        [XmlAttribute("type")]
        public PortType PortType { get; set; }

        [XmlAttribute("description")]
        public string Description { get; set; }
    }
}
