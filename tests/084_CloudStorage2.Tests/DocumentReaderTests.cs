using System.Threading.Tasks;
using Xunit;

namespace CloudStorage2.Tests
{
    public class DocumentReaderTests
    {
        [Fact]
        public async Task JsonReadSelectsArrayItemsAndDecodesStrings()
        {
            JsonCursor json = new JsonCursor(null, new object());
            json.SetQuotedEscapes(true);
            json.SetBuildDom(true);

            await json.WriteTextAsync("{\"VaultList\": [{\"VaultName\": \"photos\", \"SizeInBytes\": 1024}, {\"VaultName\": \"a \\\"b\\\"\\u00e9\\n\"}], \"Marker\": null}");

            json.SelectNode("/json/VaultList");
            Assert.Equal(2, json.GetSelectedCount());
            json.SelectNode("/json/VaultList/[1]/SizeInBytes");
            Assert.Equal("1024", json.GetSelectedValue());
            json.SelectNode("/json/VaultList/[2]/VaultName");
            Assert.Equal("a \"b\"\u00e9\n", json.GetSelectedValue());
            Assert.False(json.HasNode("/json/VaultList/[3]"));
        }

        [Fact]
        public async Task XmlReadSelectsIndexedElementsAndDecodesEntities()
        {
            XmlPushParser xml = new XmlPushParser(null, new object());
            xml.SetBuildDom(true);

            await xml.AppendTextAsync("<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<ListBucketResult><Name>b</Name>"
                + "<Contents><Key>a&amp;b.txt</Key><Size>5</Size></Contents><Contents><Key>c&lt;d&gt;.txt</Key></Contents></ListBucketResult>");

            xml.ValidateXPath("/ListBucketResult");
            Assert.Equal(3, xml.GetNodeLevel());
            xml.ValidateXPath("/ListBucketResult/Contents[1]/Key");
            Assert.Equal("a&b.txt", xml.GetNodeValue());
            xml.ValidateXPath("/ListBucketResult/Contents[2]/Key");
            Assert.Equal("c<d>.txt", xml.GetNodeValue());
            Assert.False(xml.MatchesPath("/ListBucketResult/Contents[3]"));
        }

        [Fact]
        public void QuotedTokensAndBracketMasksMatch()
        {
            StringTokenizer2 tokens = new StringTokenizer2("a=\"x y\" b=c", " ");
            tokens.SetQuoteAware(true);
            Assert.Equal("a=\"x y\"", tokens.ReadToken());
            Assert.Equal("b=c", tokens.ReadToken());

            Assert.True(WildcardMatcher.IsMatch("Report.TXT", "[q-s]eport.txt", true));
            Assert.False(WildcardMatcher.IsMatch("b", "[a"));
        }

        [Fact]
        public void DispositionFileNameInPartsIsJoinedInPartOrder()
        {
            MimePart2 part = new MimePart2();

            part.ParseDispositionParameters("attachment; filename*0*=utf-8''a; filename*1*=b; filename*2*=c; filename*3*=d; filename*4*=e;"
                + " filename*5*=f; filename*6*=g; filename*7*=h; filename*8*=i; filename*9*=j; filename*10*=k");
            Assert.Equal("abcdefghijk", part.GetFileName());

            part.ParseDispositionParameters("attachment; filename*0=a; filename*1=b");
            Assert.Equal("ab", part.GetFileName());
        }

        [Fact]
        public void NamespaceDeclarationsFormatAsXmlnsAttributes()
        {
            Assert.Equal("xmlns:p=\"urn:a\"", new NamespaceDeclaration("urn:a", "p").ToString());
            Assert.Equal("xmlns=\"urn:a\"", new NamespaceDeclaration("urn:a", "").ToString());
            Assert.Equal("xmlns=\"urn:a\"", new Attribute("urn:a", "").ToString());
            DocumentWriter writer = new DocumentWriter(null, new object());
            writer.WriteStartElement("p:a", "urn:a");
            writer.CloseDocument();
            Assert.Contains("<p:a xmlns:p=\"urn:a\"", writer.GetOutputText());
        }

        [Fact]
        public async Task HtmlCommentEndingInThreeDashesEndsTheComment()
        {
            XmlPushParser xml = new XmlPushParser(null, new object());
            xml.SetBuildDom(true);
            await xml.GetConfigValueAsync("HTMLComments=true");

            await xml.AppendTextAsync("<a><!-- note ---><b>t</b></a>");

            xml.ValidateXPath("/a/b");
            Assert.Equal("t", xml.GetNodeValue());
        }
    }
}
