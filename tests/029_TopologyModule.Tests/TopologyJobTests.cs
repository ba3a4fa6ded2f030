using System;
using System.Linq;
using dradaria.agent.framework;
using dradaria.agent.framework.util;
using dradaria.agent.host;
using ValteMex.MSP.Topology.Models.Models;
using Xunit;

namespace dradaria.agent.TopologyModule.Tests
{
    [Collection("topology")]
    public class TopologyJobTests
    {
        private readonly TopologyFixture agent;

        public TopologyJobTests(TopologyFixture agent)
        {
            this.agent = agent;
        }

        [Fact]
        public void ConfiguredJobIsScannedAndItsPayloadGoesBack()
        {
            TopologyJob job = TopologyFixture.Job("* * * * *", true, "127.0.0.1");
            job.Ranges = new System.Collections.Generic.List<IpRange> { new IpRange { Start = "203.0.113.1", End = "203.0.113.1" } };
            agent.PutTopologyConfig(Tuple.Create(501, 11L, job, true));

            new Agent().Poll();

            string inProgress = agent.Results("appliance-action").Last();
            Assert.Contains("TopologyJobState", inProgress);
            Assert.Contains("<Value>501</Value>", inProgress);
            Assert.Contains("<Value>In Progress</Value>", inProgress);
            TopologyResult models;
            TopologyJobPayload payload = agent.Payload(501, out models);
            Assert.False(payload.IsError, payload.ErrorMessage);
            DiscoveredNode node = Assert.Single(models.Nodes);
            Assert.Equal("127.0.0.1", node.Ip);
            Assert.Equal(new[] { "ICMP", "SNMP", "WMI" }, node.Protocols);
            Assert.Equal(DiscoveredNodeSubType.WindowsComputer, node.SubType);
            Assert.Equal(2, node.CredentialId);
            Assert.Equal(TopologyFixture.AssetTag, node.AssetTag);
            Assert.Contains(models.Interfaces, i => i.NodeIp == "127.0.0.1" && i.Name == "lo");
        }
        [Fact]
        public void ScanTaskTableFollowsTheServerConfig()
        {
            Agent host = new Agent();
            agent.PutTopologyConfig(Tuple.Create(601, 1L, TopologyFixture.Job("* * * * *", true, "127.0.0.1"), false),
                Tuple.Create(602, 1L, TopologyFixture.Job("0 2 * * *", false, "127.0.0.1"), false));
            host.Poll();
            Assert.Single(agent.Results("task-601"));
            Assert.Empty(agent.Results("task-602"));
            DTORequest cron = (DTORequest)host.ScanTaskTable["602_ET_TopologyScan"];
            Assert.Equal(Keys.SCHEDULER_CRON_BASED, cron.GetSchdulerType());
            Assert.Equal(2, cron.NextUTCScanTime.ToLocalTime().Hour);

            host.Poll();
            Assert.Single(agent.Results("task-601"));

            agent.PutTopologyConfig(Tuple.Create(601, 2L, TopologyFixture.Job("* * * * *", true, "127.0.0.1"), false));
            host.Poll();
            Assert.Equal(2, agent.Results("task-601").Length);
            Assert.Equal(new[] { "601_ET_TopologyScan" }, host.ScanTaskTable.Keys.Cast<string>());
            Assert.Equal(2L, ((DTORequest)host.ScanTaskTable["601_ET_TopologyScan"]).Signature);
        }

        [Fact]
        public void FailedScanReportsTheErrorInThePayload()
        {
            agent.PutTopologyConfig(Tuple.Create(701, 1L, TopologyFixture.Job("* * * * *", true, "10.0.0.300"), false));
            new Agent().Poll();

            TopologyResult models;
            TopologyJobPayload payload = agent.Payload(701, out models);
            Assert.True(payload.IsError);
            Assert.False(string.IsNullOrEmpty(payload.ErrorMessage));
            Assert.Null(models);
        }
    }
}

