// Stand-in for the backup server: job control and file-level restore of the collector's session, on the data file:
//
//   <Job id="{guid}" name="Daily" kind="Backup|Drv" retries="2" scheduleEnabled="true" description="...">
//     <Object name="web01" reference="vm-101" type="Vm" hasChilds="false" parent="host-1" host="host-1" size="1024"
//             included="true" vss="true" vssChild="false" order="0" />
//   </Job>
//   <JobSession id="{guid}" job="{guid}" kind="Increment|Full|Retry|Drv|DrvOib" state="Working|Stopped" result="Failed" retry="0" />
//   <Backup ...><Oib id="{guid}" ... guest="web01.corp.local" vssCreds="true"><File path="etc/hostname">web01</File></Oib></Backup>
//   <RestoreSession id="{guid}" oib="{guid}" state="Open|Closed" mount="..." agentLogin="..." agentPort="..." />
//   <Lease id="{guid}" session="{guid}" ttl="PT5M" expires="..." />
//   <FlrJob id="{guid}" oib="{guid}" state="Finished" result="Success|Warning|Failed"><Log usn="1" text="..." /></FlrJob>
//
// Job sessions are written to the configuration database's table "JobSessions" as well, so that the collector's
// change export sees them. A mount writes the restore point's files to a folder of this machine; the guest of a
// restore job is not reached: each item is checked against the restore point's files and logged.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Xml.Linq;
using Cyleno.Backup.Interaction.Management;
using Cyleno.Backup.Interaction.Reporting;
using CJobItem = Cyleno.Backup.Interaction.Reporting.CJobItem;
using Cyleno.Backup.Model;

namespace BackupServer
{
    internal class JobManagementService : MarshalByRefObject, IJobManagementService
    {
        private readonly ServerData m_data;

        public JobManagementService(ServerData data)
        {
            m_data = data;
        }

        public bool IsAvailable
        {
            get { return true; }
        }

        private static XElement Job(XElement root, Guid jobId, string kind)
        {
            XElement job = ServerSession.Element(root, "Job", jobId);
            if (((string)job.Attribute("kind") ?? "Backup") != kind)
                throw new InvalidOperationException(string.Format("Job [{0}] is not a {1} job.", job.Attribute("name").Value, kind));
            return job;
        }

        private static IEnumerable<XElement> Sessions(XElement root, Guid jobId)
        {
            return root.Elements("JobSession").Where(s => (Guid)s.Attribute("job") == jobId);
        }

        private static Guid AddSession(XElement root, XElement job, string kind, params XAttribute[] attributes)
        {
            Guid jobId = (Guid)job.Attribute("id");
            if (kind != "DrvOib" && Sessions(root, jobId).Any(s => (string)s.Attribute("state") == "Working" && (string)s.Attribute("kind") != "DrvOib"))
                throw new InvalidOperationException(string.Format("Job [{0}] is already running.", job.Attribute("name").Value));
            Guid id = Guid.NewGuid();
            root.Add(new XElement("JobSession", new XAttribute("id", id), new XAttribute("job", jobId), new XAttribute("kind", kind),
                new XAttribute("state", "Working"), new XAttribute("time", DateTime.Now.ToString("s")), attributes));
            DbExporter.WriteRow(root, "JobSessions", id, new XAttribute("job_id", jobId), new XAttribute("kind", kind), new XAttribute("state", "Working"));
            Console.WriteLine("Job [{0}]: {1} session {2} started.", job.Attribute("name").Value, kind, id);
            return id;
        }

        private static void Stop(XElement root, XElement session, params XAttribute[] attributes)
        {
            if ((string)session.Attribute("state") != "Working")
                throw new InvalidOperationException(string.Format("Session {0} is not running.", session.Attribute("id").Value));
            session.SetAttributeValue("state", "Stopped");
            session.SetAttributeValue("result", "Stopped");
            session.Add(attributes);
            DbExporter.WriteRow(root, "JobSessions", (Guid)session.Attribute("id"), new XAttribute("state", "Stopped"));
        }

        public Guid StartJob(Guid jobId)
        {
            return m_data.Change(root => AddSession(root, Job(root, jobId, "Backup"), "Increment"));
        }

        public Guid StartFullBackupJob(Guid jobId)
        {
            return m_data.Change(root => AddSession(root, Job(root, jobId, "Backup"), "Full"));
        }

