using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Daldevel.DPS;
using Daldevel.Recording;
using Daldevel.Recording.Info;
using Daldevel.Recording.shared;
using DpsStandIn;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging.Abstractions;
using Xunit;

namespace Daldevel.Tests
{
    public class ProcessorTests
    {
        private const string ApiKey = "processor";
        private const string Password = "secret";

        [Fact]
        public void ProgramProcessesDroppedRecordingsKeepsFailuresAndReportsToDps()
        {
            var root = Recordings.TempFolder();
            var drop = Directory.CreateDirectory(Path.Combine(root, "drop")).FullName;
            var output = Path.Combine(root, "output");
            Recordings.WritePcap(Path.Combine(drop, "ssh.pcap"), Recordings.Ssh, new[] { Encoding.ASCII.GetBytes("$ ls\r\n") });
            Recordings.WriteRfi(Path.Combine(drop, "ssh.rfi"), "host-1", "ConnectionLogID", Guid.NewGuid().ToString());
            Recordings.WritePcap(Path.Combine(drop, "broken.pcap"), Recordings.Ssh, new[] { new byte[4] }, magic: 0xD4C3B2A1);
            Recordings.WriteRfi(Path.Combine(drop, "broken.rfi"), "host-1");

            using (var dps = StartDps(root, out var url))
            {
                var exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "012_Daldevel.exe");
                var program = Process.Start(new ProcessStartInfo("mono", $"\"{exe}\" -m \"{drop}\" -o \"{output}\" -du {url} -dk {ApiKey} -dp {Password}")
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true,
                    WorkingDirectory = root
                });
                var log = new StringBuilder();
                program.OutputDataReceived += (sender, e) => log.AppendLine(e.Data);
                program.ErrorDataReceived += (sender, e) => log.AppendLine(e.Data);
                program.BeginOutputReadLine();
                program.BeginErrorReadLine();
                try
                {
                    Assert.True(WaitFor(() => Directory.GetFiles(drop).Length == 0 && File.Exists(Path.Combine(output, "errors", "broken.rfi")) && dps.GetRecordings().Count == 1), log.ToString());
                }
                finally
                {
                    if (!program.HasExited)
                    {
                        program.Kill();
                    }

                    program.WaitForExit();
                }

