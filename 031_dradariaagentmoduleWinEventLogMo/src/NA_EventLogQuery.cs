/*
 * Scans one Windows event log for entries of chosen types, groups repeated entries, and turns them
 * into report records. There are two scan paths. GetNewEvents uses
 * System.Diagnostics.Eventing.Reader, optionally through a remote session built from the
 * configured agent credentials, and resumes after a saved record signature. GetEvents uses the
 * older EventLog class and resumes at a saved record number. Both filter by type list, by a cutoff
 * age and by the EventLogFilter, store the first occurrence of each entry in a hashtable that
 * every scan clears, and count later repeats on the stored entry. ReportData or ReportCWELData
 * must run after a scan: each reads that table and appends one record per distinct entry, then a
 * trailer record that carries the resume position.
 */
#define TRACE
using log4net;
using System;
using System.Diagnostics;
using System.Collections;
using dradaria.agent.framework;
using dradaria.agent.framework.serverproxy;
using System.Security;

namespace dradaria.agent.module.WinEventLogModule
{
    /// <summary>
    /// Holds the state of one log's scan: the log name, the accepted type lists, the resume
    /// position, and the table of distinct entries found by the latest scan.
    /// </summary>
    public class NA_EventLogQuery
    {
        string m_strLogName = string.Empty;
        string m_strWQL = string.Empty;

        /// <summary>
        /// Accepted EventLogEntryType values, stored as int, used only by GetEvents;
        /// m_arrNewEventType holds the accepted record levels for GetNewEvents, plus any
        /// AuditSuccess/AuditFailure markers that IsTypeMatchedNew treats specially on the Security
        /// log.
        /// </summary>
        public ArrayList m_arrOldEventType;
        public ArrayList m_arrNewEventType;
        /// <summary>
        /// Record number that GetEvents resumes from. Zero means there is no position yet, which
        /// makes GetEvents rewind to near the newest entries. Both report methods copy this value
        /// into their trailer record.
        /// </summary>
        uint m_iLastRecord;
        /// <summary>
        /// Bounds each EventLogReader.ReadEvent call in the two reader loops to 60 seconds.
        /// </summary>
        TimeSpan readEventTimeout = new TimeSpan(0, 0, 60);
        /// <summary>
        /// Signature of the record the next scan resumes from. GetNewEvents treats an empty value
        /// as a first scan and "0" as "read from the start". GetEvents compares this value with the
        /// entry at which it stops.
        /// </summary>
        string m_strLastRecordSignature = string.Empty;

        /// <summary>
        /// Distinct entries from the most recent scan, keyed by HashValueForDups, with
        /// NA_EventLogEntry values. Each scan clears it before reading, and the report methods
        /// enumerate it.
        /// </summary>
        Hashtable m_Table;
        int m_index = 0;

        public string LogName
        {
            get { return m_strLogName; }
            set { m_strLogName = value; }
        }
        public uint LastRecord
        {
            get { return m_iLastRecord; }
            set { m_iLastRecord = value; }
        }
        public string LastRecordSignature
        {
            get { return m_strLastRecordSignature; }
            set { m_strLastRecordSignature = value; }
        }

        public int LogIndex
        {
            get { return m_index; }
            set { m_index = value; }
        }

        protected IAgentLog Logger;


        /// <summary>
        /// Builds an AgentLog around a log4net logger named after the runtime type of this object.
        /// </summary>
        public NA_EventLogQuery()
        {
            _Init(new AgentLog(LogManager.GetLogger(this.GetType()), null, null));
        }

        public NA_EventLogQuery(IAgentLog logger)
        {
            _Init(logger);
        }

        /// <summary>
        /// Shared by both constructors. It leaves empty type lists, an empty table, no log name and
        /// no resume position (record 0, empty signature), so the first GetNewEvents call counts as
        /// a first scan.
        /// </summary>
        private void _Init(IAgentLog logger)
        {
            Logger = logger;
            m_arrOldEventType = new ArrayList();
            m_arrNewEventType = new ArrayList();
            m_arrOldEventType.Clear();
            m_arrNewEventType.Clear();
            m_Table = new Hashtable();
            m_strWQL = m_strLogName = string.Empty;
            m_iLastRecord = 0;
            m_strLastRecordSignature = string.Empty;
        }
        //-------------------------------------------------------------------------------
        // Type of entry to interest in
        public void AddOldEventType(int iType)
        {
            // Only Contains is used on these lists, so adding the same type twice changes nothing
            // in matching.
            m_arrOldEventType.Add(iType);
        }

        public void AddNewEventType(int iType)
        {
            m_arrNewEventType.Add(iType);
        }
        /// <summary>
        /// Decides whether a new-API record passes the type filter. On the Security log, audit
        /// keyword bits can accept a record whose level alone would not. Otherwise, or when those
        /// bits do not match, the record's level must be in m_arrNewEventType. Rejections are
        /// logged at debug level with the readable type name.
        /// </summary>
        public bool IsTypeMatchedNew(byte? entryType, long? keywords)
        {
            bool bRet = false;
            // entryType must carry a value: Nullable.Value throws otherwise. Inside the reader
            // loops, the per-record catch logs that exception and moves on to the next record.
            int t = (int)entryType.Value;

            if (keywords != null)
            {
                // Keyword matching applies only when the log name is "security", compared
                // case-insensitively, and only to levels 0 and 4. Every other case goes straight
                // to the plain level check below.
                if (string.Compare(m_strLogName, "security", true) == 0)
                {
                    if ((entryType == 0) || ((entryType == 4)))
                    {
                        if (m_arrNewEventType.Contains(EventLogFilter.AuditSuccess))
                        {
                            // Example: on the Security log, a level-0 record whose keywords have
                            // only the 0x0010000000000000 bit set fails this test. If AuditFailure
                            // is in the list, the next test accepts it even when level 0 itself is
                            // not listed.
                            bRet = ((keywords & 0x0020000000000000L) == 0x0020000000000000L);
                        }
                        if (!bRet && m_arrNewEventType.Contains(EventLogFilter.AuditFailure))
                        {
                            bRet = ((keywords & 0x0010000000000000L) == 0x0010000000000000L);
                        }
                    }
                }
            }

            if (!bRet)
            {
                // Fallback taken when the keyword tests did not accept the record: membership of
                // the raw level value in the new-type list.
                bRet = m_arrNewEventType.Contains((int)entryType.Value);
            }
            if (Logger.IsDebugEnabled)
            {
                if (!bRet)
                {
                    int et = t;
                    Logger.DebugFormat("IsTypeMatched: rejecting new type:{0}({1})", WinEventLog.NewEventTypeToString(et), et);
                }
            }
            return bRet;
        }