        /// <summary>
        /// Runs the job again after a failed latest session.
        /// </summary>
        public Guid RetryJob(Guid jobId)
        {
            return m_data.Change(root =>
            {
                XElement job = Job(root, jobId, "Backup");
                XElement latest = Sessions(root, jobId).LastOrDefault();
                if (latest == null || (string)latest.Attribute("result") != "Failed")
                    throw new InvalidOperationException(string.Format("The latest session of job [{0}] has not failed.", job.Attribute("name").Value));
                return AddSession(root, job, "Retry", new XAttribute("retry", ((int?)latest.Attribute("retry") ?? 0) + 1));
            });
        }

        public void StopSession(Guid sessId)
        {
            m_data.Change(root => { Stop(root, ServerSession.Element(root, "JobSession", sessId)); return 0; });
        }

        public void StopJob(Guid jobId)
        {
            m_data.Change(root =>
            {
                XElement job = ServerSession.Element(root, "Job", jobId);
                XElement[] running = Sessions(root, jobId).Where(s => (string)s.Attribute("state") == "Working").ToArray();
                if (running.Length == 0)
                    throw new InvalidOperationException(string.Format("Job [{0}] is not running.", job.Attribute("name").Value));
                foreach (XElement session in running)
                    Stop(root, session);
                return 0;
            });
        }

        public void DisableJobSchedule(Guid jobId)
        {
            m_data.Change(root => { ServerSession.Element(root, "Job", jobId).SetAttributeValue("scheduleEnabled", false); return 0; });
        }

        public Guid StartDrvJob(Guid jobId, DateTime backupDate)
        {
            return m_data.Change(root => AddSession(root, Job(root, jobId, "Drv"), "Drv", new XAttribute("backupDate", backupDate.ToString("s"))));
        }

        /// <summary>
        /// Stops the verification session and the restore points it is verifying.
        /// </summary>
        public void StopDrvSession(Guid sessId, string reason)
        {
            m_data.Change(root =>
            {
                XElement session = ServerSession.Element(root, "JobSession", sessId);
                Stop(root, session, new XAttribute("reason", reason ?? ""));
                foreach (XElement task in root.Elements("JobSession").Where(s => (string)s.Attribute("parent") == sessId.ToString() && (string)s.Attribute("state") == "Working"))
                    Stop(root, task);
                return 0;
            });
        }

        public Guid StartDrvOib(Guid jobId, Guid sessId, Guid oibId, bool powerOffVmOnFail, bool troubleshootMode)
        {
            return m_data.Change(root =>
            {
                XElement job = Job(root, jobId, "Drv");
                XElement session = ServerSession.Element(root, "JobSession", sessId);
                if ((Guid)session.Attribute("job") != jobId || (string)session.Attribute("state") != "Working")
                    throw new InvalidOperationException(string.Format("Session {0} of job [{1}] is not running.", sessId, job.Attribute("name").Value));
                if (!root.Elements("Backup").Elements("Oib").Any(o => (Guid)o.Attribute("id") == oibId))
                    throw new ArgumentException(string.Format("Restore point {0} does not exist.", oibId));
                return AddSession(root, job, "DrvOib", new XAttribute("parent", sessId), new XAttribute("oib", oibId),
                    new XAttribute("powerOffVmOnFail", powerOffVmOnFail), new XAttribute("troubleshootMode", troubleshootMode));
            });
        }

        public void StopDrvOib(Guid taskSessId)
        {
            m_data.Change(root => { Stop(root, ServerSession.Element(root, "JobSession", taskSessId)); return 0; });
        }

        /// <summary>
        /// A failed session is retried while its retries stay below the job's retry count.
        /// </summary>
        public bool WouldTheFailedJobBeRetried(Guid sessionId)
        {
            return m_data.Read(root =>
            {
                XElement session = ServerSession.Element(root, "JobSession", sessionId);
                XElement job = ServerSession.Element(root, "Job", (Guid)session.Attribute("job"));
                return (string)session.Attribute("result") == "Failed" && ((int?)session.Attribute("retry") ?? 0) < ((int?)job.Attribute("retries") ?? 0);
            });
        }

        public CDbBackupJobInfo EditBackupJob(Guid jobId)
        {
            return m_data.Read(root =>
            {
                XElement job = Job(root, jobId, "Backup");
                return new CDbBackupJobInfo { Id = jobId, Name = (string)job.Attribute("name"), Description = (string)job.Attribute("description") };
            });
        }

