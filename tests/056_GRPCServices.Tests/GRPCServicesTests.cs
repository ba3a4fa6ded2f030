using System;
using System.Linq;
using Grpc.Core;
using GRPCClient.ThreadManager;
using GRPCClient.Utilities;
using GRPCServices.Models;
using GRPCServices.Service.ApplianceGetConfig;
using GRPCServices.Service.AssetDiscoJobSubmit;
using GRPCServices.Service.SubmitTask;
using Google.Protobuf.Collections;
using Xunit;

namespace GRPCServices.Tests
{
    /// <summary>
    /// The gRPC client's calls as its services make them, over the TLS channel GRPCMainService opens to the
    /// queue stand-in.
    /// </summary>
    [Collection("queue server")]
    public class GRPCServicesTests : IDisposable
    {
        private readonly QueueServerFixture server;
        private readonly Channel channel;

        public GRPCServicesTests(QueueServerFixture server)
        {
            this.server = server;
            channel = GRPCMainService.Instance.InitChannel();
        }

        public void Dispose()
        {
            channel.ShutdownAsync().Wait();
        }

        [Fact]
        public void TheChannelTrustsTheServersCertificateUnderItsDomain()
        {
            Assert.Equal("queue.dravovik.test", Security.CertificateChainGateway.FetchCertificateChainFromServer().Domain);
            channel.ConnectAsync(DateTime.UtcNow.AddSeconds(20)).Wait();
            Assert.Equal(ChannelState.Ready, channel.State);
        }

        [Fact]
        public void QueueNotificationsKeepEachInvalidTaskOnceUntilDrained()
        {
            GRPCMainService.Instance.CleanOutGeneralQueMessages();
            server.Write("queue/q1.msg", "ApplianceId=2002\nInvalidTasks=21,22\nMalformedTasks=23\n");
            server.Write("queue/q2.msg", "ApplianceId=2003\nInvalidTasks=31\n");
            var manager = new GRPCClientThreadManager("GRPCServicesTests");
            manager.Start();
            var service = new GeneralQueueMessagesService(channel, 2002);
            service.Start();
            try
            {
                QueueServerFixture.WaitFor(() => DataStore.GeneralQueueMessages.Count == 2);
                Assert.Equal(1, GRPCClientThreadManager.Count());
                service.AddInvalidTaskToDataStore(new RepeatedField<long> { 22, 24 });

                Assert.Equal(new[] { 21, 22, 24 }, GRPCMainService.Instance.InvalidTaskListIds());
                Assert.Empty(GRPCMainService.Instance.InvalidTaskListIds());
                Assert.Contains("queue message q1.msg to 2002", server.Result("calls.log"));
                Assert.DoesNotContain("q2.msg", server.Result("calls.log"));
            }
            finally
            {
                manager.Stop();
            }
        }

        [Fact]
        public void GetConfigReturnsTheItemsOfTheAskedTypes()
        {
            server.Write("configs/a.cfg", "AgentType=1\nItemType=ScanSchedule\nKey1=interval\nValueType=int\nValues=300\n");
            server.Write("configs/b.cfg", "AgentType=1\nItemType=Proxy\nKey1=host\nValueType=string\nValues=proxy.local|3128\n");
            var request = new ApplianceGetConfigRequest { ApplianceId = QueueServerFixture.ApplianceId, ConfigTypes = { "Proxy" } };

            ApplianceGetConfigResponse response = new ApplianceGetConfigService(channel, request).AsyncApplianceGetConfigServiceWithoutThread().Result;

            TConfig config = Assert.Single(response.Configs);
            Assert.Equal("host", config.Key1);
            Assert.Equal(new[] { "proxy.local", "3128" }, config.Values);
            Assert.NotEmpty(response.RequestID);
        }

        [Fact]
        public void CheckConfigReturnsASignedCheckPerItemType()
        {
            server.Write("configs/a.cfg", "AgentType=1\nItemType=ScanSchedule\nKey1=interval\nValueType=int\nValues=300\n");
            var request = new ApplianceCheckConfigRequest { ApplianceId = QueueServerFixture.ApplianceId, SessionId = 5 };

            ApplianceCheckConfigResponse response = new ApplianceCheckConfigService(channel, request).AsyncApplianceGetConfigServiceWithoutThread().Result;

            CheckConfig check = response.CheckConfigs.Single(c => c.ConfigTypes == "ScanSchedule");
            Assert.Equal(32, check.Signature.Length);
            Assert.Equal("300", Assert.Single(Assert.Single(check.ComplexValues).Values));
        }

