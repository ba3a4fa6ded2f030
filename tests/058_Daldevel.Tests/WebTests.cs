using System.IO;
using Xunit;

namespace Daldevel.Tests
{
    /// <summary>
    /// The web jobs of 058.md (section 2, "Web"): a login page's fields are discovered and filled
    /// in and submitted with the entry's user and password; files are read from and sent to a web
    /// server (size, if-modified-since). The pages and files are the vault stand-in's.
    /// </summary>
    public class WebTests
    {
        [Fact]
        public void AWebEntrysLoginIsDiscoveredFilledAndSubmitted()
        {
            using (var vault = new Vault())
            using (var client = new Client())
            {
                var output = client.Run(
                    "add-sqlite Local " + Path.Combine(client.Folder, "entries.db"),
                    "open Local",
                    "add WebBrowser portal \"\" webuser Web-Secret",
                    "set portal url " + vault.Url + "/web/login",
                    "batch AutoDiscoverWeb portal",
                    "show portal",
                    "web-login portal",
                    "add WebBrowser bad \"\" webuser wrong",
                    "set bad url " + vault.Url + "/web/login",
                    "batch AutoDiscoverWeb bad",
                    "web-login bad",
                    "add WebBrowser feed",
                    "set feed url " + vault.Url + "/update/appcast.xml",
                    "batch AutoDiscoverWeb feed",
                    "batch AutomaticWeb feed",
                    "show feed");

                Assert.Contains("Discover web login fields: 1 entries\nportal: Success", output);
                Assert.Contains("<UserNameControlId>username</UserNameControlId>", output);
                Assert.Contains("filled True, submitted True: Welcome (Signed in as webuser)", output);
                Assert.Contains("filled True, submitted True: Sign in (Invalid user name or password", output);
                Assert.Contains("feed: Warning Could not find the login fields of the page.\n", output);
                Assert.Contains("Automatic web login fields: 1 entries\nfeed: Success", output);
                Assert.Contains("<UserNameControlId>USER</UserNameControlId>", output.Substring(output.IndexOf("> show feed")));
            }
        }

        [Fact]
        public void FilesAreSentToAndReadFromTheWebServer()
        {
            using (var vault = new Vault())
            using (var client = new Client())
            {
                var file = vault.Url + "/files/notes.txt";
                var output = client.Run(
                    "web-put " + file + " hello file",
                    "web-get " + file,
                    "web-size " + file,
                    "web-if-modified " + file,
                    "web-if-modified " + file + " 2099-01-01",
                    "web-size " + vault.Url + "/files/missing");

                Assert.Contains("sent: 200\n> web-get " + file + "\nhello file\n", output);
                Assert.Contains("size 10", output);
                Assert.Contains("200 hello file", output);
                Assert.Contains("304 (not sent)", output);
                Assert.EndsWith("size -1\n", output);
            }
        }
    }
}