        public void UpdateBackupJob(CDbBackupJobInfo jobInfo, IEnumerable sourceObjects)
        {
            m_data.Change(root =>
            {
                XElement job = Job(root, jobInfo.Id, "Backup");
                job.SetAttributeValue("name", jobInfo.Name);
                job.SetAttributeValue("description", jobInfo.Description);
                job.Elements("Object").Remove();
                foreach (CJobItem item in sourceObjects)
                    job.Add(new XElement("Object", new XAttribute("name", item.ObjectEntry.Name), new XAttribute("reference", item.ObjectEntry.Reference),
                        new XAttribute("type", item.ObjectEntry.Type), new XAttribute("hasChilds", item.ObjectEntry.hasChilds),
                        new XAttribute("parent", item.ObjectEntry.ParentId ?? ""), new XAttribute("host", item.ObjectEntry.HostId ?? ""),
                        new XAttribute("size", item.Size), new XAttribute("included", item.IsIncluded),
                        new XAttribute("vss", item.VssOptions != null && item.VssOptions.Enabled), new XAttribute("vssChild", item.IsVssChild),
                        new XAttribute("order", item.OrderNum)));
                DbExporter.WriteRow(root, "Jobs", jobInfo.Id, new XAttribute("name", jobInfo.Name));
                return 0;
            });
        }

        public IEnumerable GetBackupJobObjects(Guid jobId)
        {
            return m_data.Read(root => Job(root, jobId, "Backup").Elements("Object").Select(o => new CJobItem(
                new Cyleno.Backup.Interaction.Reporting.CHierarchyEntity((string)o.Attribute("name"), (string)o.Attribute("reference"),
                    (HierarchyEntityTypes)Enum.Parse(typeof(HierarchyEntityTypes), (string)o.Attribute("type")),
                    (bool?)o.Attribute("hasChilds") ?? false, (string)o.Attribute("parent"), (string)o.Attribute("host")),
                (long?)o.Attribute("size") ?? 0, (bool?)o.Attribute("included") ?? true, new CVssOptions { Enabled = (bool?)o.Attribute("vss") ?? false },
                (bool?)o.Attribute("vssChild") ?? false, (int?)o.Attribute("order") ?? 0)).ToArray());
        }

        /// <summary>
        /// Daily: the next time of day to come. Periodically: the latest run plus whole periods, the first one after now.
        /// Nothing when the job does not run automatically.
        /// </summary>
        public bool TryToComputeNextJobRun(ScheduleOptions options, CAutoScheduleOptions autoScheduleOptions, out DateTime nextRunTime)
        {
            DateTime now = DateTime.Now;
            nextRunTime = DateTime.MinValue;
            if (autoScheduleOptions == null || !autoScheduleOptions.RunAutomatically)
                return false;
            if (options.IsDaily)
            {
                nextRunTime = now.Date + options.DailyTime;
                if (nextRunTime <= now)
                    nextRunTime = nextRunTime.AddDays(1);
                return true;
            }
            if (options.PeriodHours <= 0)
                return false;
            TimeSpan period = TimeSpan.FromHours(options.PeriodHours);
            nextRunTime = options.LatestRun + period;
            if (nextRunTime <= now)
                nextRunTime += TimeSpan.FromTicks(((now - nextRunTime).Ticks / period.Ticks + 1) * period.Ticks);
            return true;
        }

        public void CloneBackupJob(Guid jobId, CDbBackupJobInfo jobInfo)
        {
            m_data.Change(root =>
            {
                XElement job = Job(root, jobId, "Backup");
                if (root.Elements("Job").Any(j => string.Equals((string)j.Attribute("name"), jobInfo.Name, StringComparison.OrdinalIgnoreCase)))
                    throw new InvalidOperationException(string.Format("A job named [{0}] exists.", jobInfo.Name));
                Guid id = Guid.NewGuid();
                var clone = new XElement(job);
                clone.SetAttributeValue("id", id);
                clone.SetAttributeValue("name", jobInfo.Name);
                clone.SetAttributeValue("description", jobInfo.Description);
                root.Add(clone);
                DbExporter.WriteRow(root, "Jobs", id, new XAttribute("name", jobInfo.Name));
                return 0;
            });
        }
    }

    internal class FileRestoreService : MarshalByRefObject, IFileRestoreManagementService, ILeaseService
    {
        private readonly ServerData m_data;

        public FileRestoreService(ServerData data)
        {
            m_data = data;
        }

        private static XElement Oib(XElement root, Guid oibId)
        {
            XElement oib = root.Elements("Backup").Elements("Oib").FirstOrDefault(o => (Guid)o.Attribute("id") == oibId);
            if (oib == null)
                throw new ArgumentException(string.Format("Restore point {0} does not exist.", oibId));
            return oib;
        }

