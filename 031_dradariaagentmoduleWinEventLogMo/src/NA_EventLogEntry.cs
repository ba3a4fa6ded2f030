using System;
using System.Diagnostics;
using System.Diagnostics.Eventing.Reader;
using dradaria.agent.framework;

namespace dradaria.agent.module.WinEventLogModule
{
    /// <summary>
    /// One event of a log, read through the event log reader API or the classic EventLog API: what is reported of
    /// it, its signature (record number, time, event id and source: the position a scan resumes after) and its key
    /// for duplicates (source, event id, type and description), with the number of times it was seen.
    /// </summary>
    public class NA_EventLogEntry
    {
        public NA_EventLogEntry(EventRecord record, string logName, IAgentLog logger)
        {
            LogName = logName;
            Source = record.ProviderName ?? "";
            Category = record.TaskDisplayName ?? "";
            EventID = record.Id;
            UserName = record.UserId == null ? "" : record.UserId.Value;
            ComputerName = record.MachineName ?? "";
            Description = record.FormatDescription() ?? "";
            RecordNumber = (uint)(record.RecordId ?? 0);
            TimeStamp = record.TimeCreated ?? DateTime.MinValue;
            int level = record.Level ?? 0;
            long keywords = record.Keywords ?? 0;
            if (level == 0 && (keywords & 0x0020000000000000L) != 0)
            {
                level = EventLogFilter.AuditSuccess;
            }
            else if (level == 0 && (keywords & 0x0010000000000000L) != 0)
            {
                level = EventLogFilter.AuditFailure;
            }
            Type = WinEventLog.NewEventTypeToString(level);
        }

        public NA_EventLogEntry(EventLogEntry entry, string logName, IAgentLog logger)
        {
            LogName = logName;
            Source = entry.Source ?? "";
            Category = entry.Category ?? "";
            EventID = entry.InstanceId;
            UserName = entry.UserName ?? "";
            ComputerName = entry.MachineName ?? "";
            Description = entry.Message ?? "";
            RecordNumber = (uint)entry.Index;
            TimeStamp = entry.TimeWritten;
            Type = WinEventLog.OldEventTypeToString((int)entry.EntryType);
        }

        public string LogName { get; private set; }
        public string Source { get; private set; }
        public string Category { get; private set; }
        public long EventID { get; private set; }
        public string UserName { get; private set; }
        public string ComputerName { get; private set; }
        public string Description { get; private set; }
        public uint RecordNumber { get; private set; }
        public DateTime TimeStamp { get; private set; }
        public string Type { get; private set; }

        public int DuplicatNum { get; private set; }

        public void AddDuplicate()
        {
            DuplicatNum++;
        }

        public string StrongSignature
        {
            get { return RecordNumber + ":" + TimeStamp.ToString("yyyyMMddHHmmss") + ":" + EventID + ":" + Source; }
        }

        public string HashValueForDups
        {
            get { return Source + "|" + EventID + "|" + Type + "|" + Description; }
        }
    }
}
