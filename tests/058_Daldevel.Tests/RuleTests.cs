using System;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

namespace Daldevel.Tests
{
    /// <summary>
    /// Rules the client keeps: licence and trial, and no secret in plain text where it stores
    /// entries and settings.
    /// </summary>
    public class RuleTests
    {
        [Fact]
        public void SqliteLogsNeedTheEnterpriseEdition()
        {
            using (var client = new Client())
            {
                var output = client.Run(
                    "add-sqlite Local " + Path.Combine(client.Folder, "entries.db"),
                    "open Local",
                    "info",
                    "log");

                Assert.Contains("licence: trial, 30 days left", output);
                Assert.Contains("The logs of this data source are not part of this edition.", output);
            }
        }

        [Fact]
        public void PasswordsAreNotStoredInPlainText()
        {
            using (var client = new Client())
            {
                var file = Path.Combine(client.Folder, "entries.db");
                client.Run(
                    "add-sqlite Local " + file,
                    "open Local",
                    "add RDPConfigured web01 web01.corp.local admin Plain-Secret-1 Servers",
                    "add-server Srv http://127.0.0.1:1 alice@example.test Plain-Secret-2",
                    "add-mariadb Team 127.0.0.1 1 rdm rdm Plain-Secret-3");

                var stored = Directory.GetFiles(client.Folder, "*", SearchOption.AllDirectories)
                    .Select(f => Encoding.UTF8.GetString(File.ReadAllBytes(f)) + Encoding.Unicode.GetString(File.ReadAllBytes(f)));
                Assert.Contains(stored, s => s.Contains("web01.corp.local") || s.Contains("Srv"));
                Assert.DoesNotContain(stored, s => s.Contains("Plain-Secret"));
                Assert.True(Directory.GetFiles(Path.Combine(client.Settings, "Offline")).Any());
            }
        }
    }
}
