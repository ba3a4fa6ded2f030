// Stand-in for the automation engine that runs automation policies (IAgent, AgentImpl), used in the
// agent's process by 074 and behind the automation manager service stand-in. Initialize takes the
// Base64 configuration "<server URL>|agent|<Base64 appliance id>[|proxy[|user[|password]]]" and the
// folder for the engine's log and the policies' files. A policy <id> is fetched from
// <server URL>/download/amp/<id>.amp (its length and lower-case hex SHA1 digest checked when they are
// given) and run as a shell script by /bin/sh in its own process group, as the engine's own user: the
// policy's parameters are in the environment variable AMP_PARAMETERS, and each line "Name=Value" that
// it writes to the file named by AMP_OUTPUT is an output parameter. Its results (return code, start and
// end time, output, output parameters) are an XML document, version 2.0. Codes are those of the
// automation manager's ResultCode.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using Mono.Unix.Native;

namespace AutomationEngine
{
    public interface IAgent
    {
        int Initialize(string configString, string logPath);
        int Shutdown();
        bool IsPolicyInstanceRunning(Guid policyInstanceId, ref string startTime, out int resultCode);
        int ExecutePolicy(Guid policyId, int policyLength, string policyDigest, string parameters, string user, string domain, string password,
            ref Guid policyInstanceId, bool runAsLoggedOnUser);
        int Stop(Guid policyInstanceId);
        int GetPolicyInstanceStatus(Guid policyInstanceId, out int status);
        int GetPolicyInstanceLog(Guid policyInstanceId, ref string xmlLog);
    }

    public class AgentImpl : IAgent
    {
        public const int Ok = 0;
        public const int UnknownError = 1;
        public const int InitializationFailed = 31002;
        public const int PolicyIdIsNullOrEmpty = 31003;
        public const int DataProviderGetFailed = 31004;
        public const int DataProviderNotInitialized = 31005;
        public const int ExecutePolicyException = 31006;
        public const int PolicyInstanceNotFound = 31007;
        public const int AmpFileReadFailed = 31008;

        // Instance states, as the automation manager reports a job's status.
        public const int Done = 0, Error = 1, Queued = 2, Executing = 5;

        private const string TimeFormat = "yyyy-MM-dd HH:mm:ss";

        private readonly Dictionary<Guid, PolicyInstance> instances = new Dictionary<Guid, PolicyInstance>();
        private string serverUrl;
        private string logPath;
        private WebProxy proxy;

        private class PolicyInstance
        {
            public Guid PolicyId;
            public Process Process;
            public int Status = Queued;
            public int ReturnCode;
            public DateTime StartTime, EndTime;
            public readonly StringBuilder Output = new StringBuilder();
            public string OutputFile;
        }

        public int Initialize(string configString, string logPath)
        {
            try
            {
                string[] parts = Encoding.ASCII.GetString(Convert.FromBase64String(configString)).Split('|');
                if (parts.Length < 3 || !Uri.IsWellFormedUriString(parts[0], UriKind.Absolute))
                    return InitializationFailed;
                serverUrl = parts[0].TrimEnd('/');
                proxy = parts.Length > 3 ? new WebProxy(parts[3]) : null;
                if (proxy != null && parts.Length > 4)
                    proxy.Credentials = new NetworkCredential(parts[4], parts.Length > 5 ? parts[5] : null);
                this.logPath = logPath;
                Directory.CreateDirectory(logPath);
                Log("Initialized for " + serverUrl + ", appliance " + Encoding.ASCII.GetString(Convert.FromBase64String(parts[2])));
                return Ok;
            }
            catch (FormatException)
            {
                return InitializationFailed;
            }
        }

        public int Shutdown()
        {
            lock (instances)
            {
                foreach (Guid id in new List<Guid>(instances.Keys))
                    Stop(id);
                instances.Clear();
            }
            Log("Shut down");
            serverUrl = null;
            return Ok;
        }

        public bool IsPolicyInstanceRunning(Guid policyInstanceId, ref string startTime, out int resultCode)
        {
            PolicyInstance instance = Find(policyInstanceId);
            if (instance == null)
            {
                resultCode = PolicyInstanceNotFound;
                return false;
            }
            lock (instance)
            {
                startTime = instance.StartTime == DateTime.MinValue ? string.Empty : instance.StartTime.ToString(TimeFormat);
                resultCode = instance.Status == Executing ? Ok : instance.Status;
                return instance.Status == Executing;
            }
        }

