using System;
using System.Text;
using System.Threading.Tasks;
using Xunit;

namespace CloudStorage2.Tests
{
    /// <summary>
    /// The jobs of the other S3-protocol components against s3rver, each through the engine its component creates,
    /// called under the names that component's methods call (the sync ones share the older engine base, the async
    /// ones the newer session).
    /// </summary>
    public class S3FamilyTests
    {
        private static GenericProviderBase<ProviderContainer, ProviderItem, ProviderResult> SyncEngine(string component, StoreEvents events)
        {
            switch (component)
            {
                case "DigitalOcean": return new DigitalOceanProvider(events, new object());
                case "GoogleStorage": return new GoogleStorageEngine(events, new object());
                case "IBMStorage": return new StorageEngine(events, new object());
                default: return new SevenProvider(events, new object());
            }
        }

        private static ListingState<TextRecord2, StorageObject, BlockEntry> AsyncEngine(string component, StoreEvents events)
        {
            switch (component)
            {
                case "AmazonS3": return new PartTransferHandler(events, new object());
                case "DigitalOcean": return new S3Storage(events, new object());
                case "Linode": return new FragmentSession(events, new object());
                case "IBMStorage": return new PartListSession(events, new object());
                case "GoogleStorage": return new CloudTransferSession(events, new object());
                default: return new RetentionClient(events, new object());
            }
        }

        [Fact]
        public void ClonedBucketRecordKeepsItsOwnText()
        {
            TextRecord2 record = new TextRecord2("photos", "2024-01-01", "", "");
            TextRecord2 copy = (TextRecord2)record.Clone();
            copy.SetFirst("videos");
            Assert.Equal("photos", record.GetFirst());
            Assert.Equal("2024-01-01", copy.GetSecond());
        }

        private static byte[] Part()
        {
            byte[] part = new byte[5 * 1024 * 1024];
            new Random(1).NextBytes(part);
            return part;
        }

        [Theory]
        [InlineData("DigitalOcean")]
        [InlineData("GoogleStorage")]
        [InlineData("IBMStorage")]
        [InlineData("Wasabi")]
        public void SyncJobs(string component)
        {
            using (ServedProcess server = new ServedProcess("s3rver", "-d {1}/data -a 127.0.0.1 -p {0} -s"))
            {
                StoreEvents events = new StoreEvents();
                GenericProviderBase<ProviderContainer, ProviderItem, ProviderResult> engine = SyncEngine(component, events);
                engine.ApplyConfigProperty("URL=" + server.Url);
                engine.SetAccessKeySetting("S3RVER");
                engine.SetSecretKeySetting("S3RVER");
                engine.SetBucketSetting("photos");
                engine.CreateBucket();
                engine.SetObjectDataBytes(Encoding.UTF8.GetBytes("first file"));
                engine.CreateObject("a.txt");
                engine.SetObjectDataBytes(Encoding.UTF8.GetBytes("second, longer file"));
                engine.CreateObject("b.txt");
                engine.ListObjects();
                Assert.Equal(new[] { "a.txt:10", "b.txt:19" }, events.Objects);
                engine.SetObjectDataBytes(new byte[0]);
                engine.GetObject("b.txt");
                Assert.Equal("second, longer file", Encoding.UTF8.GetString(engine.ObjectDataBytes()));

                engine.CopyObject("a.txt", "photos", "c.txt");
                engine.DeleteObject("a.txt");
                events.Objects.Clear();
                engine.ListObjects();
                Assert.Equal(new[] { "b.txt:19", "c.txt:10" }, events.Objects);

                string uploadId = engine.StartMultipartUpload("big.bin");
                engine.SetObjectDataBytes(Part());
                engine.UploadPart("big.bin", 1, uploadId);
                engine.SetObjectDataBytes(Encoding.UTF8.GetBytes("tail"));
                engine.UploadPart("big.bin", 2, uploadId);
                engine.CompleteMultipartUpload("big.bin", uploadId);
                engine.SetObjectDataBytes(new byte[0]);
                engine.GetObject("big.bin");
                Assert.Equal(Part().Length + 4, engine.ObjectDataBytes().Length);
            }
        }

        [Theory]
        [InlineData("AmazonS3")]
        [InlineData("DigitalOcean")]
        [InlineData("GoogleStorage")]
        [InlineData("IBMStorage")]
        [InlineData("Linode")]
        [InlineData("Wasabi")]
        public async Task AsyncJobs(string component)
        {
            using (ServedProcess server = new ServedProcess("s3rver", "-d {1}/data -a 127.0.0.1 -p {0} -s"))
            {
                StoreEvents events = new StoreEvents();
                ListingState<TextRecord2, StorageObject, BlockEntry> engine = AsyncEngine(component, events);
                await engine.SendConfigAsync("URL=" + server.Url);
                engine.SetAccessKeySetting("S3RVER");
                engine.SetSecretKeySetting("S3RVER");
                engine.SetBucketSetting("photos");
                await engine.CreateBucketAsync();
                engine.SetObjectDataBytes(Encoding.UTF8.GetBytes("first file"));
                await engine.CreateObjectAsync("a.txt");
                engine.SetObjectDataBytes(Encoding.UTF8.GetBytes("second, longer file"));
                await engine.CreateObjectAsync("b.txt");
                await engine.ListObjects();
                Assert.Equal(new[] { "a.txt:10", "b.txt:19" }, events.Objects);
                engine.SetObjectDataBytes(new byte[0]);
                await engine.GetObjectAsync("b.txt");
                Assert.Equal("second, longer file", Encoding.UTF8.GetString(engine.ObjectDataBytes()));

                await engine.CopyObjectAsync("a.txt", "photos", "c.txt");
                await engine.DeleteObjectAsync("a.txt");
                events.Objects.Clear();
                await engine.ListObjects();
                Assert.Equal(new[] { "b.txt:19", "c.txt:10" }, events.Objects);

                string uploadId = await engine.StartMultipartUploadAsync("big.bin");
                engine.SetObjectDataBytes(Part());
                await engine.UploadPartAsync("big.bin", 1, uploadId);
                engine.SetObjectDataBytes(Encoding.UTF8.GetBytes("tail"));
                await engine.UploadPartAsync("big.bin", 2, uploadId);
                await engine.CompleteMultipartUploadAsync("big.bin", uploadId);
                engine.SetObjectDataBytes(new byte[0]);
                await engine.GetObjectAsync("big.bin");
                Assert.Equal(Part().Length + 4, engine.ObjectDataBytes().Length);
            }
        }
    }
}
