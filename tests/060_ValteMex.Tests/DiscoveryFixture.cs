using System;
using System.Diagnostics;
using System.IO;
using ValteMex.Orion.Core.Common;
using Xunit;

namespace ValteMex.Discovery.Tests
{
    /// <summary>
    /// What the discovery tests share: the database (orion-db.sh, safe to run again), snmpd on a free port of 127.0.0.1
    /// (community public, v3 user v3sha), the WMI stand-in's repository answering for 127.0.0.2 (admin/secret) and the
    /// installed modules' descriptors in the test folder (the install path), pointing at the plug-ins built beside it.
    /// </summary>
    public class DiscoveryFixture : IDisposable
    {
        public readonly Orion.Core.Pollers.Tests.Agents Agents;
        private readonly string repository = Path.Combine(Path.GetTempPath(), "discovery060-" + Guid.NewGuid().ToString("N") + ".xml");

        public DiscoveryFixture()
        {
            var base_ = AppDomain.CurrentDomain.BaseDirectory;
            var root = Path.GetFullPath(Path.Combine(base_, "../../../../.."));
            var script = Process.Start(new ProcessStartInfo("bash", "051_ValteMexOrionCoreDiscovery/sql/orion-db.sh") { WorkingDirectory = root, UseShellExecute = false });
            script.WaitForExit();
            Assert.Equal(0, script.ExitCode);

            File.WriteAllText(repository, "<repository><host name=\"127.0.0.2\" user=\"admin\" password=\"secret\"><namespace name=\"root\\cimv2\">" +
                "<class name=\"Win32_OperatingSystem\" key=\"Name\" /><Win32_OperatingSystem Name=\"Server OS\" Caption=\"Server OS\" /></namespace></host></repository>");
            Environment.SetEnvironmentVariable("WMI_REPOSITORY", repository);

            Directory.CreateDirectory(Path.Combine(base_, "Discovery"));
            Directory.CreateDirectory(Path.Combine(base_, "Modules"));
            Module("Core", 1, "ValteMex.Orion.Core.DiscoveryPlugin.CoreDiscoveryPlugin", "ValteMex.Orion.Core.DiscoveryPlugin", base_);
            Module("NPM", 2, "ValteMex.NPM.DiscoveryPlugin.NPMDiscoveryPlugin", "037_ValteMexNPMDiscoveryPlugin", base_);

            Agents = new Orion.Core.Pollers.Tests.Agents();
        }

        private static void Module(string name, int order, string type, string assembly, string root)
        {
            File.WriteAllText(Path.Combine(root, "Modules", name + ".xml"), string.Format("<Module Name=\"{0}\"><DiscoveryPlugins><DiscoveryPlugin><ProcessingOrder>{1}</ProcessingOrder>" +
                "<PluginTypeName>{2}</PluginTypeName><PluginAssemblyName>{3}</PluginAssemblyName><RootPath>{4}</RootPath></DiscoveryPlugin></DiscoveryPlugins></Module>",
                name, order, type, assembly, root));
        }

        /// <summary>Runs the job host; its exit code and what it printed.</summary>
        public Tuple<int, string> Host(params string[] args)
        {
            var output = new StringWriter();
            var previous = Console.Out;
            Console.SetOut(output);
            try
            {
                return Tuple.Create(Orion.Discovery.Job.Program.Main(args), output.ToString());
            }
            finally
            {
                Console.SetOut(previous);
            }
        }

        public static int Count(string sql, int profileID)
        {
            return Convert.ToInt32(SqlHelper.ExecuteScalar(sql, new System.Data.SqlClient.SqlParameter("@ProfileID", profileID)));
        }

        public void Dispose()
        {
            Agents.Dispose();
            File.Delete(repository);
        }
    }

    [CollectionDefinition("discovery")]
    public class DiscoveryCollection : ICollectionFixture<DiscoveryFixture>
    {
    }
}
