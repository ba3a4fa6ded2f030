using System;
using System.Xml.Serialization;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The channel of the update feed (RSS): its items are the released versions.
    /// </summary>
    [XmlRoot("channel")]
    public class UpdatePostChannel
    {
        public const string SparkleNamespace = "http://www.andymatuschak.org/xml-namespaces/sparkle";

        /// <summary>
        /// The prefixes the feed's reader knows (sparkle).
        /// </summary>
        public static XmlSerializerNamespaces XmlSerializerNamespaces { get; set; }

        [XmlElement("title")]
        public string Title { get; set; }

        [XmlElement("item")]
        public UpdatePost[] UpdatePosts { get; set; } = new UpdatePost[0];
    }

    public class UpdatePost
    {
        [XmlElement("title")]
        public string Title { get; set; }

        [XmlElement("enclosure")]
        public UpdatePostDetail Detail { get; set; } = new UpdatePostDetail();
    }

    /// <summary>
    /// The download of a version: its address and version number.
    /// </summary>
    public class UpdatePostDetail
    {
        [XmlAttribute("url")]
        public string Url { get; set; }

        [XmlAttribute("version", Namespace = UpdatePostChannel.SparkleNamespace)]
        public string VersionText { get; set; }

        [XmlIgnore]
        public Version Version => Version.TryParse(VersionText, out var version) ? version : new Version(0, 0);
    }
}

namespace RemoteDesktopManager.Business
{
}
