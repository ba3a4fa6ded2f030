using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Deserialization;
using dradaria.agent.framework;
using dradaria.agent.framework.serverproxy;
using dradaria.agent.framework.util;
using dradaria.agent.ncentralassettag;
using dradaria.agent.TopologyCommon;
using dradaria.agent.TopologyCommon.AssetTag;
using Newtonsoft.Json;
using ValteMex.MSP.Topology.Adapter;
using ValteMex.MSP.Topology.Models.Models;
using Xunit;

namespace dradaria.agent.TopologyModule.Tests
{
    public class TopologyRulesTests
    {
        private static T_Config Config(string taskId, string pattern, bool oneTime)
        {
            return new T_Config { Key1 = taskId, Key2 = "42", Values = new[] { JsonConvert.SerializeObject(TopologyFixture.Job(pattern, oneTime, "127.0.0.1")) } };
        }

        [Theory]
        [InlineData("* * * * *", false, "RunOnce", "1", false)]
        [InlineData("0 2 * * *", true, "RunOnceLater", "0 2 * * *", false)]
        [InlineData("0 2 * * *", false, "CronBased", "0 2 * * *", true)]
        public void RequestScheduleFollowsThePatternAndTheOneTimeFlag(string pattern, bool oneTime, string schedulerType, string interval, bool recurring)
        {
            DTORequest request = new TopologyRequestBuilder().BuildTopologyDiscoveryRequest(Config("77", pattern, oneTime), 7);

            Hashtable parameters = request.getTaskParameter();
            Assert.Equal(schedulerType, parameters[Keys.SCHEDULER_TYPE]);
            Assert.Equal(interval, parameters[Keys.SCAN_INTERVAL]);
            Assert.Equal(recurring, parameters[Keys.SCHEDULER_RECURRING]);
            Assert.Equal(77, request.TaskID);
            Assert.Equal(42L, request.Signature);
            Assert.False(request.ScanImmediately);
            Assert.IsType<WmiCredential>(((TopologyJob)parameters[Keys.TOPOLOGY_DISCO_JOB]).Credentials[2]);
        }

        [Fact]
        public void RequestWithoutNumericTaskIdIsRefused()
        {
            Assert.Throws<FormatException>(() => new TopologyRequestBuilder().BuildTopologyDiscoveryRequest(Config("job", "* * * * *", true), 7));
        }

        [Fact]
        public void UnknownSchedulerTypeIsRefused()
        {
            Assert.Throws<Exception>(() => new TopologyScheduler().UpdateTopologySchedule(new DTORequest(), "Weekly", "1", false));
        }

        [Fact]
        public void CredentialsAreReadByTheirKind()
        {
            string json = "[{\"Kind\":\"SnmpCommunity\",\"Id\":1,\"Community\":\"public\"},{\"Kind\":\"Snmp\",\"Id\":2,\"SecurityName\":\"v3\"},"
                + "{\"Kind\":\"Vim\",\"Id\":3},{\"Kind\":\"Wmi\",\"Id\":4,\"UserName\":\"admin\"},{\"Kind\":9,\"Id\":5}]";

            List<Credential> credentials = JsonConvert.DeserializeObject<List<Credential>>(json, new TopologyModelConverter());

            Assert.Equal(new[] { typeof(SnmpCommunity), typeof(SnmpCredential), typeof(VimCredential), typeof(WmiCredential), typeof(Credential) },
                credentials.Select(c => c.GetType()));
            Assert.Equal("public", ((SnmpCommunity)credentials[0]).Community);
            Assert.Equal("admin", ((WmiCredential)credentials[3]).UserName);
            Assert.ThrowsAny<Exception>(() => JsonConvert.DeserializeObject<List<Credential>>("[{\"Id\":1}]", new TopologyModelConverter()));
        }

        private static DTORequest Request(int taskId, long signature, bool recurring)
        {
            DTORequest request = new DTORequest { TaskID = taskId, Signature = signature };
            request.SetTaskParameters(new Hashtable { { Keys.SCHEDULER_RECURRING, recurring }, { Keys.SCHEDULER_TYPE, "RunOnce" }, { Keys.SCAN_INTERVAL, "1" } });
            return request;
        }

