using System.IO;
using System.Text;
using Daldevel.Cryptography;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace Daldevel.Tests
{
    /// <summary>
    /// The import/export job of 058.md (section 2, "Import/export"): entries go out as CSV, XML
    /// (password-protected archives), HTML (its table under the password), .rdp and the client's
    /// own file (under a master key), and come back in.
    /// </summary>
    public class ImportExportTests
    {
        [Fact]
        public void EntriesAreExportedProtectedAndImportedBack()
        {
            using (var client = new Client())
            {
                File.WriteAllText(Path.Combine(client.Folder, "in.rdp"), "screen mode id:i:1\ndesktopwidth:i:1280\ndesktopheight:i:1024\nsession bpp:i:16\nfull address:s:srv02.corp.local:3390\nusername:s:alice\ndomain:s:CORP\naudiomode:i:2\ngatewayusagemethod:i:1\n", Encoding.Unicode);
                var output = client.Run(
                    "add-sqlite Local " + Path.Combine(client.Folder, "entries.db"),
                    "open Local",
                    "add RDPConfigured web01 web01.corp.local:3389 admin Secret1 Servers",
                    "import-rdp srv02 " + Path.Combine(client.Folder, "in.rdp"),
                    "export-rdp srv02 " + Path.Combine(client.Folder, "out.rdp"),
                    "export-csv " + Path.Combine(client.Folder, "out.zip") + " ZipPass",
                    "export-xml " + Path.Combine(client.Folder, "xml.zip") + " ZipPass web01",
                    "export-html " + Path.Combine(client.Folder, "out.html") + " HtmlPass",
                    "export-rdm " + Path.Combine(client.Folder, "out.rdm") + " Master-Key-1",
                    "delete web01",
                    "import-rdm " + Path.Combine(client.Folder, "out.rdm") + " ignore",
                    "wrong-key",
                    "Master-Key-1",
                    "list");

                Assert.Contains("saved srv02: srv02.corp.local:3390 user CORP\\alice, screen Custom1280x1024, 16 bits", output);
                var rdp = File.ReadAllText(Path.Combine(client.Folder, "out.rdp"), Encoding.Unicode);
                Assert.Contains("full address:s:srv02.corp.local:3390\n", rdp);
                Assert.Contains("desktopwidth:i:1280\ndesktopheight:i:1024\n", rdp);
                Assert.Contains("audiomode:i:2\n", rdp);
                Assert.Contains("domain:s:CORP\n", rdp);

                var csv = ReadZip(Path.Combine(client.Folder, "out.zip"), "out.csv", "ZipPass");
                Assert.StartsWith("Data Type,Data Type Parent,Sub Mode,Name,Group,Description,Expiration,Parent,Host,Port,Username,Domain,Password,Url Protocol", csv);
                Assert.Contains("RDPConfigured,,0,web01,Servers,,,,web01.corp.local,3389,admin,,Secret1,rdm://launch?", csv);
                Assert.Throws<ZipException>(() => ReadZip(Path.Combine(client.Folder, "out.zip"), "out.csv", "wrong"));
                var xml = ReadZip(Path.Combine(client.Folder, "xml.zip"), "xml.xml", "ZipPass");
                Assert.Contains("<RDPConfigured>", xml);
                Assert.Contains("<Password>Secret1</Password>", xml);
                Assert.DoesNotContain("srv02", xml);

                var html = File.ReadAllText(Path.Combine(client.Folder, "out.html"));
                Assert.DoesNotContain("Secret1", html);
                var cipher = html.Substring(html.IndexOf("data-cipher=\"") + 13);
                Assert.Contains("<td>web01</td><td>Servers</td><td>RDPConfigured</td><td>web01.corp.local:3389</td><td>admin</td><td>Secret1</td>", Managed.DecryptWithPasswordAsUtf8String(cipher.Substring(0, cipher.IndexOf('"')), "HtmlPass"));

                Assert.DoesNotContain("Secret1", File.ReadAllText(Path.Combine(client.Folder, "out.rdm")));
                Assert.Contains("Error: The entered master key is invalid.", output);
                Assert.Contains("1 entries were imported.\n\n1 were ignored.", output);
                Assert.Contains("web01 [Remote desktop] folder=Servers host=web01.corp.local:3389 user=admin", output.Substring(output.LastIndexOf("> list")));
            }
        }

        [Fact]
        public void AnImportIgnoresOrCopiesEntriesThatAreThereAndAnExportNeedsAPassword()
        {
            using (var client = new Client())
            {
                var output = client.Run(
                    "add-sqlite Local " + Path.Combine(client.Folder, "entries.db"),
                    "open Local",
                    "add RDPConfigured web01 web01.corp.local admin Secret1",
                    "export-csv " + Path.Combine(client.Folder, "out.zip") + " \"\"",
                    "export-rdm " + Path.Combine(client.Folder, "out.rdm") + " -",
                    "import-rdm " + Path.Combine(client.Folder, "out.rdm") + " ignore",
                    "import-rdm " + Path.Combine(client.Folder, "out.rdm") + " duplicate",
                    "list");

                Assert.Contains("The password is required.", output);
                Assert.False(File.Exists(Path.Combine(client.Folder, "out.zip")));
                Assert.Contains("ignore\nImporting...\n0 entries were imported.\n\n1 were ignored.", output);
                Assert.Contains("duplicate\nImporting...\n1 entries were imported.", output);
                Assert.Equal(2, output.Substring(output.LastIndexOf("> list")).Split(new[] { "web01 [Remote desktop]" }, System.StringSplitOptions.None).Length - 1);
            }
        }

        [Fact]
        public void ADataEntrysUrlIsExportedInItsOwnColumn()
        {
            using (var client = new Client())
            {
                File.WriteAllText(Path.Combine(client.Folder, "in.rdm"), "<?xml version=\"1.0\"?><ArrayOfConnection><Connection><Name>wifi</Name><ConnectionType>DataEntry</ConnectionType><DataEntry><ConnectionTypes><DataEntryConnectionTypeInfo><DataEntryConnectionType>Credentials</DataEntryConnectionType></DataEntryConnectionTypeInfo></ConnectionTypes><Url>http://portal.example.test</Url></DataEntry></Connection></ArrayOfConnection>");
                client.Run(
                    "add-sqlite Local " + Path.Combine(client.Folder, "entries.db"),
                    "open Local",
                    "add RDPConfigured web01 web01.corp.local:3389 admin Secret1",
                    "import-rdm " + Path.Combine(client.Folder, "in.rdm"),
                    "export-csv " + Path.Combine(client.Folder, "out.zip") + " ZipPass");

                var csv = ReadZip(Path.Combine(client.Folder, "out.zip"), "out.csv", "ZipPass");
                Assert.StartsWith("Data Type,Data Type Parent,Sub Mode,Name,Group,Description,Expiration,Parent,Host,Port,Username,Domain,Password,CredentialUrl,Url Protocol", csv);
                Assert.Contains(",wifi,,,,,,,,,,http://portal.example.test,", csv);
            }
        }

        private static string ReadZip(string fileName, string entryName, string password)
        {
            using (var zip = new ZipFile(fileName) { Password = password })
            using (var reader = new StreamReader(zip.GetInputStream(zip.GetEntry(entryName)), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
