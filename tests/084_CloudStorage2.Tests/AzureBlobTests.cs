using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Xunit;

namespace CloudStorage2.Tests
{
    /// <summary>
    /// The async AzureBlob component's jobs against azurite, through the engine the component creates. The engine
    /// names its host from the account and the Endpoint setting (account.blob + suffix); it reaches the server on
    /// 127.0.0.1 through its proxy setting, and the server takes the account from that host name.
    /// </summary>
    public class AzureBlobTests
    {
        internal const string Key = "c2VjcmV0LWtleS1vZi10aGUtdGVzdC1hY2NvdW50LTAxMjM0NTY3ODk=";

        private sealed class BlobEvents : IAsyncComponent
        {
            public readonly List<string> Blobs = new List<string>();
            public readonly List<string> Blocks = new List<string>();

            public void FireBlobList(string name, string snapshot, int blobType, string contentType, long contentLength, string contentMD5, string eTag, string lastModified, string leaseState, bool isCurrentVersion, bool isDeleted, int accessTier) { Blobs.Add(name); }
            public void FireBlockList(string id, int blockType, int size) { Blocks.Add(id + ":" + size); }
            public void FireContainerList(string name, string lastModified, string eTag, bool hasLegalHold, int leaseState) { }
            public void FireFragmentComplete(int fragmentNumber, int fragmentCount, bool[] interrupt) { }
            public void FireMetadataList(string name, string value, string blobName, string containerName, string snapshot) { }
            public void FirePrefixList(string name) { }
        }

        private static ServedProcess StartServer(string options = "")
        {
            return new ServedProcess("azurite-blob", "--blobHost 127.0.0.1 --blobPort {0} -l {1} --silent --skipApiVersionCheck --disableTelemetry" + options, "AZURITE_ACCOUNTS", "testacct:" + Key);
        }

        private static BlobClient Engine(ServedProcess server, BlobEvents events, string key = Key)
        {
            BlobClient engine = new BlobClient(events, new object());
            engine.SetAccount("testacct");
            engine.SetAccessKey(key);
            engine.SetHttps(false);
            engine.SetEndpoint(".test");
            engine.SetProxy(new ProxyAuthenticator("127.0.0.1", server.Port));
            return engine;
        }

        [Fact]
        public async Task ContainerBlobsCopyDeleteAndBlocks()
        {
            using (ServedProcess server = StartServer())
            {
                BlobEvents events = new BlobEvents();
                BlobClient engine = Engine(server, events);
                engine.SetContainer("photos");
                await engine.CreateContainerAsync();
                engine.SetBlobData(Encoding.UTF8.GetBytes("first file"));
                await engine.CreateBlobAsync("a.txt", 0, 0);
                engine.SetBlobData(Encoding.UTF8.GetBytes("second, longer file"));
                await engine.CreateBlobAsync("b.txt", 0, 0);
                await engine.ListBlobsAsync();
                Assert.Equal(new[] { "a.txt", "b.txt" }, events.Blobs);
                engine.SetBlobData(new byte[0]);
                await engine.GetBlobAsync("b.txt");
                Assert.Equal("second, longer file", Encoding.UTF8.GetString(engine.GetBlobData()));

                await engine.CopyBlobAsync("a.txt", "c.txt", "");
                await engine.DeleteBlobAsync("a.txt", 0);
                events.Blobs.Clear();
                await engine.ListBlobsAsync();
                Assert.Equal(new[] { "b.txt", "c.txt" }, events.Blobs);

                engine.SetBlobData(Encoding.UTF8.GetBytes("block one "));
                await engine.PutBlockAsync("blocks.txt", "MDAx");
                engine.SetBlobData(Encoding.UTF8.GetBytes("block two"));
                await engine.PutBlockAsync("blocks.txt", "MDAy");
                await engine.PutBlockListAsync("blocks.txt", "U:MDAx,U:MDAy");
                await engine.ListBlocksAsync("blocks.txt", 0);
                Assert.Equal(new[] { "MDAx:10", "MDAy:9" }, events.Blocks);
                engine.SetBlobData(new byte[0]);
                await engine.GetBlobAsync("blocks.txt");
                Assert.Equal("block one block two", Encoding.UTF8.GetString(engine.GetBlobData()));
            }
        }

