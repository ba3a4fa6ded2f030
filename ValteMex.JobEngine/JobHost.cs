using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using ValteMex.JobEngine.Streaming;

namespace ValteMex.JobEngine
{
    /// <summary>
    /// Runs one job of a job plug-in on this machine: the job file names the job's type (and the plug-in
    /// assembly), the target node, the job's configuration and its credential; the results go to files in the
    /// result folder. The plug-in's licence validators are asked first.
    /// </summary>
    public class JobHost : IJobExecutionHost, IJobDescriptionService, IJobResultStorage
    {
        private readonly string resultFolder;
        private readonly List<string> results = new List<string>();

        public JobHost(JobDescription description, string resultFolder)
        {
            JobDescription = description;
            this.resultFolder = resultFolder;
        }

        public JobDescription JobDescription { get; private set; }

        /// <summary>The result files written so far.</summary>
        public IList<string> Results
        {
            get { return results; }
        }

        public T GetHostService<T>() where T : class
        {
            return this as T;
        }

        public Stream CreateStream(string name)
        {
            Directory.CreateDirectory(resultFolder);
            var path = Path.Combine(resultFolder, name);
            results.Add(path);
            return File.Create(path);
        }

        /// <summary>
        /// Reads a job file: &lt;job type="class" assembly="plug-in path" target="address"&gt; holding
        /// &lt;configuration&gt; and &lt;credential type="..."&gt;, each around one XML element.
        /// </summary>
        public static JobDescription ReadJobFile(string path, out string assemblyPath)
        {
            var document = new XmlDocument();
            document.Load(path);
            var job = document.DocumentElement;
            assemblyPath = job.GetAttribute("assembly");
            if (assemblyPath.Length > 0 && !Path.IsPathRooted(assemblyPath))
                assemblyPath = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(path)), assemblyPath);
            var credential = job["credential"];
            return new JobDescription
            {
                JobId = Guid.NewGuid(),
                TypeName = job.GetAttribute("type"),
                TargetNode = new TargetNode { Address = job.GetAttribute("target") },
                JobDetailConfiguration = InnerElement(job["configuration"]),
                Credential = credential == null ? null : new JobCredential { CredentialType = credential.GetAttribute("type"), Data = InnerElement(credential) }
            };
        }

        private static string InnerElement(XmlElement element)
        {
            var inner = element == null ? null : element.ChildNodes.OfType<XmlElement>().FirstOrDefault();
            return inner == null ? null : inner.OuterXml;
        }

        /// <summary>Checks the plug-in's licence, creates the job and runs it on this host.</summary>
        public void Run(Assembly plugin)
        {
            foreach (var validatorType in plugin.GetExportedTypes().Where(t => typeof(ILicenseValidator).IsAssignableFrom(t) && !t.IsAbstract))
            {
                ((ILicenseValidator)Activator.CreateInstance(validatorType)).VerifyLicense();
            }
            var jobType = plugin.GetType(JobDescription.TypeName, true);
            var job = (IJob2)Activator.CreateInstance(jobType);
            ConsoleCancelEventHandler cancel = (sender, e) => job.Cancel();
            Console.CancelKeyPress += cancel;
            try
            {
                job.Execute(this);
            }
            finally
            {
                Console.CancelKeyPress -= cancel;
            }
        }

        public static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("usage: ValteMex.JobEngine.exe <job file> <result folder>");
                return 2;
            }
            try
            {
                string assemblyPath;
                var description = ReadJobFile(args[0], out assemblyPath);
                var host = new JobHost(description, args[1]);
                host.Run(Assembly.LoadFrom(assemblyPath));
                foreach (var result in host.Results)
                {
                    Console.WriteLine(result);
                }
                return 0;
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("Job failed: " + ex);
                return 1;
            }
        }
    }
}
