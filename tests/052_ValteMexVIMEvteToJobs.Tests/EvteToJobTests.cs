using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using ValteMex.JobEngine;
using ValteMex.VIM.EvteTo.Util.EvteToService;
using ValteMex.VIM.Strings;
using Xunit;

namespace ValteMex.VIM.EvteTo.Jobs.Tests
{
    [Collection("vim")]
    public class EvteToJobTests
    {
        private readonly VimFixture vim;

        public EvteToJobTests(VimFixture vim)
        {
            this.vim = vim;
        }

        private static XElement Item(XDocument results, string list, string id)
        {
            return results.Root.Element(list).Elements().Single(e => (string)e.Element("ManagedObjectID") == id);
        }

        private static double Avg(XElement item, string value)
        {
            return double.Parse((string)item.Element(value).Element("Avg"), CultureInfo.InvariantCulture);
        }

        [Fact]
        public void CenterPollReadsInventoryStatesAndCounters()
        {
            var results = VimFixture.RunJob("center-poll.xml", vim.Port);

            Assert.Equal("Success", (string)results.Root.Element("JobState"));
            Assert.Equal("VirtualCenter", (string)results.Root.Element("InfrastructureType"));
            Assert.Equal("7.0.2", (string)results.Root.Element("VCenter").Element("EvteToProductVersion"));
            var cluster = Item(results, "Clusters", "domain-c7");
            Assert.Equal("datacenter-2", (string)cluster.Element("DataCenterManagedID"));
            Assert.Equal("fullyAutomated", (string)cluster.Element("DrsBehaviour"));
            Assert.Equal(12000, Avg(cluster, "CpuUsageMHz"));
            var esx02 = Item(results, "HostSystems", "host-11");
            Assert.Equal("domain-c7", (string)esx02.Element("ClusterManagedID"));
            Assert.Equal("datacenter-2", (string)esx02.Element("DataCenterManagedID"));
            Assert.Equal("10.0.0.12", (string)esx02.Element("IPAddress"));
            Assert.Equal(new[] { "10.0.0.12", "fd00::12" }, esx02.Element("IPAddresses").Elements().Select(e => e.Value));
            Assert.Equal("1", (string)esx02.Element("HbaFcCount"));
            Assert.Equal("2", (string)esx02.Element("VmRunningCount"));
            Assert.Equal(4, results.Root.Element("VirtualMachines").Elements().Count());
            var web02 = Item(results, "VirtualMachines", "vm-101");
            Assert.Equal("resgroup-20", (string)web02.Element("ResourcePoolManagedID"));
            Assert.Equal(new[] { "192.168.10.12", "fd00::102" }, web02.Element("IPAddresses").Elements().Select(e => e.Value));
            Assert.Equal("005056AA0002", (string)web02.Element("MACAddresses").Element("string"));
            var old01 = Item(results, "VirtualMachines", "vm-103");
            Assert.Equal("PoweredOff", (string)old01.Element("PowerState").Element("StateType"));
            Assert.Equal("NotRunning", (string)old01.Element("GuestState").Element("StateType"));
            // Percent counters come back divided by 100; memory use in MB is the percentage of the configured size.
            Assert.Equal(25, Avg(web02, "MemoryUsage"));
            Assert.Equal(512, Avg(web02, "MemoryUsageMB"));
            Assert.Equal("768", (string)web02.Element("MemoryShares"));
            Assert.Equal(22, Avg(Item(results, "HostSystems", "host-10"), "CpuLoad"));
            Assert.Equal("1", (string)esx02.Element("NicCount"));
            var pool = Item(results, "ResourcePools", "resgroup-20");
            Assert.Equal(new[] { "62400", "930", "500" }, new[] { "CpuMaxUsage", "CpuOverallUsage", "CpuReservationUsed" }.Select(n => (string)pool.Element(n)));
        }