        [Fact]
        public async Task PageBlobIsCreatedWithItsSizeAndWritten()
        {
            using (ServedProcess server = StartServer())
            {
                BlobClient engine = Engine(server, new BlobEvents());
                engine.SetContainer("disks");
                await engine.CreateContainerAsync();
                await engine.CreateBlobAsync("disk.vhd", 1, 1024);
                engine.SetBlobData(Enumerable.Repeat((byte)7, 512).ToArray());
                await engine.PutPagesAsync("disk.vhd", 512);
                engine.SetBlobData(new byte[0]);
                await engine.GetBlobAsync("disk.vhd");
                Assert.Equal(new byte[512].Concat(Enumerable.Repeat((byte)7, 512)), engine.GetBlobData());
            }
        }

        [Fact]
        public async Task PageCopyWithAnOpenRangeEndsAtTheSourcesLastByte()
        {
            // The server logs each request's headers; it does not carry out page copies itself.
            using (ServedProcess server = StartServer(" -d {1}/debug.log"))
            {
                BlobClient engine = Engine(server, new BlobEvents());
                engine.SetContainer("disks");
                await engine.CreateContainerAsync();
                engine.SetBlobData(new byte[1024]);
                await engine.CreateBlobAsync("source.vhd", 0, 0);
                await engine.GetConfigValueAsync("CopySourceURL=http://testacct.blob.test/disks/source.vhd");
                engine.SetRange("512-");
                await Assert.ThrowsAsync<CodecException>(() => engine.PutPagesAsync("target.vhd", 0));
                string log = File.ReadAllText(Path.Combine(server.Folder, "debug.log"));
                Assert.Contains("\"x-ms-source-range\":\"bytes=512-1023\"", log);
                Assert.Contains("\"x-ms-range\":\"bytes=0-511\"", log);
            }
        }

        [Fact]
        public async Task PageCopyFromAMissingSourceKeepsTheContainer()
        {
            using (ServedProcess server = StartServer())
            {
                BlobClient engine = Engine(server, new BlobEvents());
                engine.SetContainer("disks");
                await engine.GetConfigValueAsync("CopySourceURL=http://testacct.blob.test/images/missing.vhd");
                await Assert.ThrowsAsync<CodecException>(() => engine.PutPagesAsync("target.vhd", 0));
                Assert.Equal("disks", engine.GetContainer());
            }
        }

        [Fact]
        public void ClonedPropertiesKeepTheirOwnText()
        {
            BlobProperties properties = new BlobProperties();
            properties.SetPath("disks/a.vhd");
            properties.SetSize(512);
            BlobProperties copy = (BlobProperties)properties.Clone();
            copy.SetPath("disks/b.vhd");
            Assert.Equal("disks/a.vhd", properties.GetPath());
            Assert.Equal("disks/b.vhd", copy.GetPath());
            Assert.Equal(512, copy.GetSize());
        }

        [Fact]
        public void ClonedPagingStateKeepsItsOwnPosition()
        {
            PagingState state = new PagingState();
            state.SetContinuationToken("page2");
            PagingState copy = (PagingState)state.Clone();
            copy.SetContinuationToken("page3");
            copy.SetNextRowKey("row9");
            Assert.Equal("page2", state.GetContinuationToken());
            Assert.Equal("", state.GetNextRowKey());
            Assert.Equal("page3", copy.GetContinuationToken());
        }

        [Fact]
        public async Task WrongKeyIsRefused()
        {
            using (ServedProcess server = StartServer())
            {
                BlobClient engine = Engine(server, new BlobEvents(), Convert.ToBase64String(new byte[32]));
                engine.SetContainer("photos");
                CodecException error = await Assert.ThrowsAsync<CodecException>(() => engine.CreateContainerAsync());
                Assert.Contains("AuthorizationFailure", error.Message);
            }
        }
    }
}
