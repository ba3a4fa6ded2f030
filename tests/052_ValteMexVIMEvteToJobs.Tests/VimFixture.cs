using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Xml;
using System.Xml.Linq;
using ValteMex.JobEngine;
using ValteMex.VIM.EvteTo.Jobs;
using Xunit;

namespace ValteMex.VIM.EvteTo.Jobs.Tests
{
    /// <summary>
    /// The vim25 stand-in on a free port of 127.0.0.1 with the center inventory (a cluster of two hosts, four VMs),
    /// shared by the job tests; RunJob runs a job file of 052/jobs through the job host against it.
    /// </summary>
    public class VimFixture : IDisposable
    {
        public const string User = "administrator";
        public const string Password = "secret";

        private readonly Vim25Server.Vim25Server server;

        public VimFixture()
        {
            Port = FreePort();
            server = Start(Port, File.ReadAllText(Path.Combine(Folder, "center-inventory.xml")));
        }

        public int Port { get; private set; }

        public string SdkUrl
        {
            get { return "http://127.0.0.1:" + Port + "/sdk"; }
        }

        public static string Folder
        {
            get { return Path.GetDirectoryName(typeof(VimFixture).Assembly.Location); }
        }

        public static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        /// <summary>A stand-in server of its own on the inventory text given.</summary>
        public static Vim25Server.Vim25Server Start(int port, string inventory)
        {
            string file = Path.Combine(Path.GetTempPath(), "vim-inventory-" + port + ".xml");
            File.WriteAllText(file, inventory);
            var vim = new Vim25Server.Vim25Server(port, file, User, Password);
            File.Delete(file);
            vim.Start();
            return vim;
        }

        /// <summary>
        /// Runs the job file (the service URI pointed at the port) through the job host and gives the result XML.
        /// </summary>
        public static XDocument RunJob(string jobFile, int port, Action<XmlDocument> edit = null)
        {
            var job = new XmlDocument();
            job.Load(Path.Combine(Folder, "jobs", jobFile));
            foreach (XmlNode uri in job.SelectNodes("//URI"))
            {
                uri.InnerText = uri.InnerText.Replace(":18443/", ":" + port + "/");
            }
            if (edit != null)
            {
                edit(job);
            }
            string folder = Path.Combine(Path.GetTempPath(), "vim-job-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                string path = Path.Combine(folder, jobFile);
                job.Save(path);
                string assembly;
                var host = new JobHost(JobHost.ReadJobFile(path, out assembly), Path.Combine(folder, "results"));
                host.Run(typeof(EvteToJob).Assembly);
                Assert.Equal(new[] { "VIM.Job.resultInfo" }, host.Results.Select(Path.GetFileName));
                return XDocument.Load(host.Results[0]);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        public void Dispose()
        {
            server.Stop();
        }
    }

    [CollectionDefinition("vim")]
    public class VimCollection : ICollectionFixture<VimFixture>
    {
    }
}