        [Fact]
        public void PollWithWrongPasswordReportsBadCredentials()
        {
            var results = VimFixture.RunJob("center-poll.xml", vim.Port, job => job.SelectSingleNode("//*[local-name()='Password']").InnerText = "wrong");

            Assert.Equal("BadCredentials", (string)results.Root.Element("JobState"));
            Assert.StartsWith(Resources.VIMLIBCODE_AK0_15 + " - ", (string)results.Root.Element("JobErrorMessage"));
            Assert.Null(results.Root.Element("HostSystems").Elements().FirstOrDefault());
        }

        [Fact]
        public void ServerWithoutVim25IsPolledThroughVim2WithoutCountersForOtherTasks()
        {
            int port = VimFixture.FreePort();
            var server = VimFixture.Start(port, File.ReadAllText(Path.Combine(VimFixture.Folder, "center-inventory.xml"))
                .Replace("apiType=\"VirtualCenter\" versions=\"urn:vim25 urn:vim2\"", "apiType=\"HostAgent\" versions=\"urn:vim2\""));
            try
            {
                Assert.Equal(EvtetoServiceVersion.Vim2, Assert.Single(EvtetoVersionUtil.GetSupportedVersions("http://127.0.0.1:" + port + "/sdk")));
                var results = VimFixture.RunJob("center-poll.xml", port, job => job.SelectSingleNode("//PollingTaskTypeID").InnerText = "2");

                Assert.Equal("Success", (string)results.Root.Element("JobState"));
                Assert.Equal(2, results.Root.Element("HostSystems").Elements().Count());
                Assert.Equal(0, Avg(Item(results, "HostSystems", "host-10"), "CpuLoad"));
            }
            finally
            {
                server.Stop();
            }
        }

        [Fact]
        public void UnreadableConfigurationGivesAnErrorResult()
        {
            string folder = Path.Combine(Path.GetTempPath(), "vim-job-" + Guid.NewGuid().ToString("N"));
            var host = new JobHost(new JobDescription { TypeName = typeof(EvteToJob).FullName, TargetNode = new TargetNode { Address = "127.0.0.1" }, JobDetailConfiguration = "<NotAConfiguration/>" }, folder);
            try
            {
                host.Run(typeof(EvteToJob).Assembly);
                var results = XDocument.Load(host.Results.Single());

                Assert.Equal("Error", (string)results.Root.Element("JobState"));
                Assert.Equal(Resources.VIMLIBCODE_AK0_14 + " - " + Resources.VIMLIBCODE_AK0_16, (string)results.Root.Element("JobErrorMessage"));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void ProbeFindsTheCredentialThatLogsInAndTellsUnreachableNodes()
        {
            var results = VimFixture.RunJob("probe.xml", vim.Port);

            var node = results.Root.Element("EvteToNodes").Elements().Single();
            Assert.Equal("1", (string)node.Element("NodeID"));
            Assert.Equal("VirtualCenter", (string)node.Element("InfrastructureType"));
            Assert.Equal("true", (string)node.Element("SuccessfullyLogged"));
            Assert.Equal("1", (string)node.Element("CredentialPassedId"));
            var unreachable = results.Root.Element("UnsuccessfulNodes").Elements().Single();
            Assert.Equal("2", (string)unreachable.Element("NodeId"));
            Assert.Equal("Cannot connect with provided Uri templates or IP address", (string)unreachable.Element("Status"));
        }

        [Fact]
        public void ProbeWithOnlyWrongCredentialsPassesNone()
        {
            var results = VimFixture.RunJob("probe.xml", vim.Port, job =>
            {
                foreach (XmlNode password in job.SelectNodes("//*[local-name()='Password']"))
                {
                    password.InnerText = "wrong";
                }
            });

            // A node that answers stays a found node, without a credential that passed.
            var node = results.Root.Element("EvteToNodes").Elements().Single();
            Assert.Equal("false", (string)node.Element("SuccessfullyLogged"));
            Assert.Equal("true", (string)node.Element("CredentialPassedId").Attribute(XName.Get("nil", "http://www.w3.org/2001/XMLSchema-instance")));
            Assert.Equal(new[] { "7", "1" }, node.Element("UsedCredentialsIds").Elements().Select(e => e.Value));
        }
    }
}
