using System;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;
using Xunit;

namespace CloudStorage2.Tests
{
    /// <summary>
    /// The BackblazeB2 component's jobs (both layers) against the bucket-service stand-in (stubs/BucketServer), through
    /// the engine each layer's component creates, with the sign-in address in its URL setting.
    /// </summary>
    public class BackblazeB2Tests : IDisposable
    {
        private readonly BucketServer.BucketServer server = new BucketServer.BucketServer("key-id", "application-key");
        private readonly string url;

        public BackblazeB2Tests()
        {
            int port = ServedProcess.FreePort();
            server.Start(port);
            url = "http://127.0.0.1:" + port;
        }

        public void Dispose()
        {
            server.Stop();
        }

        private sealed class FileEvents : QuietEvents, IAppKeyListEvents, IApiEvents
        {
            public readonly List<string> Files = new List<string>();
            public readonly List<string> Parts = new List<string>();
            public readonly List<long> PartTimes = new List<long>();

            public void FireFileList(string fileId, string fileName, string bucketId, long size, string contentType, long uploadTimestamp, long uploadSequence, string action, string contentSha1) { Files.Add(fileName + ":" + size); }
            public void FireAppKeyList(string keyId, string keyName, string capabilities, string bucketId, string namePrefix, long expirationTimestamp) { }
            public void FireBucketList(string bucketId, string bucketName, string bucketType, long revision) { }
            public void FireMetadataList(string fileId, string fileName, string name, string value) { }
            public void FirePartList(int partNumber, string fileId, long size, long uploadTimestamp, string contentSha1) { Parts.Add(partNumber + ":" + size); PartTimes.Add(uploadTimestamp); }
            public void FireFragmentComplete(int fragmentNumber, int fragmentCount, bool[] interrupt) { }
        }

        private static byte[] Part()
        {
            byte[] part = new byte[5 * 1024 * 1024];
            new Random(1).NextBytes(part);
            return part;
        }

        [Fact]
        public void SyncBucketFilesCopyDeleteAndLargeFile()
        {
            FileEvents events = new FileEvents();
            BackblazeOptions engine = new BackblazeOptions(events, new object());
            engine.ApplyConfigProperty("URL=" + url);
            engine.SetApplicationKeyId("key-id");
            engine.SetApplicationKey("application-key");
            engine.Authorize();
            string bucketId = engine.CreateBucket("photos", "allPrivate");
            engine.SetFileData(Encoding.UTF8.GetBytes("first file"));
            string firstId = engine.UploadFile(bucketId, "a.txt");
            engine.SetFileData(Encoding.UTF8.GetBytes("second, longer file"));
            engine.UploadFile(bucketId, "b.txt");
            engine.ListFiles(bucketId);
            Assert.Equal(new[] { "a.txt:10", "b.txt:19" }, events.Files);
            engine.SetFileData(new byte[0]);
            engine.DownloadFile("photos", "b.txt");
            Assert.Equal("second, longer file", Encoding.UTF8.GetString(engine.GetFileData()));

            engine.CopyFile(firstId, bucketId, "c.txt");
            engine.DeleteFile(bucketId, "a.txt");
            events.Files.Clear();
            engine.ListFiles(bucketId);
            Assert.Equal(new[] { "b.txt:19", "c.txt:10" }, events.Files);

            string largeId = engine.StartMultipartUpload(bucketId, "big.bin");
            engine.SetFileData(Part());
            engine.UploadPart(largeId, 1);
            engine.SetFileData(Encoding.UTF8.GetBytes("tail"));
            engine.UploadPart(largeId, 2);
            engine.CompleteMultipartUpload(largeId);
            engine.DownloadFile("photos", "big.bin");
            Assert.Equal(Part().Length + 4, engine.GetFileData().Length);
        }

        [Fact]
        public async Task AsyncBucketFilesCopyDeleteAndLargeFile()
        {
            FileEvents events = new FileEvents();
            B2Client engine = new B2Client(events, new object());
            await engine.ApplyConfigAsync("URL=" + url);
            engine.SetApplicationKeyId("key-id");
            engine.SetApplicationKey("application-key");
            await engine.AuthorizeAsync();
            string bucketId = await engine.CreateBucketAsync("photos", "allPrivate");
            engine.SetFileData(Encoding.UTF8.GetBytes("first file"));
            string firstId = await engine.UploadFileAsync(bucketId, "a.txt");
            engine.SetFileData(Encoding.UTF8.GetBytes("second, longer file"));
            await engine.UploadFileAsync(bucketId, "b.txt");
            await engine.ListFilesAsync(bucketId);
            Assert.Equal(new[] { "a.txt:10", "b.txt:19" }, events.Files);
            engine.SetFileData(new byte[0]);
            await engine.DownloadFileAsync("photos", "b.txt");
            Assert.Equal("second, longer file", Encoding.UTF8.GetString(engine.GetFileData()));

            await engine.CopyFileAsync(firstId, bucketId, "c.txt");
            await engine.DeleteFileAsync(bucketId, "a.txt");
            events.Files.Clear();
            await engine.ListFilesAsync(bucketId);
            Assert.Equal(new[] { "b.txt:19", "c.txt:10" }, events.Files);

            string largeId = await engine.StartMultipartUploadAsync(bucketId, "big.bin");
            engine.SetFileData(Part());
            await engine.UploadPartAsync(largeId, 1);
            engine.SetFileData(Encoding.UTF8.GetBytes("tail"));
            await engine.UploadPartAsync(largeId, 2);
            await engine.ListUploadedPartsAsync(largeId);
            Assert.Equal(new[] { "1:" + Part().Length, "2:4" }, events.Parts);
            Assert.All(events.PartTimes, time => Assert.True(time > 0));
            await engine.CompleteMultipartUploadAsync(largeId);
            engine.SetFileData(new byte[0]);
            await engine.DownloadFileAsync("photos", "big.bin");
            Assert.Equal(Part().Length + 4, engine.GetFileData().Length);
        }

        [Fact]
        public void WrongKeyIsRefused()
        {
            BackblazeOptions engine = new BackblazeOptions(new FileEvents(), new object());
            engine.ApplyConfigProperty("URL=" + url);
            engine.SetApplicationKeyId("key-id");
            engine.SetApplicationKey("wrong");
            CryptoException error = Assert.Throws<CryptoException>(() => engine.Authorize());
            Assert.Equal(603, error.GetCode());
        }
    }
}
