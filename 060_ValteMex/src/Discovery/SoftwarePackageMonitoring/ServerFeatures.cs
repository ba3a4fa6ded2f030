/*
 * XML serialization shapes for a server feature catalog. A serverFeatures root holds serverFeature
 * elements, and each of these may nest further serverFeature elements and carry service or port
 * resource elements. ParentId is excluded from the XML and is set after reading.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ValteMex.Discovery.SoftwarePackageMonitoring
{
    [XmlRoot("serverFeatures")]
    public class ServerFeatures
    {
        private List<ServerFeature> features;
        [XmlElement("serverFeature")]
        public List<ServerFeature> Features
        {
            get { return this.features; }
            set { this.features = value; }
        }
    }

    public class ServerFeature
    {
        private List<ServerFeatureResource> resources;
        private List<ServerFeature> features;

        /// <summary>
        /// Name is bound to the description attribute, not to a name attribute.
        /// </summary>
        [XmlAttribute("description")]
        public string Name { get; set; }

        [XmlAttribute("id")]
        public uint Id { get; set; }

        [XmlAttribute("ignore")]
        public bool Ignore { get; set; }

        [XmlIgnore]
        public uint ParentId { get; set; }

        [XmlElement("serverFeature")]
        public List<ServerFeature> Features
        {
            get { return this.features; }
            set { this.features = value; }
        }

        /// <summary>
        /// The element name chooses the concrete resource type: service becomes ServiceResource and
        /// port becomes PortResource, both kept in one list in document order.
        /// </summary>
        [XmlElement("service", typeof(ServiceResource))]
        [XmlElement("port", typeof(PortResource))]
        public List<ServerFeatureResource> Resources
        {
            get { return this.resources; }
            set { this.resources = value; }
        }
    }
}