                Assert.Equal("$ ls\r\n", File.ReadAllText(Path.Combine(output, "ssh.trp")));
                Assert.Equal(SessionRecordingType.TerminalPlayback, SessionRecordingInfo.FromFile(Path.Combine(output, "ssh.rfi")).RecordingType);
                Assert.True(File.Exists(Path.Combine(output, "errors", "broken.pcap")));
                Assert.False(File.Exists(Path.Combine(output, "broken.trp")));
                var saved = dps.GetRecordings().Single();
                Assert.Equal("ssh", (string)saved["RecordingID"]);
                Assert.Equal("host-1", (string)saved["HostName"]);
                Assert.Equal(6L, (long)saved["FileSize"]);
            }
        }

        [Fact]
        public async Task SshStreamBecomesPlaybackFileFromZippedRecords()
        {
            var root = Recordings.TempFolder();
            var pcap = Path.Combine(root, "term.pcap");
            Recordings.WritePcap(pcap, Recordings.Ssh, new[] { Encoding.ASCII.GetBytes("login: "), Encoding.ASCII.GetBytes(new string('x', 5000)) }, zipped: true);
            Recordings.WriteRfi(Path.ChangeExtension(pcap, "rfi"), "h");

            Directory.CreateDirectory(Path.Combine(root, "out"));
            await new ProcessingUnit(new Settings { OutputFolder = Path.Combine(root, "out") }, pcap, NullLogger.Instance).ProcessAsync();

            var trp = Path.Combine(root, "out", "term.trp");
            Assert.Equal("login: " + new string('x', 5000), File.ReadAllText(trp));
            var info = SessionRecordingInfo.FromFile(Path.Combine(root, "out", "term.rfi"));
            Assert.Equal(new FileInfo(trp).Length.ToString(), info.GetAttribute("FileSize"));
            Assert.False(File.Exists(pcap));
        }

        [Fact]
        public async Task BitmapFramesAreEncodedToVideoAtTheRecordedSize()
        {
            var root = Recordings.TempFolder();
            var pcap = Path.Combine(root, "desk.pcap");
            var frames = Enumerable.Range(0, 4).Select(i => Enumerable.Repeat((byte)(i * 50), 640 * 480 * 4).ToArray());
            Recordings.WritePcap(pcap, Recordings.BitmapFrame, frames, zipped: true);
            Recordings.WriteRfi(Path.ChangeExtension(pcap, "rfi"), "desk", "width", "640", "height", "480", "fps", "2");

            Directory.CreateDirectory(Path.Combine(root, "out"));
            await new ProcessingUnit(new Settings { OutputFolder = Path.Combine(root, "out") }, pcap, NullLogger.Instance).ProcessAsync();

            var webm = Path.Combine(root, "out", "desk.webm");
            var info = SessionRecordingInfo.FromFile(Path.Combine(root, "out", "desk.rfi"));
            Assert.Equal(4, File.ReadAllLines(webm).Count(line => line.Contains("rect 0,0 640x480")));
            Assert.Equal("2", info.GetAttribute("Duration"));
            Assert.Equal(SessionRecordingType.WebM, info.RecordingType);
            Assert.False(Directory.Exists(Path.Combine(root, "out", "errors")));
        }

        [Fact]
        public void MetadataRoundTripsAndAttributesMatchAsWritten()
        {
            var root = Recordings.TempFolder();
            var path = Path.Combine(root, "sub", "a.rfi");
            var info = new SessionRecordingInfo("host", SessionRecordingType.TerminalPlayback);
            info.SetAttribute("fps", "5");
            info.SetAttribute("fps", "10");
            info.SetAttribute("FPS", "20");
            Assert.True(info.Save(path));

            var read = SessionRecordingInfo.FromFile(path);
            Assert.Equal("host", read.Host);
            Assert.Equal(SessionRecordingType.TerminalPlayback, read.RecordingType);
            Assert.Equal(2, read.Attributes.Count);
            Assert.Equal("10", read.GetAttribute("Fps"));
            Assert.Equal(string.Empty, read.GetAttribute("width"));

            File.WriteAllText(path, "<SessionRecordingInfo><Attributes><Attribute><Value>1</Value></Attribute></Attributes></SessionRecordingInfo>");
            Assert.Equal(string.Empty, SessionRecordingInfo.FromFile(path).GetAttribute("fps"));
            File.WriteAllText(path, "not xml");
            Assert.Null(SessionRecordingInfo.FromFile(path));
        }

        [Fact]
        public void DpsClientSavesRecordingOnlyWithValidLogin()
        {
            // The test host has no entry assembly to read the client version from.
            typeof(ApplicationInfo).GetField("version", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, new Version(1, 0));
            var root = Recordings.TempFolder();
            using (var dps = StartDps(root, out var url))
            {
                var info = new SessionRecordingInfo("srv", SessionRecordingType.WebM);
                var logId = Guid.NewGuid();
                info.SetAttribute("ConnectionLogID", logId.ToString());
                info.SetAttribute("Duration", "42");

                var wrong = DPSClient.CreateClient(new Settings { DPSUrl = url, DPSApiKey = ApiKey, DPSApiKeyPasswordCommandLine = "bad" }, NullLogger.Instance);
                Assert.False(wrong.SaveRecording(info, "/out/rec1.webm", new byte[0]));
                Assert.Empty(dps.GetRecordings());

                var client = DPSClient.CreateClient(new Settings { DPSUrl = url, DPSApiKey = ApiKey, DPSApiKeyPasswordCommandLine = Password }, NullLogger.Instance);
                Assert.True(client.SaveRecording(info, "/out/rec1.webm", new byte[] { 1, 2 }));
                var saved = dps.GetRecordings().Single();
                Assert.Equal("rec1", (string)saved["RecordingID"]);
                Assert.Equal(logId, (Guid)saved["ConnectionLogID"]);
                Assert.Equal(42, (int)saved["Duration"]);
                Assert.Equal((int)SessionRecordingType.WebM, (int)saved["RecordingType"]);
                Assert.Equal("AQI=", (string)saved["HashValue"]);

                Assert.Null(DPSClient.CreateClient(new Settings(), NullLogger.Instance));
                Assert.Null(DPSClient.CreateClient(new Settings { DPSUrl = url, DPSApiKey = ApiKey }, NullLogger.Instance));
            }

            Assert.False(DPSClient.CreateClient(new Settings { DPSUrl = "http://127.0.0.1:1", DPSApiKey = ApiKey, DPSApiKeyPasswordCommandLine = Password }, NullLogger.Instance)
                .SaveRecording(new SessionRecordingInfo(), "x.trp", new byte[0]));
        }

        [Fact]
        public void SettingsComeFromConfigFileAndSwitchesAndAreValidated()
        {
            var root = Recordings.TempFolder();
            var cfg = Path.Combine(root, "processor.cfg");
            var encrypted = Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes("from-file"), null, DataProtectionScope.LocalMachine));
            File.WriteAllText(cfg, $"<configuration><MonitorFolder>{root}/missing</MonitorFolder><OutputFolder>{root}/out</OutputFolder>" +
                $"<DPSApiKeyPasswordEncrypted>{encrypted}</DPSApiKeyPasswordEncrypted></configuration>");

            Settings Bind(params string[] args)
            {
                var config = new ConfigurationBuilder().AddXmlFile(cfg).AddCommandLine(args, Settings.GetCommandLineSwitchMap()).Build();
                var settings = new Settings();
                ConfigurationBinder.Bind(config, settings);
                return settings;
            }

            var fromFile = Bind();
            Assert.Equal(8, fromFile.MaxParallelProcess);
            Assert.Equal("from-file", SecureStringHelper.GetString(fromFile.DPSApiKeyPassword));
            Assert.False(fromFile.ValidateSettings(NullLogger.Instance));

            var switched = Bind("-m", root, "--parallel", "3", "-du", "http://127.0.0.1:9", "-dk", "key", "-dp", "typed");
            Assert.Equal(root, switched.MonitorFolder);
            Assert.Equal(3, switched.MaxParallelProcess);
            Assert.Equal("typed", SecureStringHelper.GetString(switched.DPSApiKeyPassword));
            Assert.True(switched.ValidateSettings(NullLogger.Instance));
            Assert.False(switched.ValidateSettings(null));

            Assert.False(Bind("-m", root, "-du", "http://127.0.0.1:9").ValidateSettings(NullLogger.Instance));
            File.WriteAllText(cfg, "<configuration />");
            Assert.False(Bind("-m", root, "-o", root, "-du", "http://127.0.0.1:9", "-dk", "key").ValidateSettings(NullLogger.Instance));
        }

        [Fact]
        public async Task CaptureHeaderNamesStreamKindAndBadRecordsEndTheStream()
        {
            var root = Recordings.TempFolder();
            var path = Path.Combine(root, "a.pcap");
            foreach (var (linkType, expected) in new[] { (Recordings.Ssh, StreamType.Ssh), (Recordings.BitmapFrame, StreamType.BitmapFrame), (148u, StreamType.Unknown) })
            {
                Recordings.WritePcap(path, linkType, new byte[0][]);
                using (var stream = PcapStream.FromFile(path, NullLogger.Instance))
                {
                    Assert.Equal(expected, stream.StreamType);
                }
            }

            Recordings.WritePcap(path, Recordings.Ssh, new byte[0][], magic: 0xD4C3B2A1);
            Assert.Null(PcapStream.FromFile(path, NullLogger.Instance));

            Recordings.WritePcap(path, Recordings.Ssh, new[] { new byte[] { 1, 2, 3 } });
            using (var file = new FileStream(path, FileMode.Open))
            {
                file.SetLength(file.Length - 1);
            }

            using (var stream = PcapStream.FromFile(path, NullLogger.Instance))
            {
                Assert.False((await stream.GetNextPayload()).IsValid);
            }
        }

        private static DpsServer StartDps(string root, out string url)
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            var server = new DpsServer(port, ApiKey, Password, Path.Combine(root, "dps"));
            server.Start();
            url = $"http://127.0.0.1:{port}";
            return server;
        }

        private static bool WaitFor(Func<bool> condition)
        {
            for (var i = 0; i < 300; i++)
            {
                if (condition())
                {
                    return true;
                }

                Thread.Sleep(100);
            }

            return false;
        }
    }
}
