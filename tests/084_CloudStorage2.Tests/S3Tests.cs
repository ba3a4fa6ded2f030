using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

namespace CloudStorage2.Tests
{
    /// <summary>
    /// The S3 component's jobs against a served S3-protocol server (s3rver), through the engine the component creates,
    /// called as the component's methods call it (the component itself refuses to start without a runtime key).
    /// </summary>
    public class S3Tests
    {
        private static ServedProcess StartServer()
        {
            return new ServedProcess("s3rver", "-d {1}/data -a 127.0.0.1 -p {0} -s");
        }

        private static S3Engine Engine(ServedProcess server, StoreEvents events, string accessKey = "S3RVER")
        {
            S3Engine engine = new S3Engine(events, new object());
            engine.SetServiceProvider(0);
            engine.SetAccessKey(accessKey);
            engine.SetSecretKey("S3RVER");
            engine.ApplyConfigProperty("URL=" + server.Url);
            return engine;
        }

        [Fact]
        public void SyncBucketObjectsCopyDeleteAndMultipart()
        {
            using (ServedProcess server = StartServer())
            {
                StoreEvents events = new StoreEvents();
                S3Engine engine = Engine(server, events);
                engine.SetBucket("photos");
                engine.CreateNewBucket();
                engine.SetObjectBytes(Encoding.UTF8.GetBytes("first file"));
                engine.CreateNewObject("a.txt");
                engine.SetObjectBytes(Encoding.UTF8.GetBytes("second, longer file"));
                engine.CreateNewObject("b.txt");
                engine.ListAllObjects();
                Assert.Equal(new[] { "a.txt:10", "b.txt:19" }, events.Objects);

                engine.SetObjectBytes(new byte[0]);
                engine.DownloadObject("b.txt");
                Assert.Equal("second, longer file", Encoding.UTF8.GetString(engine.GetObjectData()));

                engine.CopyObjectTo("a.txt", "photos", "c.txt");
                engine.RemoveObject("a.txt");
                events.Objects.Clear();
                engine.ListAllObjects();
                Assert.Equal(new[] { "b.txt:19", "c.txt:10" }, events.Objects);

                string uploadId = engine.BeginMultipartUpload("big.bin");
                byte[] part = new byte[5 * 1024 * 1024];
                new Random(1).NextBytes(part);
                engine.SetObjectBytes(part);
                engine.UploadObjectPart("big.bin", 1, uploadId);
                engine.SetObjectBytes(Encoding.UTF8.GetBytes("tail"));
                engine.UploadObjectPart("big.bin", 2, uploadId);
                engine.CompleteUpload("big.bin", uploadId);
                engine.SetObjectBytes(new byte[0]);
                engine.DownloadObject("big.bin");
                Assert.Equal(part.Length + 4, engine.GetObjectData().Length);
            }
        }

        [Fact]
        public void SyncReservedCharactersInNameSignedAsS3SignsThem()
        {
            const string name = "notes (final).md";
            using (ServedProcess server = StartServer())
            {
                StoreEvents events = new StoreEvents();
                S3Engine engine = Engine(server, events);
                engine.SetBucket("notes");
                engine.CreateNewBucket();
                engine.SetObjectBytes(Encoding.UTF8.GetBytes("final text"));
                engine.CreateNewObject(name);
                engine.ListAllObjects();
                Assert.Equal(new[] { name + ":10" }, events.Objects);
                engine.SetObjectBytes(new byte[0]);
                engine.DownloadObject(name);
                Assert.Equal("final text", Encoding.UTF8.GetString(engine.GetObjectData()));
                engine.RemoveObject(name);
                events.Objects.Clear();
                engine.ListAllObjects();
                Assert.Empty(events.Objects);
            }

            using (LoopbackServer server = new LoopbackServer("HTTP/1.1 204 No Content\r\nContent-Length: 0\r\n\r\n"))
            {
                S3Engine engine = new S3Engine(new StoreEvents(), new object());
                engine.SetAccessKey("AKIDEXAMPLE");
                engine.SetSecretKey("wJalrXUtnFEMI/K7MDENG+bPxRfiCYEXAMPLEKEY");
                engine.ApplyConfigProperty("URL=http://127.0.0.1:" + server.Port);
                engine.SetBucket("notes");
                engine.RemoveObject(name);
                string[] lines = server.Request.Result.Split(new[] { "\r\n" }, StringSplitOptions.None);
                Dictionary<string, string> headers = new Dictionary<string, string>();
                for (int i = 1; lines[i].Length > 0; i++)
                {
                    headers[lines[i].Substring(0, lines[i].IndexOf(':')).ToLowerInvariant()] = lines[i].Substring(lines[i].IndexOf(':') + 1).Trim();
                }

                // The S3 canonical URI is the path as sent: each byte outside A-Z a-z 0-9 - _ . ~ encoded once.
                Assert.Equal("DELETE /notes/notes%20%28final%29.md HTTP/1.1", lines[0]);
                Match authorization = Regex.Match(headers["authorization"], "Credential=AKIDEXAMPLE/(\\d{8})/([^/]+)/s3/aws4_request, SignedHeaders=([^,]+), Signature=([0-9a-f]{64})");
                string signed = authorization.Groups[3].Value;
                StringBuilder canonical = new StringBuilder("DELETE\n/notes/notes%20%28final%29.md\n\n");
                foreach (string header in signed.Split(';'))
                {
                    canonical.Append(header).Append(':').Append(headers[header]).Append('\n');
                }

                canonical.Append('\n').Append(signed).Append("\ne3b0c44298fc1c149afbf4c8996fb92427ae41e4649b934ca495991b7852b855");
                string scope = authorization.Groups[1].Value + "/" + authorization.Groups[2].Value + "/s3/aws4_request";
                string toSign = "AWS4-HMAC-SHA256\n" + headers["x-amz-date"] + "\n" + scope + "\n" + Hex(SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes(canonical.ToString())));
                byte[] key = Encoding.UTF8.GetBytes("AWS4wJalrXUtnFEMI/K7MDENG+bPxRfiCYEXAMPLEKEY");
                foreach (string part in new[] { authorization.Groups[1].Value, authorization.Groups[2].Value, "s3", "aws4_request", toSign })
                {
                    key = new HMACSHA256(key).ComputeHash(Encoding.UTF8.GetBytes(part));
                }

                Assert.Equal(Hex(key), authorization.Groups[4].Value);
            }
        }