        public int ExecutePolicy(Guid policyId, int policyLength, string policyDigest, string parameters, string user, string domain, string password,
            ref Guid policyInstanceId, bool runAsLoggedOnUser)
        {
            if (serverUrl == null)
                return DataProviderNotInitialized;
            if (policyId == Guid.Empty)
                return PolicyIdIsNullOrEmpty;
            byte[] policy;
            try
            {
                using (WebClient client = new WebClient())
                {
                    client.Proxy = proxy;
                    policy = client.DownloadData(serverUrl + "/download/amp/" + policyId + ".amp");
                }
            }
            catch (WebException ex)
            {
                Log("Policy " + policyId + " could not be fetched: " + ex.Message);
                return DataProviderGetFailed;
            }
            if (policyLength > 0 && policy.Length != policyLength || !string.IsNullOrEmpty(policyDigest) && !string.Equals(policyDigest, Sha1(policy), StringComparison.OrdinalIgnoreCase))
            {
                Log("Policy " + policyId + " does not have the length or digest it was given");
                return AmpFileReadFailed;
            }

            Guid id = Guid.NewGuid();
            PolicyInstance instance = new PolicyInstance { PolicyId = policyId, OutputFile = Path.Combine(logPath, id + ".out") };
            string script = Path.Combine(logPath, id + ".sh");
            try
            {
                File.WriteAllBytes(script, policy);
                ProcessStartInfo start = new ProcessStartInfo("setsid", "/bin/sh \"" + script + "\"")
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true,
                    WorkingDirectory = logPath
                };
                start.EnvironmentVariables["AMP_PARAMETERS"] = parameters ?? string.Empty;
                start.EnvironmentVariables["AMP_OUTPUT"] = instance.OutputFile;
                instance.Process = new Process { StartInfo = start, EnableRaisingEvents = true };
                instance.Process.OutputDataReceived += (sender, e) => Collect(instance, e.Data);
                instance.Process.ErrorDataReceived += (sender, e) => Collect(instance, e.Data);
                instance.Process.Exited += (sender, e) => Finish(instance);
                lock (instances)
                    instances[id] = instance;
                lock (instance)
                {
                    instance.StartTime = DateTime.Now;
                    instance.Process.Start();
                    instance.Status = Executing;
                }
                instance.Process.BeginOutputReadLine();
                instance.Process.BeginErrorReadLine();
            }
            catch (Exception ex)
            {
                Log("Policy " + policyId + " could not be started: " + ex.Message);
                instance.Status = Error;
                return ExecutePolicyException;
            }
            Log("Policy " + policyId + " runs as instance " + id + (string.IsNullOrEmpty(user) ? "" : " (asked for user " + domain + "\\" + user + ")"));
            policyInstanceId = id;
            return Ok;
        }

        private static void Collect(PolicyInstance instance, string line)
        {
            if (line != null)
                lock (instance.Output)
                    instance.Output.AppendLine(line);
        }

        private void Finish(PolicyInstance instance)
        {
            instance.Process.WaitForExit();
            lock (instance)
            {
                if (instance.Status != Executing)
                    return;
                instance.ReturnCode = instance.Process.ExitCode;
                instance.EndTime = DateTime.Now;
                instance.Status = Done;
            }
            Log("Policy " + instance.PolicyId + " ended with " + instance.ReturnCode);
        }

        public int Stop(Guid policyInstanceId)
        {
            PolicyInstance instance = Find(policyInstanceId);
            if (instance == null)
                return PolicyInstanceNotFound;
            lock (instance)
            {
                if (instance.Status != Executing)
                    return Ok;
                instance.Status = Error;
                instance.EndTime = DateTime.Now;
            }
            Syscall.kill(-instance.Process.Id, Signum.SIGKILL);
            Log("Policy instance " + policyInstanceId + " stopped");
            return Ok;
        }

        public int GetPolicyInstanceStatus(Guid policyInstanceId, out int status)
        {
            PolicyInstance instance = Find(policyInstanceId);
            status = instance == null ? Error : instance.Status;
            return instance == null ? PolicyInstanceNotFound : Ok;
        }

        public int GetPolicyInstanceLog(Guid policyInstanceId, ref string xmlLog)
        {
            PolicyInstance instance = Find(policyInstanceId);
            if (instance == null)
                return PolicyInstanceNotFound;
            if (instance.Status != Done)
                return UnknownError;
            StringWriter text = new StringWriter();
            using (XmlWriter xml = XmlWriter.Create(text, new XmlWriterSettings { Indent = true }))
            {
                xml.WriteStartElement("PolicyResults");
                xml.WriteAttributeString("version", "2.0");
                xml.WriteElementString("PolicyId", instance.PolicyId.ToString());
                xml.WriteElementString("ReturnCode", instance.ReturnCode.ToString());
                xml.WriteElementString("StartTime", instance.StartTime.ToString(TimeFormat));
                xml.WriteElementString("EndTime", instance.EndTime.ToString(TimeFormat));
                lock (instance.Output)
                    xml.WriteElementString("ResultsOutput", instance.Output.ToString());
                xml.WriteStartElement("OutputParameters");
                foreach (string line in File.Exists(instance.OutputFile) ? File.ReadAllLines(instance.OutputFile) : new string[0])
                {
                    int eq = line.IndexOf('=');
                    if (eq <= 0)
                        continue;
                    xml.WriteStartElement("Parameter");
                    xml.WriteElementString("Name", line.Substring(0, eq).Trim());
                    xml.WriteElementString("Value", line.Substring(eq + 1).Trim());
                    xml.WriteEndElement();
                }
                xml.WriteEndElement();
                xml.WriteEndElement();
            }
            xmlLog = text.ToString();
            return Ok;
        }

        private PolicyInstance Find(Guid policyInstanceId)
        {
            lock (instances)
            {
                PolicyInstance instance;
                return instances.TryGetValue(policyInstanceId, out instance) ? instance : null;
            }
        }

        private static string Sha1(byte[] data)
        {
            using (SHA1 sha1 = SHA1.Create())
                return BitConverter.ToString(sha1.ComputeHash(data)).Replace("-", "").ToLowerInvariant();
        }

        private void Log(string line)
        {
            if (logPath == null)
                return;
            lock (this)
                File.AppendAllText(Path.Combine(logPath, "AutomationManager.log"), DateTime.Now.ToString(TimeFormat) + " " + line + Environment.NewLine);
        }
    }
}
