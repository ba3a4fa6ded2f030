using System.Collections.Generic;
using System.IO;
using Microsoft.Win32;
using Xunit;

namespace HotFix.Tests
{
    /// <summary>
    /// The reporting plug-in package rebuild: 085's PluginConfigOperation, and 045's
    /// PluginConfigurator run through ExecuteAssemblyOperation. Both read the ports from the
    /// registry, the certificate of the https binding from the web server configuration, and
    /// call the product's setup library (a fake in stubs/).
    /// </summary>
    public sealed class PluginConfigTests : System.IDisposable
    {
        private const string ReportingKey = @"SOFTWARE\Cyleno\Cyleno Backup Reporting";
        private readonly Wizard m_wizard = new Wizard();
        private readonly string m_product;
        private readonly string m_pluginFolder;

        public PluginConfigTests()
        {
            m_product = Path.Combine(m_wizard.Folder, "Reporting");
            m_pluginFolder = Path.Combine(m_product, "WebApp", "static", "plugin");
            WebServer.Install(m_wizard, "Reporting Site", "Started",
                "<binding protocol=\"http\" bindingInformation=\"*:80:\" />" +
                "<binding protocol=\"https\" bindingInformation=\"*:9443:\" certificateHash=\"0A1B2C\" />");
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(ReportingKey))
            {
                key.SetValue("WebSSLPort", "9443");
                key.SetValue("ServicePath", m_product);
            }
            m_wizard.Write(Path.Combine(m_pluginFolder, "plugin.in"), "package\n");
            File.Copy(Path.Combine(Wizard.BinFolder, "Cyleno.Backup.Setup.dll"), Path.Combine(m_product, "Cyleno.Backup.Setup.dll"));
        }

        public void Dispose()
        {
            Registry.LocalMachine.DeleteSubKeyTree(ReportingKey);
            WebServer.Uninstall();
            m_wizard.Dispose();
        }

        private string Output
        {
            get { return Path.Combine(m_pluginFolder, "plugin.out"); }
        }

        [Fact]
        public void PluginConfigOperationRebuildsThePackageAndRestoresTheOldOneOnRollback()
        {
            File.WriteAllText(Output, "old package\n");
            HotFixOperation op = m_wizard.Create("085_AppHostAdminLibrary.dll", "PluginConfigOperation", m_pluginFolder, "plugin.in", "plugin.out");

            op.Backup();
            op.Install();

            string package = File.ReadAllText(Output);
            Assert.Contains("certificate=0A1B2C", package);
            Assert.Contains("site=https://", package);
            Assert.Contains(":9398/api/", package);

            op.Rollback();

            Assert.Equal("old package\n", File.ReadAllText(Output));
        }

        [Fact]
        public void PluginConfigOperationDropsTheOldPackageOnCommit()
        {
            File.WriteAllText(Output, "old package\n");
            HotFixOperation op = m_wizard.Create("085_AppHostAdminLibrary.dll", "PluginConfigOperation", m_pluginFolder, "plugin.in", "plugin.out");

            op.Backup();
            op.Install();
            op.Commit();

            Assert.Single(Directory.GetFiles(m_pluginFolder, "plugin.out*"));
        }

        [Fact]
        public void PluginConfiguratorRunsThroughExecuteAssemblyOperation()
        {
            HotFixOperation op = m_wizard.Create("049_HotFix.dll", "ExecuteAssemblyOperation",
                Path.Combine(Wizard.BinFolder, "045_AppHostAdminLibrary.dll"), "ConfigureEMPlugin.PluginConfigurator", "ConfigureEMPlugin",
                new List<string> { m_pluginFolder, "plugin.in", "plugin.out" });

            op.Backup();
            op.Install();
            op.Commit();

            string package = File.ReadAllText(Output);
            Assert.Contains("certificate=0A1B2C", package);
            Assert.Contains("notfound=/static/404/reporter.html", package);
        }
    }
}
