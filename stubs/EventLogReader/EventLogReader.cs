// Stand-in for the event log reader API of Windows (System.Diagnostics.Eventing.Reader: EventLogQuery,
// EventLogSession, EventLogReader, EventRecord), which Mono does not implement. It reads the event logs of this
// machine from the store of Mono's classic EventLog (MONO_EVENTLOG_TYPE=local:<folder>): each entry is a record
// with its index as record id, its source as provider, its time written as time created, and a level from its
// entry type (Error 2, Warning 3, Information 4; audits are level 0 with the keyword bit of an audit success,
// 0x0020000000000000, or of an audit failure, 0x0010000000000000). Only the query "*" (every record) is known.
// A session to another machine, or a log that is not in the store, cannot be read (EventLogException).
using System.Collections.Generic;
using System.Net;
using System.Security;
using System.Security.Principal;

namespace System.Diagnostics.Eventing.Reader
{
    public enum PathType
    {
        LogName = 1,
        FilePath = 2
    }

    public enum SessionAuthentication
    {
        Default = 0,
        Negotiate = 1,
        Kerberos = 2,
        Ntlm = 3
    }

    public class EventLogException : Exception
    {
        public EventLogException(string message) : base(message)
        {
        }
    }

    public class EventLogSession : IDisposable
    {
        public EventLogSession()
        {
        }

        public EventLogSession(string server, string domain, string user, SecureString password, SessionAuthentication logOnType)
        {
            Server = server;
        }

        internal string Server { get; private set; }

        internal bool IsLocal
        {
            get
            {
                if (string.IsNullOrEmpty(Server) || Server == "." || string.Equals(Server, "localhost", StringComparison.OrdinalIgnoreCase)
                    || string.Equals(Server, Environment.MachineName, StringComparison.OrdinalIgnoreCase))
                    return true;
                IPAddress address;
                return IPAddress.TryParse(Server, out address) && IPAddress.IsLoopback(address);
            }
        }

        public void Dispose()
        {
        }
    }

    public class EventLogQuery
    {
        public EventLogQuery(string path, PathType pathType, string query)
        {
            Path = path;
            Query = query;
        }

        internal string Path { get; private set; }
        internal string Query { get; private set; }

        public EventLogSession Session { get; set; }
        public bool ReverseDirection { get; set; }
    }

    public class EventLogReader : IDisposable
    {
        private readonly List<EventLogEntry> entries = new List<EventLogEntry>();
        private readonly string logName;
        private int next;

        public EventLogReader(EventLogQuery query)
        {
            if (query.Session != null && !query.Session.IsLocal)
                throw new EventLogException("The RPC server is unavailable: " + query.Session.Server);
            if (!string.IsNullOrEmpty(query.Query) && query.Query.Trim() != "*")
                throw new EventLogException("The specified query is invalid: " + query.Query);
            if (!EventLog.Exists(query.Path))
                throw new EventLogException("The specified channel could not be found: " + query.Path);
            logName = query.Path;
            using (EventLog log = new EventLog(query.Path))
            {
                foreach (EventLogEntry entry in log.Entries)
                    entries.Add(entry);
            }
            if (query.ReverseDirection)
                entries.Reverse();
        }

        public EventRecord ReadEvent()
        {
            return ReadEvent(TimeSpan.Zero);
        }

        public EventRecord ReadEvent(TimeSpan timeout)
        {
            return next < entries.Count ? new EventRecord(entries[next++], logName) : null;
        }

        public void Dispose()
        {
        }
    }

    public class EventRecord : IDisposable
    {
        private const long AuditSuccess = 0x0020000000000000L;
        private const long AuditFailure = 0x0010000000000000L;
        private const long Classic = 0x0080000000000000L;

        private readonly string message;

        internal EventRecord(EventLogEntry entry, string logName)
        {
            Id = (int)entry.InstanceId;
            RecordId = entry.Index;
            TimeCreated = entry.TimeGenerated;
            ProviderName = entry.Source;
            LogName = logName;
            MachineName = entry.MachineName;
            TaskDisplayName = entry.Category;
            message = entry.Message;
            if (!string.IsNullOrEmpty(entry.UserName))
            {
                try
                {
                    UserId = (SecurityIdentifier)new NTAccount(entry.UserName).Translate(typeof(SecurityIdentifier));
                }
                catch (Exception)
                {
                }
            }
            switch (entry.EntryType)
            {
                case EventLogEntryType.Error: Level = 2; Keywords = Classic; break;
                case EventLogEntryType.Warning: Level = 3; Keywords = Classic; break;
                case EventLogEntryType.SuccessAudit: Level = 0; Keywords = AuditSuccess; break;
                case EventLogEntryType.FailureAudit: Level = 0; Keywords = AuditFailure; break;
                default: Level = 4; Keywords = Classic; break;
            }
        }

        public int Id { get; private set; }
        public byte? Level { get; private set; }
        public long? Keywords { get; private set; }
        public long? RecordId { get; private set; }
        public DateTime? TimeCreated { get; private set; }
        public string ProviderName { get; private set; }
        public string LogName { get; private set; }
        public string MachineName { get; private set; }
        public string TaskDisplayName { get; private set; }
        public SecurityIdentifier UserId { get; private set; }

        public string FormatDescription()
        {
            return message;
        }

        public void Dispose()
        {
        }
    }
}
