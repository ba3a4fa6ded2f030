using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Configuration;
using ValteMex.Orion.Core.Common;
using ValteMex.Orion.Core.Common.Indications;
using ValteMex.Orion.Core.Models.DiscoveredObjects;
using ValteMex.VIM.Common;
using ValteMex.VIM.Common.Configuration;
using ValteMex.VIM.Common.Discovery;
using ValteMex.VIM.Common.Helpers;
using ValteMex.VIM.Common.Models;
using ValteMex.VIM.Common.Notification;
using Xunit;

namespace ValteMex.VIM.Common.Tests
{
    public class BusinessLayerProxyTests
    {
        private static string Root
        {
            get
            {
                string folder = Path.GetDirectoryName(typeof(BusinessLayerProxyTests).Assembly.Location);
                while (!File.Exists(Path.Combine(folder, "Backend.sln")))
                    folder = Path.GetDirectoryName(folder);
                return folder;
            }
        }

        /// <summary>The product's database with the engines table (051's orion-db.sh, safe to run again).</summary>
        private static void PrepareDatabase()
        {
            var script = Process.Start(new ProcessStartInfo("bash", "051_ValteMexOrionCoreDiscovery/sql/orion-db.sh 027_ValteMexVIMCommon/sql/engines.sql") { WorkingDirectory = Root, UseShellExecute = false });
            script.WaitForExit();
            Assert.Equal(0, script.ExitCode);
        }

        private static void AddEngine(string serverName, string serverType, int port, DateTime keepAlive)
        {
            SqlHelper.ExecuteNonQuery("INSERT INTO dbo.Engines (ServerName, ServerType, BusinessLayerPort, KeepAlive) VALUES (@ServerName, @ServerType, @Port, @KeepAlive)",
                new SqlParameter("@ServerName", serverName), new SqlParameter("@ServerType", serverType), new SqlParameter("@Port", port), new SqlParameter("@KeepAlive", keepAlive));
        }

        [Fact]
        public void ProxyOfThePrimaryEngineCallsTheBusinessLayer()
        {
            PrepareDatabase();
            int port = ValteMex.VIM.EvteTo.Jobs.Tests.VimFixture.FreePort();
            int deadPort = ValteMex.VIM.EvteTo.Jobs.Tests.VimFixture.FreePort();
            var service = new VirtualizationBusinessLayer.BusinessLayerService();
            var host = VirtualizationBusinessLayer.BusinessLayerService.Start(service, port);
            var handled = new List<Exception>();
            try
            {
                // The engine seen last (a standby that is not running) is tried first; the proxy falls back to the next.
                AddEngine("127.0.0.1", "Hot-Standby (Active)", deadPort, DateTime.UtcNow);
                AddEngine("127.0.0.1", "Primary", port, DateTime.UtcNow.AddMinutes(-1));
                var binding = new NetTcpBindingElement();
                binding.Security.Mode = SecurityMode.None;
                using (var proxy = VirtualizationBusinessLayerProxy.CreateVirtualizationBusinessLayerProxy(handled.Add, binding))
                {
                    long id = proxy.AddEvteToCredential(new Credential { Description = "lab", Username = "administrator", Password = "secret" });
                    proxy.AssignEvteToCredential(new[] { 5 }, id);
                    int rows;
                    Assert.Equal("administrator", proxy.GetEvteToCredentials("Description", true, 0, 10, out rows).Single().Username);
                    Assert.Equal(1, rows);
                    Assert.Equal(id, proxy.GetEvteToCredentialIdForNode(5));
                    Guid task = proxy.ScheduleEvteToCredentialsTestProbeJobs(new[] { 5, 6 }, id, "administrator", "secret", true);
                    Assert.Equal(BusinessLayerTaskStatus.Finished, proxy.GetTaskStatus(task));
                    Assert.Equal(new[] { 5, 6 }, proxy.GetEvteToCredentialsTestProbeJobsResults(task).Keys.OrderBy(k => k));
                    Assert.Empty(handled);

                    Assert.ThrowsAny<FaultException>(() => proxy.AddEvteToCredential(new Credential { Description = "LAB" }));
                    Assert.IsAssignableFrom<FaultException>(Assert.Single(handled));
                }
            }
            finally
            {
                SqlHelper.ExecuteNonQuery("DELETE FROM dbo.Engines WHERE BusinessLayerPort IN (@Port, @DeadPort)", new SqlParameter("@Port", port), new SqlParameter("@DeadPort", deadPort));
                host.Close();
            }
        }
    }

