/*
 * Base type for resources attached to a server feature, each tagged with a
 * ServerFeatureResourceType. ServiceResource is the service kind and takes its name from the XML
 * name attribute.
 */
using System.Xml.Serialization;

namespace ValteMex.Discovery.SoftwarePackageMonitoring
{
    public abstract class ServerFeatureResource
    {
        public ServerFeatureResourceType Type { get; set; }

        protected ServerFeatureResource(ServerFeatureResourceType type)
        {
            this.Type = type;
        }
    }

    public class ServiceResource : ServerFeatureResource
    {
        [XmlAttribute("name")]
        public string Name { get; set; }

        public ServiceResource()
            : base(ServerFeatureResourceType.Service)
        {
        }
    }
}
