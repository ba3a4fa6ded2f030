/*
 * Defines whether an expected server feature resource is a service or a port, and a port's
 * protocol, with lowercase XML names.
 */
using System.Xml.Serialization;

namespace ValteMex.Discovery.SoftwarePackageMonitoring
{
    public enum ServerFeatureResourceType
    {
        Service = 0,
        Port = 1
    }

    public enum PortType
    {
        [XmlEnum("udp")]
        Udp,

        [XmlEnum("tcp")]
        Tcp,

        [XmlEnum("both")]
        Both
    }
}