        [Fact]
        public void JobQueuedOrRunningWithTheSameSignatureIsADuplicate()
        {
            IAgentLog log = TopologyConfigReader.LOG;
            global::TopologyModule.TopologyModuleUtils utils = new global::TopologyModule.TopologyModuleUtils();
            ConcurrentQueue<DTORequest> queue = new ConcurrentQueue<DTORequest>();
            queue.Enqueue(Request(1, 5, false));
            DTORequest running = Request(2, 1, false);

            Assert.False(utils.IsValidJob(Request(1, 5, false), running, queue, log));
            Assert.False(utils.IsValidJob(Request(2, 1, false), running, queue, log));
            Assert.True(utils.IsValidJob(Request(1, 6, false), running, queue, log));

            DTORequest once = Request(3, 1, false), recurring = Request(4, 1, true);
            utils.HandleOneTimeTasks(once, log);
            utils.HandleOneTimeTasks(recurring, log);
            Assert.True(once.IsFlaggedForOneTime());
            Assert.False(recurring.IsFlaggedForOneTime());
        }

        private class Helper : IWmiHelperRemote
        {
            public string Tag;
            public int Calls;

            public bool CheckGetNcentralAssetObject(int timeoutInSec, out string assetTag)
            {
                Calls++;
                assetTag = Tag;
                return true;
            }

            public void Dispose()
            {
            }
        }

        [Fact]
        public void AssetTagsAreAskedOfWindowsNodesWithACredentialAndKeptWhenValid()
        {
            List<Credential> credentials = new List<Credential> { new SnmpCommunity(), new VimCredential(), new WmiCredential { UserName = "admin" } };
            DiscoveredNode windows = new DiscoveredNode { Ip = "10.0.0.1", SubType = DiscoveredNodeSubType.WindowsComputer, CredentialId = 2 };
            DiscoveredNode noCredential = new DiscoveredNode { Ip = "10.0.0.2", SubType = DiscoveredNodeSubType.WindowsComputer };
            DiscoveredNode device = new DiscoveredNode { Ip = "10.0.0.3", SubType = DiscoveredNodeSubType.NetworkDevice, CredentialId = 2 };
            Helper helper = new Helper { Tag = TopologyFixture.AssetTag };

            TopologyAssetTag assetTag = new TopologyAssetTag();
            assetTag.PopulateNodeAssetTag(new List<DiscoveredNode> { windows, noCredential, device }, credentials, null, null, helper);

            Assert.Equal(1, helper.Calls);
            Assert.Equal(TopologyFixture.AssetTag, windows.AssetTag);
            Assert.True(assetTag.ExecutionCompleted);

            DiscoveredNode other = new DiscoveredNode { Ip = "10.0.0.4", SubType = DiscoveredNodeSubType.WindowsComputer, CredentialId = 2 };
            assetTag.GetNodeAssetTag(other, credentials[2], "short", null, new Helper { Tag = "TAG-1" });
            Assert.Null(other.AssetTag);
        }

        [Fact]
        public void JobAddressesAreItsIpsRangesAndSubnetHostsLessTheExcluded()
        {
            TopologyJob job = new TopologyJob
            {
                Ips = new List<string> { "10.0.0.9" },
                Ranges = new List<IpRange> { new IpRange { Start = "10.0.0.1", End = "10.0.0.3" } },
                Subnets = new List<Subnet> { new Subnet { Address = "10.0.1.0", Mask = "255.255.255.252" } },
                ExcludeIps = new List<string> { "10.0.0.2" }
            };

            Assert.Equal(new[] { "10.0.0.1", "10.0.0.3", "10.0.0.9", "10.0.1.1", "10.0.1.2" }, TopologyScanner.Addresses(job).Select(a => a.ToString()));
        }

        [Fact]
        public void AddressAnsweringOnlyIcmpIsANodeUnlessTheJobIgnoresIt()
        {
            TopologyJob job = new TopologyJob { Ips = new List<string> { "127.0.0.2" }, Credentials = new List<Credential> { new SnmpCommunity { Community = "public" } } };
            TopologyScanner scanner = new TopologyScanner { TimeoutInMs = 300 };

            DiscoveredNode node = Assert.Single(scanner.Execute(job).Nodes);
            Assert.Equal(new[] { "ICMP" }, node.Protocols);
            Assert.Equal(DiscoveredNodeSubType.Unknown, node.SubType);

            job.IgnoreIcmpOnly = true;
            Assert.Empty(scanner.Execute(job).Nodes);
        }
    }
}
