using System.IO;
using System.Xml.Serialization;
using com.evteto.vcloud.api.rest.schema;
using Xunit;

namespace VimPbmApi.Tests
{
    public class CloudSchemaTests
    {
        private static T RoundTrip<T>(T document, out string xml)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            StringWriter writer = new StringWriter();
            serializer.Serialize(writer, document);
            xml = writer.ToString();
            return (T)serializer.Deserialize(new StringReader(xml));
        }

        [Fact]
        public void OrganizationDocumentIsWrittenAndReadBack()
        {
            OrgType org = new OrgType
            {
                name = "lab",
                href = "https://cloud.example.test/api/org/1",
                FullName = "Lab Organization",
                IsEnabled = true,
                Link = new[] { new LinkType { rel = "down", href = "https://cloud.example.test/api/vdc/7" } }
            };
            string xml;
            OrgType back = RoundTrip(org, out xml);

            Assert.Contains("<Org ", xml);
            Assert.Equal("lab", back.name);
            Assert.Equal("Lab Organization", back.FullName);
            Assert.Equal("https://cloud.example.test/api/vdc/7", back.Link[0].href);
            Assert.Equal("down", back.Link[0].rel);
        }

        [Fact]
        public void FirewallProtocolsKeepWhichElementEachValueCameFrom()
        {
            FirewallRuleType rule = new FirewallRuleType
            {
                Policy = "allow",
                Protocols = new FirewallRuleTypeProtocols { Items = new object[] { true, "gre" }, ItemsElementName = new[] { ItemsChoiceType.Tcp, ItemsChoiceType.Other } }
            };
            string xml;
            FirewallRuleType back = RoundTrip(rule, out xml);

            Assert.Contains("<Tcp>true</Tcp>", xml);
            Assert.Equal(new[] { ItemsChoiceType.Tcp, ItemsChoiceType.Other }, back.Protocols.ItemsElementName);
            Assert.Equal("gre", back.Protocols.Items[1]);
        }
    }
}
