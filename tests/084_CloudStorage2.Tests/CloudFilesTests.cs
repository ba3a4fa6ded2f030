using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace CloudStorage2.Tests
{
    /// <summary>
    /// The CloudFiles component's jobs with each object-store provider, through the engine the component creates:
    /// files move between local files and remote paths "/bucket/name" (share, bucket or folder), on s3rver for the
    /// S3-protocol providers, azurite for AzureBlob and the stand-ins for AzureFile, BackblazeB2, HadoopDFS and the
    /// drive providers (signed in through the engine's OAuth class, the token handed on as the Authorization setting).
    /// </summary>
    public class CloudFilesTests
    {
        private sealed class DirEvents : QuietEvents, IDirListEvents
        {
            public readonly List<string> Entries = new List<string>();

            public void FireDirList(string item, bool isDir, long fileSize, string modifiedDate) { Entries.Add(item + ":" + fileSize); }
        }

        // The provider's server, and the account settings the component hands the provider.
        private static IDisposable Serve(int provider, CloudTransferClient engine, ConnectionSettings account)
        {
            int port = ServedProcess.FreePort();
            switch (provider)
            {
                case 10:
                    DfsServer.DfsServer hdfs = new DfsServer.DfsServer("hdfs");
                    hdfs.Start(port);
                    account.SetAuthMechanism(1);
                    account.SetDatabase("hdfs");
                    account.SetReplicaSet("http://127.0.0.1:" + port + "/webhdfs/v1");
                    return new Stopper(hdfs.Stop);
                case 11:
                    FileShareServer.FileShareServer files = new FileShareServer.FileShareServer("testaccount", "dGVzdC1rZXk=");
                    files.Start(port);
                    account.SetUserName("testaccount");
                    account.SetPassword("dGVzdC1rZXk=");
                    engine.ApplyConfigProperty("URL=http://127.0.0.1:" + port);
                    return new Stopper(files.Stop);
                case 12:
                    BucketServer.BucketServer buckets = new BucketServer.BucketServer("key-id", "application-key");
                    buckets.Start(port);
                    account.SetHost("key-id");
                    account.SetAuthSource("application-key");
                    engine.ApplyConfigProperty("URL=http://127.0.0.1:" + port);
                    return new Stopper(buckets.Stop);
                case 1:
                case 2:
                case 3:
                case 4:
                    DriveFixture drive = new DriveFixture();
                    OAuthAuthenticator oauth = new OAuthAuthenticator(null, new object(), null);
                    drive.SignIn(oauth.IsMacOSX());
                    oauth.AuthorizeRequest(true);
                    engine.GetStringLength(oauth.IsAbsoluteTimeout());
                    engine.SetProxy(drive.Proxy());
                    if (provider > 2)
                    {
                        engine.ApplyConfigProperty("URL=" + drive.Url);
                    }

                    return drive;
                case 6:
                    ServedProcess blobs = new ServedProcess("azurite-blob", "--blobHost 127.0.0.1 --blobPort {0} -l {1} --silent --skipApiVersionCheck --disableTelemetry", "AZURITE_ACCOUNTS", "testacct:" + AzureBlobTests.Key);
                    account.SetUserName(AzureBlobTests.Key);
                    account.SetPassword("testacct");
                    engine.SetProxy(new AuthCredentials("127.0.0.1", blobs.Port, "", "", 2, false));
                    return blobs;
                default:
                    ServedProcess s3 = new ServedProcess("s3rver", "-d {1}/data -a 127.0.0.1 -p {0} -s");
                    account.SetUserName("S3RVER");
                    account.SetCertificatePath("S3RVER");
                    engine.ApplyConfigProperty("URL=" + s3.Url);
                    return s3;
            }
        }

        private sealed class Stopper : IDisposable
        {
            private readonly Action stop;

            public Stopper(Action stop)
            {
                this.stop = stop;
            }

            public void Dispose()
            {
                stop();
            }
        }

        [Theory]
        [InlineData(0)]
        [InlineData(1)]
        [InlineData(2)]
        [InlineData(3)]
        [InlineData(4)]
        [InlineData(6)]
        [InlineData(7)]
        [InlineData(8)]
        [InlineData(9)]
        [InlineData(10)]
        [InlineData(11)]
        [InlineData(12)]
        [InlineData(13)]
        [InlineData(14)]
        public void FolderFilesCopyDelete(int provider)
        {
            string local = Path.Combine(Path.GetTempPath(), "cs084-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(local);
            File.WriteAllText(Path.Combine(local, "a.txt"), "first file");
            File.WriteAllText(Path.Combine(local, "b.txt"), "second, longer file");
            DirEvents events = new DirEvents();
            CloudTransferClient engine = new CloudTransferClient(events, new object());
            engine.SetServiceProvider(provider);
            ConnectionSettings account = new ConnectionSettings();
            engine.SetOptions(account);
            using (Serve(provider, engine, account))
            {
                engine.BeginMakeDirectory("/photos");
                engine.ChangeDirectory("/photos");
                foreach (string name in new[] { "a.txt", "b.txt" })
                {
                    engine.SetRemoteFilePath(name);
                    engine.SetThreadCulture(Path.Combine(local, name));
                    engine.BeginUpload();
                }

                engine.SetRemoteFilePath("*.txt");
                engine.BeginList();
                Assert.Equal(new[] { "a.txt:10", "b.txt:19" }, events.Entries);
                engine.SetRemoteFilePath("b.txt");
                engine.SetThreadCulture(Path.Combine(local, "b.copy"));
                engine.BeginDownload();
                Assert.Equal("second, longer file", File.ReadAllText(Path.Combine(local, "b.copy")));

                engine.SetRemoteFilePath("a.txt");
                engine.BeginCopyFile("/photos/c.txt");
                engine.BeginDeleteFile("a.txt");
                events.Entries.Clear();
                engine.SetRemoteFilePath("");
                engine.BeginList();
                Assert.Equal(new[] { "b.txt:19", "c.txt:10" }, events.Entries);
            }

            Directory.Delete(local, true);
        }

        [Fact]
        public void DownloadIntoAStreamResumesAtStartByte()
        {
            string local = Path.Combine(Path.GetTempPath(), "cs084-" + Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllText(local, "second, longer file");
            CloudTransferClient engine = new CloudTransferClient(new DirEvents(), new object());
            engine.SetServiceProvider(11);
            ConnectionSettings account = new ConnectionSettings();
            engine.SetOptions(account);
            using (Serve(11, engine, account))
            {
                engine.BeginMakeDirectory("/photos");
                engine.ChangeDirectory("/photos");
                engine.SetRemoteFilePath("b.txt");
                engine.SetThreadCulture(local);
                engine.BeginUpload();

                MemoryStream rest = new MemoryStream();
                engine.SetDownloadStream((StreamAdapter)rest);
                engine.SetStartByte(8);
                engine.BeginDownload();
                Assert.Equal("longer file", System.Text.Encoding.UTF8.GetString(rest.ToArray()));
            }

            File.Delete(local);
        }
    }
}
