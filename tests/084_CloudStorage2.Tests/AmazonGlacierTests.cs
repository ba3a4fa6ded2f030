using System;
using System.Collections.Generic;
using System.Text;
using Xunit;

namespace CloudStorage2.Tests
{
    /// <summary>
    /// The AmazonGlacier component's jobs against the archive-vault stand-in (stubs/ArchiveVaultServer), through the engine
    /// the component creates, with the endpoint in its URL setting. The stand-in checks each request's signature.
    /// </summary>
    public class AmazonGlacierTests : IDisposable
    {
        private readonly ArchiveVaultServer.ArchiveVaultServer server = new ArchiveVaultServer.ArchiveVaultServer("TESTACCESSKEY", "test-secret");
        private readonly int port = ServedProcess.FreePort();

        public AmazonGlacierTests()
        {
            server.Start(port);
        }

        public void Dispose()
        {
            server.Stop();
        }

        private sealed class VaultEvents : QuietEvents, IJobListEvents
        {
            public readonly List<string> Vaults = new List<string>();
            public readonly List<string> Jobs = new List<string>();

            public void FireVaultList(string creationDate, string lastInventoryDate, string vaultArn, string name, int archiveCount, long size) { Vaults.Add(name + ":" + archiveCount); }
            public void FireJobList(int action, string archive, long archiveSize, string archiveHash, bool completed, string completionDate, string creationDate, string description, string job, string topic, string treeHash, int statusCode, string statusMessage, string vaultArn, long inventorySize) { Jobs.Add(action + ":" + completed); }
            public void FirePartList(string description, string creationDate, string upload, long rangeStart, long rangeLength, string treeHash, string vaultArn) { }
            public void FireMultipartUploadList(string description, string creationDate, string upload, string vaultArn, int partSizeMB) { }
        }

        private GlacierClient Engine(VaultEvents events, string secret = "test-secret")
        {
            GlacierClient engine = new GlacierClient(events, new object());
            engine.SetLabel("TESTACCESSKEY");
            engine.SetSecretKey(secret);
            engine.ApplyConfigProperty("URL=http://127.0.0.1:" + port);
            return engine;
        }

        private static byte[] Data(int length, int seed)
        {
            byte[] data = new byte[length];
            new Random(seed).NextBytes(data);
            return data;
        }

        [Fact]
        public void VaultArchivesRetrievalDeleteAndMultipart()
        {
            VaultEvents events = new VaultEvents();
            GlacierClient engine = Engine(events);
            engine.CreateVault("photos");
            engine.SetArchiveBytes(Data(3 * 1024 * 1024 + 5, 1));
            string first = engine.SetCookie("photos", "first archive");
            engine.SetArchiveBytes(Encoding.UTF8.GetBytes("second, smaller archive"));
            string second = engine.SetCookie("photos", "second archive");
            engine.ListVaults();
            Assert.Equal(new[] { "photos:2" }, events.Vaults);

            string job = engine.InitiateJob("photos", 0, first, "");
            engine.ListJobs("photos");
            Assert.Equal(new[] { "0:True" }, events.Jobs);
            engine.GetJobOutput("photos", job);
            Assert.Equal(Data(3 * 1024 * 1024 + 5, 1), engine.IsMonoRuntime());

            engine.DeleteArchive("photos", first);
            engine.DeleteArchive("photos", second);
            events.Vaults.Clear();
            engine.ListVaults();
            Assert.Equal(new[] { "photos:0" }, events.Vaults);

            engine.ApplyConfigProperty("PartSize=1");
            string upload = engine.InitiateMultipartUpload("photos", "in parts");
            engine.SetArchiveBytes(Data(1024 * 1024, 2));
            engine.UploadPart("photos", upload, 0);
            engine.SetArchiveBytes(Data(1000, 3));
            engine.UploadPart("photos", upload, 1);
            string joined = engine.CompareOrdinal("photos", upload);
            engine.GetJobOutput("photos", engine.InitiateJob("photos", 0, joined, ""));
            Assert.Equal(1024 * 1024 + 1000, engine.IsMonoRuntime().Length);
        }

        [Fact]
        public void WrongSecretIsRefused()
        {
            GlacierClient engine = Engine(new VaultEvents(), "wrong");
            CryptoException error = Assert.Throws<CryptoException>(() => engine.CreateVault("photos"));
            Assert.Contains("InvalidSignatureException", error.Message);
        }
    }
}
