using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.ServiceProcess;
using System.Threading;
using AlmedorStorageUnit;
using Newtonsoft.Json.Linq;
using Xunit;

namespace PrilaTra.Tests
{
    /// <summary>
    /// The bridge's jobs as its program runs them: installed by its own Main, started through the
    /// service control manager stand-in, and asked over its plug-in port to work a stand-in storage
    /// unit.
    /// </summary>
    public class AlmedorSnapServiceTests : IDisposable
    {
        private const int unitPort = 7702;
        private const string unitSN = "SU7702";
        private readonly StorageUnit unit = new StorageUnit(unitPort, "admin", "secret", new[] { "lun-1", "lun-2", "lun-3", "lun-4" }, 2);
        private readonly string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "090_PrilaTra.exe");
        private readonly ServiceController service = new ServiceController("AlmedorSnapService");
        private int sn;

        public AlmedorSnapServiceTests()
        {
            unit.Start();
            RunProgram("uninstall");
            RunProgram("install");
            service.Start();
            service.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(30));
        }

        public void Dispose()
        {
            RunProgram("uninstall");
            unit.Stop();
        }

        private void RunProgram(string argument)
        {
            var start = new ProcessStartInfo("mono", "\"" + exe + "\" " + argument) { UseShellExecute = false };
            using (Process process = Process.Start(start))
                process.WaitForExit();
        }

        private JObject Send(string command, string password = null, string task = null, string lun = null, string version = "2.0")
        {
            var request = new JObject
            {
                ["command"] = command,
                ["protocol_version"] = version,
                ["command_sn"] = ++sn,
                ["plugin_id"] = "plugin-1",
                ["dsm_sn"] = unitSN,
                ["address"] = "127.0.0.1:" + unitPort,
                ["data"] = new JObject { ["account"] = "admin", ["password"] = password, ["task_id"] = task, ["source_lun"] = lun }
            };
            using (var client = new TcpClient("127.0.0.1", 5556))
            {
                var writer = new StreamWriter(client.GetStream()) { AutoFlush = true };
                writer.WriteLine(request.ToString(Newtonsoft.Json.Formatting.None));
                JObject reply = JObject.Parse(new StreamReader(client.GetStream()).ReadLine());
                Assert.Equal(sn, (int)reply["command_sn"]);
                return reply;
            }
        }

        private static void AssertError(ErrorCode error, JObject reply)
        {
            Assert.False((bool)reply["success"]);
            Assert.Equal((int)error, (int)reply["error"]);
        }

        [Fact]
        public void InstallRunsTheServiceAndUninstallRemovesIt()
        {
            Assert.Contains(ServiceController.GetServices(), s => s.ServiceName == "AlmedorSnapService");
            Assert.True((bool)Send("register_refresh")["success"]);

            RunProgram("uninstall");

            Assert.DoesNotContain(ServiceController.GetServices(), s => s.ServiceName == "AlmedorSnapService");
            Assert.Throws<SocketException>(() => new TcpClient("127.0.0.1", 5556));
        }

        [Fact]
        public void RegisterConnectsTheUnitUntilUnregister()
        {
            JObject reply = Send("register", "secret");

            Assert.True((bool)reply["success"]);
            Assert.Equal(unitSN, (string)reply["dsm_sn"]);
            JToken listed = Assert.Single(Send("register_refresh")["dsm_list"]);
            Assert.Equal("connected", (string)listed["status"]);
            Assert.True((bool)Send("is_lun_supported", lun: "lun-1")["success"]);
            AssertError(ErrorCode.LUN_DOES_NOT_EXIST, Send("is_lun_supported", lun: "lun-9"));

            Assert.True((bool)Send("unregister")["success"]);
            Assert.Empty(Send("register_refresh")["dsm_list"]);
        }

        [Fact]
        public void RegisterWithAWrongPasswordIsRefused()
        {
            AssertError(ErrorCode.INVALID_ACCOUNT_OR_PASSWORD, Send("register", "wrong"));

            Assert.Empty(Send("register_refresh")["dsm_list"]);
            AssertError(ErrorCode.UNKNOWN_ERROR, Send("start_mirror", task: "t1", lun: "lun-1"));
        }

        [Fact]
        public void RequestOfAnotherProtocolVersionIsRefused()
        {
            AssertError(ErrorCode.PROTOCOL_VERSION_NOT_SUPPORT, Send("register", "secret", version: "1.0"));
        }

        [Fact]
        public void MirrorIsPolledUntilDoneAndThenDeparted()
        {
            Send("register", "secret");
            Assert.True((bool)Send("start_mirror", task: "t1", lun: "lun-1")["success"]);
            AssertError(ErrorCode.FAIL_DEPART_RELATION, Send("depart_relation", task: "t1"));

            JObject reply;
            int polls = 0;
            while (!(bool)(reply = Send("is_mirror_done", task: "t1"))["data"]["done"])
            {
                Assert.True(++polls < 50);
                Thread.Sleep(200);
            }
            Assert.Equal(100, (int)reply["data"]["progress"]);
            Assert.True(polls > 0);

            Assert.True((bool)Send("depart_relation", task: "t1")["success"]);
            AssertError(ErrorCode.TASK_NOT_EXIST, Send("is_mirror_done", task: "t1"));
        }

        [Fact]
        public void AbortEndsARunningMirrorAndFreesItsPlace()
        {
            Send("register", "secret");
            for (int i = 1; i <= 3; i++)
                Assert.True((bool)Send("start_mirror", task: "t" + i, lun: "lun-" + i)["success"]);
            AssertError(ErrorCode.SYSTEM_BUSY, Send("start_mirror", task: "t4", lun: "lun-4"));

            Assert.True((bool)Send("abort_task", task: "t1")["success"]);
            AssertError(ErrorCode.TASK_NOT_EXIST, Send("abort_task", task: "t1"));
            Assert.True((bool)Send("start_mirror", task: "t4", lun: "lun-4")["success"]);
        }
    }
}