        private static XElement OpenSession(XElement root, Guid restoreSessionId)
        {
            XElement session = ServerSession.Element(root, "RestoreSession", restoreSessionId);
            if ((string)session.Attribute("state") != "Open")
                throw new InvalidOperationException(string.Format("Restore session {0} is closed.", restoreSessionId));
            return session;
        }

        public Guid OpenRestoreSession(CFileLevelRestoreSpec flrSpec)
        {
            return m_data.Change(root =>
            {
                Oib(root, flrSpec.OibId);
                Guid id = Guid.NewGuid();
                root.Add(new XElement("RestoreSession", new XAttribute("id", id), new XAttribute("oib", flrSpec.OibId),
                    new XAttribute("reason", flrSpec.Reason ?? ""), new XAttribute("state", "Open")));
                return id;
            });
        }

        /// <summary>
        /// Needs a lease of the session that has not expired. Returns the folder that holds the restore point's files.
        /// </summary>
        public object Mount(Guid restoreSessionId, Guid leaseId, Guid oib)
        {
            return m_data.Change(root =>
            {
                XElement session = OpenSession(root, restoreSessionId);
                XElement lease = LiveLease(root, leaseId);
                if ((Guid)lease.Attribute("session") != restoreSessionId)
                    throw new InvalidOperationException(string.Format("Lease {0} belongs to another session.", leaseId));
                if (session.Attribute("mount") != null)
                    throw new InvalidOperationException(string.Format("Restore session {0} is mounted already.", restoreSessionId));
                string mount = Path.Combine(Path.GetTempPath(), "BackupServer-flr", restoreSessionId.ToString("N"));
                foreach (XElement file in Oib(root, oib).Elements("File"))
                {
                    string path = Path.Combine(mount, ((string)file.Attribute("path")).TrimStart('/'));
                    Directory.CreateDirectory(Path.GetDirectoryName(path));
                    File.WriteAllText(path, file.Value);
                }
                Directory.CreateDirectory(mount);
                session.SetAttributeValue("mount", mount);
                return (object)mount;
            });
        }

        public void Unmount(Guid restoreSessionId)
        {
            m_data.Change(root => { Unmount(ServerSession.Element(root, "RestoreSession", restoreSessionId), true); return 0; });
        }

        private static void Unmount(XElement session, bool mustBeMounted)
        {
            string mount = (string)session.Attribute("mount");
            if (mount == null)
            {
                if (mustBeMounted)
                    throw new InvalidOperationException(string.Format("Restore session {0} is not mounted.", session.Attribute("id").Value));
                return;
            }
            if (Directory.Exists(mount))
                Directory.Delete(mount, true);
            session.SetAttributeValue("mount", null);
        }

        public void StartSrvAgent(Guid restoreSessionId, out string srvLogin, out string srvPwd, out int portNumber)
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            string login = "flr-" + restoreSessionId.ToString("N").Substring(0, 8), password = Guid.NewGuid().ToString("N");
            m_data.Change(root =>
            {
                XElement session = OpenSession(root, restoreSessionId);
                if (session.Attribute("mount") == null)
                    throw new InvalidOperationException(string.Format("Restore session {0} is not mounted.", restoreSessionId));
                session.SetAttributeValue("agentLogin", login);
                session.SetAttributeValue("agentPort", port);
                return 0;
            });
            srvLogin = login;
            srvPwd = password;
            portNumber = port;
        }

        public void StopSrvAgent(Guid restoreSessionId)
        {
            m_data.Change(root =>
            {
                XElement session = ServerSession.Element(root, "RestoreSession", restoreSessionId);
                if (session.Attribute("agentPort") == null)
                    throw new InvalidOperationException(string.Format("No agent runs for restore session {0}.", restoreSessionId));
                session.SetAttributeValue("agentLogin", null);
                session.SetAttributeValue("agentPort", null);
                return 0;
            });
        }

        /// <summary>
        /// Stops the agent, unmounts and drops the session's leases.
        /// </summary>
        public void CloseRestoreSession(Guid restoreSessionId, bool success, string additionalInfo)
        {
            m_data.Change(root =>
            {
                XElement session = OpenSession(root, restoreSessionId);
                Unmount(session, false);
                session.SetAttributeValue("agentLogin", null);
                session.SetAttributeValue("agentPort", null);
                session.SetAttributeValue("state", "Closed");
                session.SetAttributeValue("success", success);
                session.SetAttributeValue("info", additionalInfo ?? "");
                root.Elements("Lease").Where(l => (Guid)l.Attribute("session") == restoreSessionId).Remove();
                return 0;
            });
        }