    public class LicenseTests
    {
        [Fact]
        public void ModuleIsNotLicensedWhileTheLicenceServiceRefuses()
        {
            VimLicenseManager.RegisterModuleExtension("VIM.Storage", new[] { "NPM" });

            Assert.True(VimLicenseManager.CheckLicecnseStatusHasChanged());
            Assert.False(VimLicenseManager.IsVimEnabled());
            Assert.True(VimLicenseManager.IsIgnored("VIM.Storage"));
            Assert.Equal(new[] { "VIM.Storage" }, VimLicenseManager.GetUnlicensedModulesExtension());
            Assert.False(VimLicenseManager.CheckLicecnseStatusHasChanged());
        }
    }

    public class IndicationTests
    {
        private static Host Host(string name, int vms)
        {
            return new Host { ID = 3, ManagedObjectID = "host-11", HostName = name, VmCount = vms };
        }

        [Fact]
        public void ChangedPropertiesArePublishedThroughTheConfiguredPublisher()
        {
            File.Delete(IndicationService.IndicationPublisher.LogFile);

            new HostIndication(IndicationType.System_InstanceModified, Host("esx02", 2), Host("esx02", 2)).ReportIndication();
            Assert.False(File.Exists(IndicationService.IndicationPublisher.LogFile));
            new HostIndication(IndicationType.System_InstanceModified, Host("esx02", 3), Host("esx02", 2)).ReportIndication();

            string line = File.ReadAllLines(IndicationService.IndicationPublisher.LogFile).Single();
            Assert.StartsWith("System.InstanceModified\tIndicationId=", line);
            string[] source = line.Split('\t')[2].Split(';');
            Assert.Contains("InstanceType=Orion.VIM.Hosts", source);
            Assert.Contains("ObjectHostName=esx02", source);
            Assert.Contains("VmCount=3", source);
            Assert.DoesNotContain("HostName=esx02", source);
        }

        [Fact]
        public void ContainerInitializesServicesAfterTheirDependencies()
        {
            var container = new ServiceContainer();
            container.Load(new[]
            {
                new KeyValuePair<Type, Type>(typeof(Second), typeof(Second)),
                new KeyValuePair<Type, Type>(typeof(First), typeof(First))
            });
            container.Initialize();

            Assert.Equal(new[] { "First", "Second" }, Initialized);
            Assert.Throws<ArgumentException>(() => container.GetService<IIndicationPublisher>());
        }

        private static readonly List<string> Initialized = new List<string>();

        private class First : IServiceInitialization
        {
            public void Initialize(IServiceProvider serviceProvider)
            {
                Initialized.Add("First");
            }
        }

        [ServiceDependency(typeof(First))]
        private class Second : IServiceInitialization
        {
            public void Initialize(IServiceProvider serviceProvider)
            {
                Assert.NotNull(serviceProvider.GetService<First>());
                Initialized.Add("Second");
            }
        }
    }

    public class DiscoveryAndHelperTests
    {
        [Fact]
        public void HyperVResultListsItsHostsUnderTheirNodes()
        {
            var result = new HyperVDiscoveryPluginResult { ProfileId = 4, Nodes = { new VimDiscoveryPluginNode { NodeId = 7 }, new VimDiscoveryPluginNode { NodeId = 8 } } };

            var filtered = (HyperVDiscoveryPluginResult)result.GetFilteredPluginResult();
            Assert.Equal(4, filtered.ProfileId);
            var hosts = filtered.GetDiscoveredObjects().Cast<DiscoveredHyperV>().ToList();
            Assert.Equal(new[] { 7, 8 }, hosts.Select(h => h.DiscoveredNodeID));
            Assert.Equal("Hyper-V host", hosts[0].DisplayName);
            Assert.True(hosts[0].IsChildOf(new DiscoveredNode { NodeID = 7 }));
            Assert.False(hosts[0].IsChildOf(new DiscoveredNode { NodeID = 8 }));
            Assert.Equal(new[] { 1, 2 }, new VimDiscoveryPluginConfiguration { SelectedEvteToCredentials = new List<long> { 1, 2 } }.GetCredentialList());
        }

        [Fact]
        public void HelpersCompressAndWordProblems()
        {
            Assert.Equal("polling status", CompressorHelper.DecompressString(CompressorHelper.CompressString("polling status")));
            Assert.Equal("EvteTo: host down", ProblemMessages.GetChildProblemMessage("host down", VirtualizationPlatform.Evteto));
            Assert.Equal("Hyper-V: host down", ProblemMessages.GetChildProblemMessage("host down", VirtualizationPlatform.HyperV));
        }
    }
}