        /// <summary>
        /// Type filter for the old EventLog path: the numeric EventLogEntryType must be in
        /// m_arrOldEventType. A rejection is logged at debug level with the readable name.
        /// </summary>
        private bool IsTypeMatched(EventLogEntryType entryType)
        {
            bool bRet = false;

            bRet = m_arrOldEventType.Contains((int)entryType);
            if (Logger.IsDebugEnabled)
            {
                if (!bRet)
                {
                    int et = (int)entryType;
                    Logger.DebugFormat("IsTypeMatched: rejecting old type:{0}({1})", WinEventLog.OldEventTypeToString(et), et);
                }
            }
            return bRet;
        }


        /// <summary>
        /// Scans the log through the event-log reader API and fills m_Table. It does nothing if the
        /// filter's report count has already reached its maximum. It picks the read direction
        /// through GetEventLogReader, reads with ReadEvents or ReadEventsReverseDirection, and
        /// stores the returned signature in LastRecordSignature when that signature is not empty.
        /// The parser argument is not used here.
        /// </summary>
        public void GetNewEvents(EventLogFilter naFilter, EventLogParser parser, string targetURI, bool isLocal)
        {
            // skip if over the max number.
            if (naFilter.CurReportNum >= naFilter.MaxReportNum)
            {
                if (Logger.IsDebugEnabled)
                {
                    Logger.DebugFormat("Maximum number of entries to report reached. Skipping {0} log.", m_strLogName);
                }
                return;
            }

            // Selects every record. The type, age and filter checks all run in code while reading.
            string strQuery = "*";


            System.Diagnostics.Eventing.Reader.PathType pathType = System.Diagnostics.Eventing.Reader.PathType.LogName;
            System.Diagnostics.Eventing.Reader.EventLogQuery queryObj = new System.Diagnostics.Eventing.Reader.EventLogQuery(m_strLogName, pathType, strQuery);
           
            // A remote session is built only when the scan is not local and a target is given. If
            // the scan is not local but targetURI is empty, the query keeps the default session.
            if (!isLocal)
            {
                // This is used when looking in a remote machine. 
                if (!string.IsNullOrEmpty(targetURI))
                {
                    string domain = null;
                    string user = null;
                    string password = CredentialsConfig.Instance.AgentPassword;
                    string username = CredentialsConfig.Instance.AgentUserName;
                    // Example: "CORP\svc" gives domain "CORP" and user "svc". A name without a
                    // backslash puts the whole name in domain and leaves user null.
                    string[] namePart = username.Split(new char[] { '\\' });
                    if (namePart.Length > 0)
                    {
                        domain = namePart[0];
                    }
                    if (namePart.Length > 1)
                    {
                        user = namePart[1];
                    }
                    // The password is copied into the SecureString one character at a time. The
                    // SecureString is disposed when this block ends, which is after the session
                    // has been constructed with it.
                    using (SecureString securePassword = new SecureString())
                    {
                        foreach (char c in password)
                        {
                            securePassword.AppendChar(c);
                        }
                        if (Logger.IsDebugEnabled)
                        {
                            Logger.DebugFormat("Domain: {0}, User: {1}, targetURI: {2}, isLocal: {3}", domain, user, targetURI, isLocal.ToString());
                        }
                        // Negotiate authentication is requested for the remote session, using the
                        // domain and user split out above.
                        queryObj.Session = new System.Diagnostics.Eventing.Reader.EventLogSession(targetURI, domain, user, securePassword,
                                System.Diagnostics.Eventing.Reader.SessionAuthentication.Negotiate);

                    }
                }
            }


            ArrayList resultCollection = new ArrayList();
            // Starts every scan with an empty table, so the report methods see only entries found
            // in this scan.
            m_Table.Clear();
            try
            {
                if (Logger.IsDebugEnabled)
                {
                    Logger.DebugFormat("GetNewEvents: Accessing {0} log...", m_strLogName);
                }

                // The using block disposes the reader when reading ends or throws.
                using (System.Diagnostics.Eventing.Reader.EventLogReader reader = GetEventLogReader(ref queryObj))
                {
                    int nEventsFound = 0;
                    int nEventsFoundDUP = 0;
                    uint recordsRead = 0;
                    DateTime   reportRunTime = DateTime.Now;
                    // Example: with IgnoreMinute 30 and the current time 10:00, cutoffTime is
                    // 09:30. Records created before 09:30 are skipped by the forward reader and
                    // end the reverse reader.
                    DateTime cutoffTime = DateTime.Now.Subtract(new TimeSpan(0, naFilter.IgnoreMinute, 0));
                    uint MaxRecords = ApplianceConfig.Instance.MaxEventLogRecords;
                    if (MaxRecords < 0)
                    {
                        MaxRecords = 1000;
                    }
                    // First scan: "0" is stored at once and the record limit drops to 100. "0"
                    // makes the forward reader process from the first record without searching for
                    // a saved signature.
                    if (string.IsNullOrEmpty(this.LastRecordSignature))
                    {
                        this.LastRecordSignature = "0";
                        MaxRecords = 100; // if this is first scan, limit records
                    }
                    string previousSignature = this.LastRecordSignature;
                    if (Logger.IsDebugEnabled)
                    {
                        Logger.DebugFormat("GetNewEvents: max record count:{0} previous signature[{1}]", MaxRecords, previousSignature);
                    }

                    string firstSignatureSeen;
                    // After GetEventLogReader returns, queryObj.ReverseDirection holds the
                    // direction whose reader was created, which selects the matching read loop.
                    if (!queryObj.ReverseDirection)
                    {
                        ReadEvents(naFilter, reader, ref nEventsFound, ref nEventsFoundDUP, ref recordsRead, cutoffTime, MaxRecords, previousSignature, out firstSignatureSeen);
                    }
                    else
                    {
                        ReadEventsReverseDirection(naFilter, reader, ref nEventsFound, ref nEventsFoundDUP, ref recordsRead, cutoffTime, MaxRecords, previousSignature, out firstSignatureSeen);
                    }
                    // An empty result keeps the previous signature, so the next scan resumes from
                    // the same point.
                    if (!String.IsNullOrEmpty(firstSignatureSeen))
                    {
                        LastRecordSignature = firstSignatureSeen;
                    }

                    if (Logger.IsWarnEnabled)
                    {
                        Logger.WarnFormat("------- Event Log Scan Report for log [{0}] -------", m_strLogName);
                    }
                    if (Logger.IsDebugEnabled)
                    {
                        DateTime reportEndTime = DateTime.Now;
                        TimeSpan reportRun = reportEndTime.Subtract(reportRunTime);
                        Logger.DebugFormat("Read Runtime: {0}ms", reportRun.TotalMilliseconds);
                    }
                    if (Logger.IsDebugEnabled)
                    {
                        Logger.DebugFormat("Records read   : ({0})", recordsRead);
                        Logger.DebugFormat("LastRecordSign : [{0}]", string.IsNullOrEmpty(LastRecordSignature) ? "null" : LastRecordSignature);
                    }
                    if (Logger.IsWarnEnabled)
                    {
                        // Reported equals found minus duplicates, which is the number of distinct
                        // entries added to m_Table in this scan.
                        Logger.WarnFormat("Events read:{0} found:{1} duplicates:{2} reported:{3}", recordsRead, nEventsFound, nEventsFoundDUP, nEventsFound - nEventsFoundDUP);
                    }
                    if (Logger.IsWarnEnabled)
                    {
                        Logger.Warn("---------------------------------------------------");
                    }
                }
            }
            catch (Exception exp)
            {
                // ReadEvent sits outside the per-record try in both loops. Its failures, like any
                // other failure here, end the whole scan. LastRecordSignature then keeps its
                // earlier value, or "0" on a first scan.
                if (Logger.IsErrorEnabled)
                {
                    Logger.ErrorFormat("GetNewEvents: Exception caught: {0}", exp);
                }
            }
        }
        /// <summary>
        /// Forward read, oldest first. It skips records up to and including the one whose signature
        /// equals previousSignature, then processes later records. Each processed record is checked
        /// for age, the record limit, type and filter, and is then counted as new or duplicate. The
        /// out value is the signature of the last record that passed the age and limit checks, or
        /// "0" when the saved signature was never found.
        /// </summary>
        private void ReadEvents(EventLogFilter naFilter, System.Diagnostics.Eventing.Reader.EventLogReader reader, ref int eventsFound, ref int eventsFoundDuplicates, ref uint eventsRead, DateTime  cutoffTime, uint count, string previousSignature, out string firstSignatureSeen)
        {
            firstSignatureSeen = string.Empty;
            System.Diagnostics.Eventing.Reader.EventRecord next;
            // "0" means "no saved position", so processing starts with the first record.
            bool useSignature = (previousSignature == "0") ? true : false ;
            while ((next = reader.ReadEvent(this.readEventTimeout)) != null)
            {
                try
                {
                    NA_EventLogEntry eventEntry = new NA_EventLogEntry(next, m_strLogName, Logger);
                    if (!useSignature)
                    {
                        // Only records that carry a signature take part in the search. A record
                        // without one falls through to the checks below even before the match is
                        // found.
                        if (!string.IsNullOrEmpty(eventEntry.StrongSignature))
                        {
                            // loop until your find matching signature
                            useSignature = eventEntry.StrongSignature.Equals(previousSignature, StringComparison.OrdinalIgnoreCase) ;
                            // The matching record was reported by an earlier scan, so it is
                            // skipped as well; processing starts with the record after it.
                            continue;
                        }
                    }
                    DateTime? createdTime = next.TimeCreated;
                    // Reading continues after an old record, because a forward read can still
                    // reach newer ones.
                    if ((createdTime != null) && (createdTime < cutoffTime))
                    {
                        continue;   // too old to report
                    }
                    // The comparison uses the value before the increment. With count 100, values 0
                    // through 100 pass, so 101 records are processed and the 102nd ends the loop.
                    // Records skipped earlier in the loop are not counted.
                    if (eventsRead++ > count)
                    {
                        break;
                    }
                    // Overwritten for every record that reaches this point, so after the loop it
                    // names the last one processed. That record becomes the resume point.
                    firstSignatureSeen = eventEntry.StrongSignature;
                    if (Logger.IsDebugEnabled)
                    {
                        Logger.DebugFormat("====================== Log:{0} Current record:{1} eventsRead:{2} sig[{3}]",
                            m_strLogName, next.RecordId, eventsRead, eventEntry.StrongSignature);
                    }
                    if (IsTypeMatchedNew(next.Level, next.Keywords))
                    {
                        // Stops once the filter's count of distinct reported entries reaches its
                        // maximum. Duplicates never raise that count.
                        if (naFilter.CurReportNum >= naFilter.MaxReportNum)
                        {
                            if (Logger.IsWarnEnabled)
                            {
                                Logger.WarnFormat("Maximum number({0}) of entries to report reached.", naFilter.MaxReportNum);
                            }
                            break;
                        }

                        // The entry counts as found only if the filter accepts it. It then counts
                        // either as the first of its kind or as a duplicate of a stored entry.
                        if (naFilter.IsLogEntryShouldReport(eventEntry, Logger))
                        {
                            eventsFound++;
                            // For a repeat, the stored first occurrence gets AddDuplicate and the
                            // new entry is dropped. For a first occurrence, AddDuplicate is also
                            // called on the entry itself, and it is stored and counted against the
                            // report maximum.
                            if (m_Table.ContainsKey(eventEntry.HashValueForDups))
                            {
                                NA_EventLogEntry entry = (NA_EventLogEntry)m_Table[eventEntry.HashValueForDups];
                                eventsFoundDuplicates++;
                                entry.AddDuplicate();
                            }
                            else
                            {
                                eventEntry.AddDuplicate();
                                m_Table.Add(eventEntry.HashValueForDups, eventEntry);
                                naFilter.IncreaseReportCount();
                            }
                            if (Logger.IsWarnEnabled)
                            {
                                Logger.WarnFormat("EVENT REPORTED - EventID:{0} type:{1} EventSource:{2} DateTime:{3}",
                                                    eventEntry.EventID,
                                                    eventEntry.Type,
                                                    eventEntry.Source,
                                                    eventEntry.TimeStamp.ToString("dd-MMM-yyyy HH:mm:ss"));
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // A failure on one record is logged, and reading continues with the next
                    // record.
                    if (Logger.IsErrorEnabled)
                    {
                        Logger.ErrorFormat("GetNewEvents: exception caught: {0}", e.Message);
                    }
                }
            }
            // The saved record was never met (the log was cleared or rolled over), so the next scan
            // reads from the start instead of skipping every record again.
            if (!useSignature)
            {
                firstSignatureSeen = "0";
            }
            if (Logger.IsWarnEnabled)
            {
                Logger.WarnFormat("Stop reading records: no more events avaliable or limit reached");
            }
        }

        /// <summary>
        /// Reverse read, newest first. It stops at the first record older than the cutoff, at the
        /// record whose signature equals previousSignature, at the record limit, or at the report
        /// maximum. The out value is the signature of the newest record read, so the next scan
        /// stops where this one started.
        /// </summary>
        private void ReadEventsReverseDirection(EventLogFilter naFilter, System.Diagnostics.Eventing.Reader.EventLogReader reader, ref int eventsFound, ref int eventsFoundDuplicates, ref uint eventsRead, DateTime cutoffTime, uint count, string previousSignature, out string firstSignatureSeen)
        {
            firstSignatureSeen = string.Empty;
            System.Diagnostics.Eventing.Reader.EventRecord next;
            while ((next = reader.ReadEvent(this.readEventTimeout)) != null)
            {
                // Counted before any other check, and compared with >= on the value before the
                // increment: with count 100, exactly 100 records are processed and the 101st ends
                // the loop.
                if (eventsRead++ >= count)
                {
                    break;
                }
                try
                {
                    NA_EventLogEntry eventEntry = new NA_EventLogEntry(next, m_strLogName, Logger);
                    // Taken from the first record that has a non-empty signature. That record may
                    // itself be too old or be the saved match; it still becomes the new resume
                    // point.
                    if (string.IsNullOrEmpty(firstSignatureSeen))
                    {
                        firstSignatureSeen = eventEntry.StrongSignature;
                    }

                    DateTime? createdTime = next.TimeCreated;
                    // In newest-first order, every later record is older still, so the loop stops
                    // here.
                    if ((createdTime != null) && (createdTime < cutoffTime))
                    {
                        if (Logger.IsWarnEnabled)
                        {
                            Logger.WarnFormat("Stop reading records: current record time < cutoff time. currentRec:{0} cutoff:{1}", createdTime, cutoffTime);
                        }
                        break;
                    }
                    // Reaching the record saved by the previous scan means everything after it has
                    // already been handled.
                    if (!string.IsNullOrEmpty(eventEntry.StrongSignature)
                        &&  eventEntry.StrongSignature.Equals(previousSignature, StringComparison.OrdinalIgnoreCase))
                        {
                        if (Logger.IsWarnEnabled)
                        {
                            Logger.WarnFormat("Stop reading records: signature match: [{0}]", eventEntry.StrongSignature);
                        }
                        break;
                    }

                    if (Logger.IsDebugEnabled)
                    {
                        Logger.DebugFormat("====================== Log:{0} Current record:{1} eventsRead:{2} sig[{3}]",
                            m_strLogName, next.RecordId, eventsRead, eventEntry.StrongSignature);
                    }
                    if (IsTypeMatchedNew(next.Level, next.Keywords))
                    {
                        if (naFilter.CurReportNum >= naFilter.MaxReportNum)
                        {
                            if (Logger.IsWarnEnabled)
                            {
                                Logger.WarnFormat("Maximum number({0}) of entries to report reached.", naFilter.MaxReportNum);
                            }
                            break;
                        }
                        
                        if (naFilter.IsLogEntryShouldReport(eventEntry, Logger))
                        {
                            eventsFound++;
                            if (m_Table.ContainsKey(eventEntry.HashValueForDups))
                            {
                                NA_EventLogEntry entry = (NA_EventLogEntry)m_Table[eventEntry.HashValueForDups];
                                eventsFoundDuplicates++;
                                entry.AddDuplicate();
                            }
                            else
                            {
                                eventEntry.AddDuplicate();
                                m_Table.Add(eventEntry.HashValueForDups, eventEntry);
                                naFilter.IncreaseReportCount();
                            }
                            if (Logger.IsWarnEnabled)
                            {
                                Logger.WarnFormat("EVENT REPORTED - EventID:{0} type:{1} EventSource:{2} DateTime:{3}",
                                                    eventEntry.EventID,
                                                    eventEntry.Type,
                                                    eventEntry.Source,
                                                    eventEntry.TimeStamp.ToString("dd-MMM-yyyy HH:mm:ss"));
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    if (Logger.IsErrorEnabled)
                    {
                        Logger.ErrorFormat("GetNewEvents: exception caught: {0}", e.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Creates the reader, trying reverse direction first and falling back to forward. Both
        /// attempts share the same queryObj, so its ReverseDirection is left at the setting that
        /// succeeded, or at false if both failed.
        /// </summary>
        private System.Diagnostics.Eventing.Reader.EventLogReader GetEventLogReader(ref System.Diagnostics.Eventing.Reader.EventLogQuery queryObj)
        {
            if (Logger.IsDebugEnabled)
            {
                Logger.Debug("GetEventLogReader: Getting event log reader...");
            }

            System.Diagnostics.Eventing.Reader.EventLogReader reader = null;
            // Reverse is tried first. Only an EventLogException triggers the retry; any other
            // exception propagates to GetNewEvents.
            bool[] directions = new bool[] { true, false }; 
            for (int i = 0; i < directions.Length; i++)
            {
                bool bRevDirection = directions[i];
                try
                {
                    queryObj.ReverseDirection = bRevDirection;
                    reader = new System.Diagnostics.Eventing.Reader.EventLogReader(queryObj);
                    break;
                }
                catch (System.Diagnostics.Eventing.Reader.EventLogException e)
                {
                    if (Logger.IsErrorEnabled)
                    {
                        Logger.ErrorFormat("GetEventLogReader: exception caught: {0}", e.Message);
                    }
                    // Walks the whole InnerException chain, logging each message at error level.
                    for (Exception inner = e.InnerException; inner != null; inner = inner.InnerException)
                    {
                        if (Logger.IsErrorEnabled)
                        {
                            Logger.ErrorFormat("GetEventLogReader: inner exception: {0}", inner.Message);
                        }
                    }
                    // A failure in reverse direction leads to the forward attempt. A failure in
                    // forward direction ends the loop and leaves reader null.
                    if (bRevDirection)
                    {
                        if (Logger.IsWarnEnabled)
                        {
                            Logger.Warn("GetEventLogReader: Changing reading direction and retrying...");
                        }
                    }
                    else
                    {
                        if (Logger.IsWarnEnabled)
                        {
                            Logger.Warn("GetEventLogReader: Cannot retrieve event log reader");
                        }
                        break;
                    }
                }
            } // end of for

            return reader;
        }

        /// <summary>
        /// Scans through the EventLog class and fills m_Table. It reads from the newest entry back
        /// to a stop point, then processes the type-matched entries oldest first. While doing so it
        /// advances m_iLastRecord and LastRecordSignature and counts entries as new or duplicate.
        /// The parser argument is not used here.
        /// </summary>
        public void GetEvents(EventLogFilter naFilter, EventLogParser parser, string targetURI, bool isLocal)
        {
            // skip if over the max number.
            if (naFilter.CurReportNum >= naFilter.MaxReportNum)
            {
                if (Logger.IsDebugEnabled)
                {
                    Logger.DebugFormat("Maximum number of entries to report reached. Skipping {0} log.", m_strLogName);
                }
                return;
            }

            EventLog event_log = null;
            EventLogEntryCollection eventsCollection;
            ArrayList resultCollection = new ArrayList();
            m_Table.Clear();
            try
            {
                if (Logger.IsWarnEnabled)
                {
                    Logger.DebugFormat("GetEvents: Accessing {0} log...", m_strLogName);
                }

                // A remote scan passes targetURI as the machine name to EventLog.
                if (isLocal)
                {
                    event_log = new EventLog(m_strLogName);  // local
                }
                else
                {
                    event_log = new EventLog(m_strLogName, targetURI);  // remote
                }
                eventsCollection = event_log.Entries;
                event_log.Close();
                // Setting event_log to null means the finally block closes it only if an exception
                // happened before this point.
                event_log = null;

                long nEventsFound = 0;
                // A rewind is needed when there is no saved record, when the log is empty, or when
                // the saved number is above the Index of the newest entry. EventLog.Entries lists
                // entries oldest first, so Count-1 is the newest.
                if (m_iLastRecord == 0 || eventsCollection.Count == 0 ||
                    ((eventsCollection.Count > 0) && 
                    ((m_iLastRecord) > eventsCollection[eventsCollection.Count-1].Index)))
                {
                    if (eventsCollection.Count > 100)
                    {
                        // Example: with Count 500, the mark becomes the Index at position 401. The
                        // loop below reads positions 499 down to 402 and stops at 401.
                        m_iLastRecord = (uint)eventsCollection[eventsCollection.Count - 99].Index;
                        if (Logger.IsWarnEnabled)
                        {
                            Logger.WarnFormat("Could not find last record, will rewind 100 records to record {0}", m_iLastRecord);
                        }
                    }
                    else   // should never happen unless we uninstalled then reinstalled and event file wasn't cleared out
                    {
                        if (eventsCollection.Count > 0)
                        {
                            // With 1 to 100 entries the mark is the oldest entry, so every entry
                            // above position 0 is read. With none the mark is 0 and the loop never
                            // runs.
                            m_iLastRecord = (uint)eventsCollection[0].Index;
                        }
                        else
                        {
                            m_iLastRecord = 0;
                        }
                        if (Logger.IsWarnEnabled)
                        {
                            Logger.WarnFormat("Could not find last record, rewinding to record {0}", m_iLastRecord);
                        }
                    }
                }
                if (Logger.IsDebugEnabled)
                {
                    Logger.DebugFormat("Collection size      : ({0})", eventsCollection.Count);
                    Logger.DebugFormat("Last record number   : ({0})", m_iLastRecord);
                    Logger.DebugFormat("LastRecordSign       : ({0})", 
                        string.IsNullOrEmpty(LastRecordSignature) ? "null" : LastRecordSignature );
                }
                DateTime reportRunTime = DateTime.Now;

                if (Logger.IsWarnEnabled)
                {
                    Logger.Info("== Reading records.");
                }
                if (Logger.IsDebugEnabled)
                {
                    reportRunTime = DateTime.Now;
                }

                // calculate the cutoff time
                DateTime cutoffTime = DateTime.Now.Subtract(new TimeSpan(0, naFilter.IgnoreMinute, 0));
                int evtRecordsRead = 0;
                // Walks newest to oldest, collecting type-matched entries until the stop condition
                // below.
                for (int index = eventsCollection.Count - 1; index >= 0; index--)
                {
                    evtRecordsRead++;
                    EventLogEntry eventEntry = null;
                    try
                    {
                        // An entry that throws when fetched is skipped, and the walk continues.
                        eventEntry = eventsCollection[index]; // getting this entry could throw an error
                    }
                    catch (Exception)
                    {
                        // Catching this error to avoid a crash
                        continue;
                    }
                    // Stops at the saved record number or at the first entry older than the
                    // cutoff. The entry at the stop point is never collected.
                    if ((eventEntry.Index == m_iLastRecord) || (eventEntry.TimeWritten < cutoffTime))
                    {
                        NA_EventLogEntry tempEntry = new NA_EventLogEntry(eventEntry, m_strLogName, Logger);
                        // added signature check as after reboot, the record numbers can be re-set
                        if (!string.IsNullOrEmpty(this.LastRecordSignature) &&  tempEntry.StrongSignature.Equals(this.LastRecordSignature) )
                        {
                            if (Logger.IsWarnEnabled)
                            {
                                Logger.WarnFormat("Found last record {0} in collection[{1}] records read {2}", eventEntry.Index, index, evtRecordsRead);
                            }
                            break;
                        }
                        bool bReloadCount = false;
                        if (eventEntry.Index != m_iLastRecord)
                        {
                            bReloadCount = true;
                        }
                        if (Logger.IsWarnEnabled)
                        {
                            Logger.WarnFormat("Stopping on record {0} in collection[{1}] records read {2}: stopped due to: {3}", 
                                eventEntry.Index, index, evtRecordsRead, bReloadCount ? "record count":"timestamp" );
                        }
                        break;
                    }

                    // Collected in newest-first order. The second loop walks the list backwards,
                    // so it processes entries oldest first.
                    if (IsTypeMatched(eventEntry.EntryType))
                    {
                        resultCollection.Add(eventEntry);
                    }

                    if (isLocal && ((index % 50) == 0))
                    {
                        // Every entry whose position is a multiple of 50 gives up the thread's
                        // time slice, but only on local scans.
                        System.Threading.Thread.Sleep(0);
                    }
                }
                if (Logger.IsDebugEnabled)
                {
                    DateTime reportEndTime = DateTime.Now;
                    TimeSpan reportRun = reportEndTime.Subtract(reportRunTime);
                    Logger.DebugFormat("Read Runtime: {0}ms", reportRun.TotalMilliseconds);
                }

                if (Logger.IsWarnEnabled)
                {
                    Logger.WarnFormat("== Processing {0} raw records...", resultCollection.Count);
                }
                if (Logger.IsDebugEnabled)
                {
                    reportRunTime = DateTime.Now;
                }

                // Oldest-first processing lets m_iLastRecord rise step by step. The newest
                // collected entry, at position 0, is handled last.
                for (int index = resultCollection.Count - 1; index >= 0; index--)
                {
                    try
                    {
                        if (naFilter.CurReportNum >= naFilter.MaxReportNum)
                        {
                            if (Logger.IsWarnEnabled)
                            {
                                Logger.WarnFormat("Maximum number({0}) of entries to report reached.", naFilter.MaxReportNum);
                            }
                            break;
                        }

                        NA_EventLogEntry tempEntry = new NA_EventLogEntry((EventLogEntry)resultCollection[index], m_strLogName, Logger);

                        // Example: the mark is 5000 and the log was cleared, so the newest
                        // collected entry has RecordNumber 12. At index 0 the mark and signature
                        // are reset to 12 and its signature.
                        if (tempEntry.RecordNumber < m_iLastRecord && index == 0)
                        {
                            // Eventlog file rolled over
                            if (Logger.IsWarnEnabled)
                            {
                                Logger.Warn("Eventlog file rollover detected.");
                            }
                            m_iLastRecord = tempEntry.RecordNumber;
                            LastRecordSignature = tempEntry.StrongSignature;
                        }
                        else if (tempEntry.RecordNumber > m_iLastRecord)
                        {
                            // Only entries that passed the type filter move the mark, so a scan
                            // that collects nothing leaves it unchanged.
                            m_iLastRecord = tempEntry.RecordNumber;
                            LastRecordSignature = tempEntry.StrongSignature;
                        }
                        if (naFilter.IsLogEntryShouldReport(tempEntry, Logger))
                        {
                            nEventsFound++;
                            // Same rule as the reader path: a repeat adds to the stored entry, and
                            // only a first occurrence is stored and counted against the report
                            // maximum.
                            if (m_Table.ContainsKey(tempEntry.HashValueForDups))
                            {
                                NA_EventLogEntry evtEntry = (NA_EventLogEntry)m_Table[tempEntry.HashValueForDups];
                                evtEntry.AddDuplicate();
                            }
                            else
                            {
                                tempEntry.AddDuplicate();
                                m_Table.Add(tempEntry.HashValueForDups, tempEntry);
                                naFilter.IncreaseReportCount();
                            }
                            if (Logger.IsDebugEnabled)
                            {
                                Logger.DebugFormat("Event Reported - EventID:{0} type:{1} EventSource:{2} Description:{3} DateTime:{4}",
                                    tempEntry.EventID,
                                    tempEntry.Type,
                                    tempEntry.Source,
                                    tempEntry.Description,
                                    tempEntry.TimeStamp.ToString("dd-MMM-yyyy HH:mm:ss"));
                            }
                        }
                        if (isLocal && (index % 50) == 0)
                        {
                            System.Threading.Thread.Sleep(0);
                        }
                    }
                    catch (Exception e)
                    {
                        if (Logger.IsErrorEnabled)
                        {
                            Logger.ErrorFormat("GetEvents: exception caught: {0}", e.Message);
                        }
                    }
                }
                if (Logger.IsDebugEnabled)
                {
                    DateTime reportEndTime = DateTime.Now;
                    TimeSpan reportRun = reportEndTime.Subtract(reportRunTime);
                    Logger.DebugFormat("Process Runtime: {0}ms", reportRun.TotalMilliseconds);
                }

                if (Logger.IsWarnEnabled)
                {
                    // Duplicates are computed as found minus the number of distinct stored
                    // entries.
                    Logger.WarnFormat("{0} events found, {1} duplicates found, {2} events reported.", nEventsFound, nEventsFound - m_Table.Count, m_Table.Count);
                }
            }
            catch (Exception exp)
            {
                if (Logger.IsErrorEnabled)
                {
                    Logger.ErrorFormat("Exception: {0}", exp);
                }
            }
            finally
            {
                if (event_log != null)
                {
                    // Closes the log if an exception was thrown before the early close above.
                    event_log.Close();
                }
            }
        }

        /// <summary>
        /// Appends one WEL_ record per distinct entry from the latest scan, in hashtable
        /// enumeration order, then one trailer record that carries m_iLastRecord and
        /// LastRecordSignature. taskId must parse as an int, or Convert.ToInt32 throws. The new/old
        /// format flag chooses which conversion maps the entry's type string.
        /// </summary>
        public void ReportData(ArrayList groupDataList, string taskId, string scanTime, bool bIsNewFormat)
        {
            IDictionaryEnumerator tableEnum = m_Table.GetEnumerator();
            while (tableEnum.MoveNext())
            {
                NA_EventLogEntry entry = (NA_EventLogEntry)tableEnum.Value;
                T_Data dataDetail = new T_Data();
                dataDetail.TaskID = Convert.ToInt32(taskId);
                dataDetail.LocalScanTime = scanTime;
                // Entry records carry 13 fields. Their last-record, status and signature fields
                // are fixed at "0", "0" and empty, so the position travels only in the trailer.
                dataDetail.Cooked = new T_Cooked[13];
                for (int i = 0; i < 13; ++i)
                {
                    dataDetail.Cooked[i] = new T_Cooked();
                }
                SetCookData(dataDetail.Cooked[0], "WEL_LASTRECORD", "0");
                SetCookData(dataDetail.Cooked[1], "WEL_STATUS", "0");
                SetCookData(dataDetail.Cooked[2], "WEL_LASTRECORD_SIGNATURE", "");
                SetCookData(dataDetail.Cooked[3], "WEL_DUPLICATE_COUNT", entry.DuplicatNum.ToString());
                SetCookData(dataDetail.Cooked[4], "WEL_SOURCE", entry.Source);
                SetCookData(dataDetail.Cooked[5], "WEL_CATEGORY", entry.Category);
                SetCookData(dataDetail.Cooked[6], "WEL_EVENTID", entry.EventID.ToString());
                SetCookData(dataDetail.Cooked[7], "WEL_USER", entry.UserName);
                SetCookData(dataDetail.Cooked[8], "WEL_COMPUTER", entry.ComputerName);
                SetCookData(dataDetail.Cooked[9], "WEL_DESC", entry.Description);
                SetCookData(dataDetail.Cooked[10], "WEL_EVENTLOG_NAME", entry.LogName);
                if (bIsNewFormat)
                {
                    SetCookData(dataDetail.Cooked[11], "WEL_EVENTLOG_TYPE", WinEventLog.NewEventTypeStringToStdString(entry.Type));
                }
                else
                {
                    SetCookData(dataDetail.Cooked[11], "WEL_EVENTLOG_TYPE", WinEventLog.OldEventTypeStringToStdString(entry.Type));
                }
                // This string fills the datetime field and then replaces LocalScanTime, so the
                // scanTime argument survives only on the trailer record.
                string strDatetime = entry.TimeStamp.ToString("yyyy-MM-dd HH:mm:ss");
                SetCookData(dataDetail.Cooked[12], "WEL_EVENTLOG_DATETIME", strDatetime);
                // Added for wider scan time mostly for alerting
                dataDetail.LocalScanTime = strDatetime;
                groupDataList.Add(dataDetail);
            } // end of while

            // The trailer has 12 fields and no datetime. Its description is set to
            // "WEL_LASTRECORD" and its log name to this log.
            T_Data lastRecordDetail = new T_Data();
            lastRecordDetail.TaskID = Convert.ToInt32(taskId);
            lastRecordDetail.LocalScanTime = scanTime;
            lastRecordDetail.Cooked = new T_Cooked[12];
            for (int i = 0; i < 12; ++i)
            {
                lastRecordDetail.Cooked[i] = new T_Cooked();
            }
            SetCookData(lastRecordDetail.Cooked[0], "WEL_LASTRECORD", m_iLastRecord.ToString());
            SetCookData(lastRecordDetail.Cooked[1], "WEL_STATUS", "0");
            SetCookData(lastRecordDetail.Cooked[2], "WEL_LASTRECORD_SIGNATURE", this.LastRecordSignature);
            SetCookData(lastRecordDetail.Cooked[3], "WEL_DUPLICATE_COUNT", "0");
            SetCookData(lastRecordDetail.Cooked[4], "WEL_SOURCE", "");
            SetCookData(lastRecordDetail.Cooked[5], "WEL_CATEGORY", "");
            SetCookData(lastRecordDetail.Cooked[6], "WEL_EVENTID", "");
            SetCookData(lastRecordDetail.Cooked[7], "WEL_USER", "");
            SetCookData(lastRecordDetail.Cooked[8], "WEL_COMPUTER", "");
            SetCookData(lastRecordDetail.Cooked[9], "WEL_DESC", "WEL_LASTRECORD");
            SetCookData(lastRecordDetail.Cooked[10], "WEL_EVENTLOG_NAME", m_strLogName);
            SetCookData(lastRecordDetail.Cooked[11], "WEL_EVENTLOG_TYPE", "");

            groupDataList.Add(lastRecordDetail);
        }

        /// <summary>
        /// Same layout as ReportData with CWEL_ field names. The status field is "1" on every entry
        /// record. The trailer's status depends on the list size.
        /// </summary>
        public void ReportCWELData(ArrayList groupDataList, string taskId, string scanTime, bool bIsNewFormat)
        {
            IDictionaryEnumerator tableEnum = m_Table.GetEnumerator();
            while (tableEnum.MoveNext())
            {
                NA_EventLogEntry entry = (NA_EventLogEntry)tableEnum.Value;
                T_Data dataDetail = new T_Data();
                dataDetail.TaskID = Convert.ToInt32(taskId);
                dataDetail.LocalScanTime = scanTime;
                dataDetail.Cooked = new T_Cooked[13];
                for (int i = 0; i < 13; ++i)
                {
                    dataDetail.Cooked[i] = new T_Cooked();
                }
                SetCookData(dataDetail.Cooked[0], "CWEL_LASTRECORD", "0");
                SetCookData(dataDetail.Cooked[1], "CWEL_STATUS", "1");
                SetCookData(dataDetail.Cooked[2], "CWEL_LASTRECORD_SIGNATURE", "");
                SetCookData(dataDetail.Cooked[3], "CWEL_DUPLICATE_COUNT", entry.DuplicatNum.ToString());
                SetCookData(dataDetail.Cooked[4], "CWEL_SOURCE", entry.Source);
                SetCookData(dataDetail.Cooked[5], "CWEL_CATEGORY", entry.Category);
                SetCookData(dataDetail.Cooked[6], "CWEL_EVENTID", entry.EventID.ToString());
                SetCookData(dataDetail.Cooked[7], "CWEL_USER", entry.UserName);
                SetCookData(dataDetail.Cooked[8], "CWEL_COMPUTER", entry.ComputerName);
                SetCookData(dataDetail.Cooked[9], "CWEL_DESC", entry.Description);
                SetCookData(dataDetail.Cooked[10], "CWEL_EVENTLOG_NAME", entry.LogName);
                if (bIsNewFormat)
                {
                    SetCookData(dataDetail.Cooked[11], "CWEL_EVENTLOG_TYPE", WinEventLog.NewEventTypeStringToStdString(entry.Type));
                }
                else
                {
                    SetCookData(dataDetail.Cooked[11], "CWEL_EVENTLOG_TYPE", WinEventLog.OldEventTypeStringToStdString(entry.Type));
                }
                string strDatetime = entry.TimeStamp.ToString("yyyy-MM-dd HH:mm:ss");
                SetCookData(dataDetail.Cooked[12], "CWEL_EVENTLOG_DATETIME", strDatetime);
                // Added for wider scan time mostly for alerting
                dataDetail.LocalScanTime = strDatetime;
                groupDataList.Add(dataDetail);
            } // end of while

            T_Data lastRecordDetail = new T_Data();
            lastRecordDetail.TaskID = Convert.ToInt32(taskId);
            lastRecordDetail.LocalScanTime = scanTime;
            lastRecordDetail.Cooked = new T_Cooked[12];
            for (int i = 0; i < 12; ++i)
            {
                lastRecordDetail.Cooked[i] = new T_Cooked();
            }
            SetCookData(lastRecordDetail.Cooked[0], "CWEL_LASTRECORD", m_iLastRecord.ToString());
            // The count includes every record already in groupDataList, including ones the caller
            // added before this call. The status is "0" only when the list is still empty at this
            // point.
            SetCookData(lastRecordDetail.Cooked[1], "CWEL_STATUS", (groupDataList.Count > 0) ? "1" : "0");
            SetCookData(lastRecordDetail.Cooked[2], "CWEL_LASTRECORD_SIGNATURE", this.LastRecordSignature);
            SetCookData(lastRecordDetail.Cooked[3], "CWEL_DUPLICATE_COUNT", "0");
            SetCookData(lastRecordDetail.Cooked[4], "CWEL_SOURCE", "");
            SetCookData(lastRecordDetail.Cooked[5], "CWEL_CATEGORY", "");
            SetCookData(lastRecordDetail.Cooked[6], "CWEL_EVENTID", "");
            SetCookData(lastRecordDetail.Cooked[7], "CWEL_USER", "");
            SetCookData(lastRecordDetail.Cooked[8], "CWEL_COMPUTER", "");
            SetCookData(lastRecordDetail.Cooked[9], "CWEL_DESC", "CWEL_LASTRECORD");
            SetCookData(lastRecordDetail.Cooked[10], "CWEL_EVENTLOG_NAME", m_strLogName);
            SetCookData(lastRecordDetail.Cooked[11], "CWEL_EVENTLOG_TYPE", "");

            groupDataList.Add(lastRecordDetail);
        }

        /// <summary>
        /// Fills one name/value pair of a record.
        /// </summary>
        private void SetCookData(T_Cooked tCook, string scanDetail, string strVal)
        {
            tCook.ScanDetail = scanDetail;
            tCook.CookedData = strVal;
        }
    }
}