        /// <summary>
        /// Each item is looked up among the restore point's files: all found is Success, some Warning, none Failed.
        /// </summary>
        public Guid StartFileLevelRestoreJob(CFileLevelRestoreSpec info)
        {
            return m_data.Change(root =>
            {
                XElement oib = Oib(root, info.OibId);
                Guid id = Guid.NewGuid();
                var job = new XElement("FlrJob", new XAttribute("id", id), new XAttribute("oib", info.OibId), new XAttribute("state", "Finished"));
                long usn = 0;
                int restored = 0;
                string[] items = info.Items ?? new string[0];
                job.Add(new XElement("Log", new XAttribute("usn", ++usn), new XAttribute("text", string.Format("Restoring {0} items ({1}).", items.Length, info.Reason))));
                foreach (string item in items)
                {
                    bool found = oib.Elements("File").Any(f => ((string)f.Attribute("path")).TrimStart('/') == item.TrimStart('/'));
                    restored += found ? 1 : 0;
                    job.Add(new XElement("FileLog", new XAttribute("usn", usn + 1), new XAttribute("path", item), new XAttribute("result", found ? "Restored" : "Not found")));
                    job.Add(new XElement("Log", new XAttribute("usn", ++usn), new XAttribute("text", (found ? "Restored " : "Not found: ") + item)));
                }
                job.SetAttributeValue("result", restored == items.Length ? "Success" : restored > 0 ? "Warning" : "Failed");
                root.Add(job);
                return id;
            });
        }

        /// <summary>
        /// State, Result, and the log records ("usn text") and file records ("usn path result") after the given USNs.
        /// </summary>
        public object GetRestoreJobInfo(Guid sessionId, long logUsn, long fileLogUsn)
        {
            return m_data.Read(root =>
            {
                XElement job = ServerSession.Element(root, "FlrJob", sessionId);
                return (object)new Hashtable
                {
                    { "State", (string)job.Attribute("state") },
                    { "Result", (string)job.Attribute("result") },
                    { "Log", job.Elements("Log").Where(l => (long)l.Attribute("usn") > logUsn).Select(l => l.Attribute("usn").Value + " " + l.Attribute("text").Value).ToArray() },
                    { "FileLog", job.Elements("FileLog").Where(l => (long)l.Attribute("usn") > fileLogUsn)
                        .Select(l => l.Attribute("usn").Value + " " + l.Attribute("path").Value + " " + l.Attribute("result").Value).ToArray() },
                };
            });
        }

        public bool LocalPathExists(string path, bool isDir, out ulong size)
        {
            size = 0;
            if (isDir)
                return Directory.Exists(path);
            if (!File.Exists(path))
                return false;
            size = (ulong)new FileInfo(path).Length;
            return true;
        }

        public bool IsVssCredsExists(Guid oibId, out string guestName)
        {
            XElement oib = m_data.Read(root => new XElement(Oib(root, oibId)));
            guestName = (string)oib.Attribute("guest");
            return (bool?)oib.Attribute("vssCreds") ?? false;
        }

        private static XElement LiveLease(XElement root, Guid leaseId)
        {
            XElement lease = ServerSession.Element(root, "Lease", leaseId);
            if ((DateTime)lease.Attribute("expires") <= DateTime.Now)
                throw new InvalidOperationException(string.Format("Lease {0} has expired.", leaseId));
            return lease;
        }

        public Guid CreateLease(TimeSpan ttl, Guid sessionId)
        {
            return m_data.Change(root =>
            {
                OpenSession(root, sessionId);
                Guid id = Guid.NewGuid();
                root.Add(new XElement("Lease", new XAttribute("id", id), new XAttribute("session", sessionId), new XAttribute("ttl", ttl),
                    new XAttribute("expires", DateTime.Now + ttl)));
                return id;
            });
        }

        public void DestroyLease(Guid leaseId)
        {
            m_data.Change(root => { ServerSession.Element(root, "Lease", leaseId).Remove(); return 0; });
        }

        public void KeepAlive(Guid leaseId)
        {
            m_data.Change(root =>
            {
                XElement lease = LiveLease(root, leaseId);
                lease.SetAttributeValue("expires", DateTime.Now + (TimeSpan)lease.Attribute("ttl"));
                return 0;
            });
        }

        public TimeSpan GetTTL(Guid leaseId)
        {
            return m_data.Read(root =>
            {
                TimeSpan left = (DateTime)ServerSession.Element(root, "Lease", leaseId).Attribute("expires") - DateTime.Now;
                return left > TimeSpan.Zero ? left : TimeSpan.Zero;
            });
        }
    }
}
