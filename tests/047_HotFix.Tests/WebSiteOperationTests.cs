using System.IO;
using System.Xml.Linq;
using Xunit;

namespace HotFix.Tests
{
    public class WebSiteOperationTests
    {
        private static string State(string config)
        {
            return (string)XDocument.Load(config).Root.Element("system.applicationHost").Element("sites").Element("site").Attribute("state");
        }

        [Fact]
        public void BackupStopsARunningSiteAndCommitStartsItAgain()
        {
            using (Wizard wizard = new Wizard())
            {
                string config = WebServer.Install(wizard, "Default Web Site", "Started", "");
                try
                {
                    HotFixOperation op = wizard.Create("054_HotFix.dll", "WebSiteOperation", "Default Web Site");

                    op.Backup();
                    Assert.Equal("Stopped", State(config));
                    op.Install();
                    op.Commit();

                    Assert.Equal("Started", State(config));
                    Assert.Equal("Default Web Site Web Site", op.GetObjectName());
                    Assert.Contains(wizard.Events, e => e.ProgressText == "Stopping web site Default Web Site...");
                }
                finally
                {
                    WebServer.Uninstall();
                }
            }
        }

        [Fact]
        public void ASiteThatWasStoppedStaysStoppedAfterRollback()
        {
            using (Wizard wizard = new Wizard())
            {
                string config = WebServer.Install(wizard, "Default Web Site", "Stopped", "");
                try
                {
                    HotFixOperation op = wizard.Create("054_HotFix.dll", "WebSiteOperation", "Default Web Site");

                    op.Backup();
                    op.Install();
                    op.Rollback();

                    Assert.Equal("Stopped", State(config));
                }
                finally
                {
                    WebServer.Uninstall();
                }
            }
        }

        [Fact]
        public void WithoutAWebServerTheOperationIsSkipped()
        {
            using (Wizard wizard = new Wizard())
            {
                HotFixOperation op = wizard.Create("054_HotFix.dll", "WebSiteOperation", "Default Web Site");

                op.Backup();
                op.Install();
                op.Commit();

                Assert.True(wizard.Logged("Skipping web site operation"));
            }
        }
    }
}