        [Fact]
        public void AssetResultsAreKeptAndAStaleDeltaIsAskedForAgain()
        {
            var asset = new AssetData { Name = "web01", PrimaryIP = "10.0.0.5", ExtraDetails = { new KeyValuePair { Key = "os", Value = null } } };
            asset.CimData.Add(new CimData { CimTableName = "Services", ContentHash = "h1", CimRecords = { new CimRecord { RecordID = "1", CimValueFields = { "svc", null } } } });
            asset.CimData.Add(new CimData { CimTableName = "Products", ContentHash = "h2", LastContentHash = "h0", Delta = true });
            var job = new AssetDiscoJobSubmitWithIDRequest { ApplianceId = QueueServerFixture.ApplianceId, JobId = 42, JobComplete = true, AssetData = { asset } };

            AssetDiscoJobSubmitWithIDResponse response = new AssetDiscoJobSubmitService(channel, job).AsyncAssetDiscoJobSubmitServiceWithoutThread().Result;

            AssetResendList resend = Assert.Single(response.AssetResendList);
            Assert.Equal("10.0.0.5", resend.PrimaryIP);
            Assert.Equal(new[] { "Products" }, resend.ResendCimList);
            Assert.False(response.InvalidJob);
            Assert.Contains("web01\t10.0.0.5\tServices\tfull\t1 records", server.Result("assets-42.log"));

            var sent = new SetupAssetDiscoJobSubmit().GenerateGRPCAssetDiscoJobSubmitWithIDRequest(job);
            Assert.Equal("Null", sent.AssetData[0].ExtraDetails[0].Value.KindCase.ToString());
            Assert.Equal(new[] { "Value", "Null" }, sent.AssetData[0].CimData[0].CimRecords[0].CimValueFields.Select(f => f.KindCase.ToString()));
        }

        [Fact]
        public void SubmittedTasksAreRecordedUnderTheirMessageId()
        {
            string messageId = new SubmitTaskService(channel, new TaskSubmit { ApplianceId = QueueServerFixture.ApplianceId, RequestId = "r1" }).SubmistTaskServiceWithoutThread();
            var withState = new TaskSubmitWithState { ApplianceId = QueueServerFixture.ApplianceId, DataArray = { new TDataWithState { TaskId = 7, TaskState = "Completed" } } };
            TaskSubmitWithStateResponse response = new SubmitTaskService(channel, withState).SubmistTaskWithStateServiceWithoutThread();

            Assert.Contains(messageId + " agent 1", server.Result("tasks.log"));
            Assert.Contains(response.MessageId + " appliance " + QueueServerFixture.ApplianceId + " task 7 state Completed", server.Result("tasks.log"));
            Assert.Equal(QueueServerFixture.ApplianceId, response.ApplianceId);
        }

        [Fact]
        public void CallsToAStoppedServerCountTowardsTheSoapFallback()
        {
            server.StopServer();
            try
            {
                GRPCMainService.Instance.RestartGRPCSoapFeatureFallBackCounter();

                Assert.Null(GRPCMainService.Instance.InitChannel());
                Assert.Empty(new ApplianceGetConfigService(channel, new ApplianceGetConfigRequest()).AsyncApplianceGetConfigServiceWithoutThread().Result.Configs);
                Assert.Null(new SubmitTaskService(channel, new TaskSubmit()).SubmistTaskServiceWithoutThread());
                Assert.Equal(1, GRPCMainService.Instance.GetGRPCSoapFeatureFallBackCounter());
                Assert.Null(new SubmitTaskService(channel, new TaskSubmitWithState()).SubmistTaskWithStateServiceWithoutThread());
                Assert.Equal(2, GRPCMainService.Instance.GetGRPCSoapFeatureFallBackCounter());
            }
            finally
            {
                server.StartServer();
            }
        }

        private class SpinningThread : GRPCClientThread
        {
            public TimeSpan CpuTime;

            public SpinningThread() : base("SpinningThread")
            {
            }

            protected override void ThreadMain()
            {
                // Spins until the thread has had the CPU for 150 ms, however busy the machine is.
                DateTime end = DateTime.UtcNow.AddSeconds(30);
                while (GetThreadTime() < TimeSpan.FromMilliseconds(150) && DateTime.UtcNow < end)
                {
                }
                CpuTime = GetThreadTime();
                while (!ShouldStop())
                    Sleep(50);
            }
        }

        [Fact]
        public void WorkerThreadsRunUntilTheirManagerStops()
        {
            var manager = new GRPCClientThreadManager("GRPCServicesTests");
            manager.Start();
            var worker = new SpinningThread();
            worker.Start();

            Assert.False(worker.Join(1000));
            Assert.Equal(1, GRPCClientThreadManager.Count());
            manager.Stop();

            Assert.True(worker.Join(5000));
            Assert.True(worker.CpuTime > TimeSpan.FromMilliseconds(100));
            Assert.Equal(0, GRPCClientThreadManager.Count());
        }
    }
}
