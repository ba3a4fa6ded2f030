using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using NUSClientPublic;
using Xunit;

namespace AutomationManager.Tests
{
    /// <summary>
    /// The update-cache clients against the cache service stand-in in a process of its own (its
    /// administration endpoint is the fixed IPC port NUSAdmin): 048 configures the cache and reads its
    /// statistics, 063 has a file cached and downloads it with its SHA1 checked.
    /// </summary>
    [Collection("automation manager")]
    public class UpdateCacheTests : IDisposable
    {
        private const string Key = AgentFixture.ProbeKey;
        private readonly string data = Path.Combine(Path.GetTempPath(), "nus-tests-" + Guid.NewGuid().ToString("N"));
        private readonly int port = AgentFixture.FreePort();
        private readonly Process service;
        private readonly NUSClientAdministration.Administration admin = new NUSClientAdministration.Administration();

        public UpdateCacheTests()
        {
            Directory.CreateDirectory(Path.Combine(data, "source"));
            service = AgentFixture.StartUpdateCache(port, Path.Combine(data, "service"));
        }

        public void Dispose()
        {
            service.Kill();
            service.WaitForExit();
            Directory.Delete(data, true);
        }

        private string Source(string name, int size)
        {
            string file = Path.Combine(data, "source", name);
            byte[] bytes = new byte[size];
            new Random(size).NextBytes(bytes);
            File.WriteAllBytes(file, bytes);
            return file;
        }

        private System.Collections.Generic.Dictionary<string, string> Cache(UpdateService updates, string uuid, string file)
        {
            updates.Submit(uuid, new Uri(file).AbsoluteUri, Path.GetFileName(file), "Update " + uuid, new FileInfo(file).Length.ToString(), "KB" + uuid, "1.0", "x64", "en", false);
            for (int i = 0; i < 100 && updates.DownloadInfo(uuid)["Status"] == "Downloading"; i++)
                Thread.Sleep(100);
            return updates.DownloadInfo(uuid);
        }

        [Fact]
        public void CachedFileDownloadsWithItsChecksum()
        {
            string error;
            Assert.True(admin.SetConfiguration(Path.Combine(data, "cache"), 10, 3, "", "http://127.0.0.1:8480", "1.0.0.0", out error));
            UpdateService updates = new UpdateService(IPAddress.Loopback, port, Key);
            updates.Hello();
            string file = Source("kb1.msu", 600000);

            var info = Cache(updates, "u1", file);
            Assert.Equal("Cached", info["Status"]);
            Assert.Equal(new[] { "u1" }, updates.ListAllUpdates());
            string destination = Path.Combine(data, "dl");
            Directory.CreateDirectory(destination);
            Assert.Equal(DownloadStatus.Complete, updates.Download("u1", info["Location"], "kb1.msu", long.Parse(info["Size"]), info["SHA1"], ref destination));
            Assert.Equal(File.ReadAllBytes(file), File.ReadAllBytes(destination));

            string again = Path.Combine(data, "dl");
            Assert.Equal(DownloadStatus.FailedCheckSum, updates.Download("u1", info["Location"], "kb1.msu", long.Parse(info["Size"]), new string('0', 40), ref again));
            string missing = Path.Combine(data, "none");
            Assert.Equal(DownloadStatus.DestinationNotAvailable, updates.Download("u1", info["Location"], "kb1.msu", long.Parse(info["Size"]), info["SHA1"], ref missing));
        }

        [Fact]
        public void WrongAuthenticationKeyIsRefused()
        {
            string error;
            Assert.True(admin.SetConfiguration(Path.Combine(data, "cache"), 10, 3, "", "", "1.0.0.0", out error));

            Exception refused = Assert.ThrowsAny<Exception>(() => new UpdateService(IPAddress.Loopback, port, "probe-8").Hello());
            Assert.Contains("authentication key", refused.Message);

            new UpdateService(IPAddress.Loopback, port, Key).Hello();
        }

        [Fact]
        public void ConfigurationAndStatisticsFollowTheCache()
        {
            Assert.False(admin.IsConfigurationPresent());
            string error;
            Assert.False(admin.EnableCaching(true, out error));
            Assert.False(admin.SetConfiguration("cache", 10, 3, "", "", "1.0.0.0", out error));
            Assert.Contains("full path", error);
            Assert.True(admin.SetConfiguration(Path.Combine(data, "cache"), 2, 3, "", "http://127.0.0.1:8480", "1.0.0.0", out error));
            string location, proxy, url, version;
            ulong size;
            int level;
            admin.GetConfiguration(out location, out size, out level, out proxy, out url, out version);
            Assert.Equal(new object[] { Path.Combine(data, "cache"), 2UL, 3, "http://127.0.0.1:8480" }, new object[] { location, size, level, url });
            Assert.True(admin.IsCachingEnabled());

            UpdateService updates = new UpdateService(IPAddress.Loopback, port, Key);
            var first = Cache(updates, "u1", Source("a.msu", 700000));
            Thread.Sleep(1100);
            Cache(updates, "u2", Source("b.msu", 700000));
            Assert.Equal("Failed", Cache(updates, "u3", Source("c.msu", 900000))["Status"]);

            Assert.True(admin.SetConfiguration(Path.Combine(data, "moved"), 1, 3, "", "http://127.0.0.1:8480", "1.0.0.0", out error));
            bool present, full, changed;
            string presentMessage, movedMessage, changedMessage;
            bool? moved;
            ulong total, failed, used, allocated, deletedBytes;
            int deleted;
            admin.GetStatistics(out present, out presentMessage, out moved, out movedMessage, out total, out failed, out used, out full, out allocated,
                out changed, out changedMessage, out deleted, out deletedBytes);
            Assert.True(present);
            // Mono's remoting hands a nullable out value back without its value (true comes as false): only that one is set.
            Assert.True(moved.HasValue);
            Assert.StartsWith("The cache moved from", movedMessage);
            Assert.Equal(new ulong[] { 1, 1, 700000, 1, 700000 }, new[] { total, failed, used, allocated, deletedBytes });
            Assert.True(changed);
            Assert.Equal(1, deleted);
            Assert.False(full);
            Assert.Equal(new[] { "u2" }, updates.ListAllUpdates());
            Assert.True(File.Exists(Path.Combine(data, "moved", "u2", "b.msu")));

            string destination = Path.Combine(data, "cache");
            Assert.Equal(DownloadStatus.InvalidCacheLocation, updates.Download("u2", first["Location"], "b.msu", 700000, "", ref destination));
        }
    }
}