        private static string Hex(byte[] data)
        {
            return BitConverter.ToString(data).Replace("-", "").ToLowerInvariant();
        }

        [Fact]
        public void SyncWrongAccessKeyIsRefused()
        {
            using (ServedProcess server = StartServer())
            {
                S3Engine engine = Engine(server, new StoreEvents(), "wrong");
                engine.SetBucket("photos");
                CryptoException error = Assert.Throws<CryptoException>(() => engine.CreateNewBucket());
                Assert.Contains("InvalidAccessKeyId", error.Message);
            }
        }

        [Fact]
        public async Task AsyncBucketObjectsCopyDeleteAndMultipart()
        {
            using (ServedProcess server = StartServer())
            {
                StoreEvents events = new StoreEvents();
                AsyncS3Engine engine = new AsyncS3Engine(events, new object());
                await engine.Config("URL=" + server.Url);
                engine.SetAccessKey("S3RVER");
                engine.SetSecretKey("S3RVER");
                engine.SetBucket("photos");
                await Task.Run(() => engine.CreateBucketAsync());
                engine.SetObjectData(Encoding.UTF8.GetBytes("first file"));
                await Task.Run(() => engine.CreateObject("a.txt"));
                engine.SetObjectData(Encoding.UTF8.GetBytes("second, longer file"));
                await Task.Run(() => engine.CreateObject("b.txt"));
                await engine.ListObjects();
                Assert.Equal(new[] { "a.txt:10", "b.txt:19" }, events.Objects);

                engine.SetObjectData(new byte[0]);
                await Task.Run(() => engine.GetObject("b.txt"));
                Assert.Equal("second, longer file", Encoding.UTF8.GetString(engine.GetObjectData()));

                await Task.Run(() => engine.CopyObject("a.txt", "photos", "c.txt"));
                await Task.Run(() => engine.DeleteObject("a.txt"));
                events.Objects.Clear();
                await engine.ListObjects();
                Assert.Equal(new[] { "b.txt:19", "c.txt:10" }, events.Objects);

                string uploadId = await engine.StartMultipartUploadAsync("big.bin");
                byte[] part = new byte[5 * 1024 * 1024];
                new Random(1).NextBytes(part);
                engine.SetObjectData(part);
                await engine.UploadPartAsync("big.bin", 1, uploadId);
                engine.SetObjectData(Encoding.UTF8.GetBytes("tail"));
                await engine.UploadPartAsync("big.bin", 2, uploadId);
                await Task.Run(() => engine.CompleteMultipartUpload("big.bin", uploadId));
                engine.SetObjectData(new byte[0]);
                await Task.Run(() => engine.GetObject("big.bin"));
                Assert.Equal(part.Length + 4, engine.GetObjectData().Length);
            }
        }

        [Fact]
        public async Task AsyncWrongAccessKeyIsRefused()
        {
            using (ServedProcess server = StartServer())
            {
                AsyncS3Engine engine = new AsyncS3Engine(new StoreEvents(), new object());
                await engine.Config("URL=" + server.Url);
                engine.SetAccessKey("WRONG");
                engine.SetSecretKey("S3RVER");
                engine.SetBucket("photos");
                CodecException error = await Assert.ThrowsAsync<CodecException>(() => engine.CreateBucketAsync());
                Assert.Contains("InvalidAccessKeyId", error.Message);
            }
        }
    }
}
