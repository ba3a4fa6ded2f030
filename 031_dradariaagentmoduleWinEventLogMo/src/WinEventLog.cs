using System;
using System.Collections;
using dradaria.agent.framework;
using dradaria.agent.framework.exception;
using dradaria.agent.framework.serverproxy;
using dradaria.agent.framework.util;

namespace dradaria.agent.module.WinEventLogModule
{
    /// <summary>
    /// The Windows event log module: reads the task's event logs of the target (this machine when the target is
    /// local) after the last record reported, keeps the entries of the wanted types that the filter lets through,
    /// and reports them as WEL rows (or CWEL rows for that service) with the position to resume from.
    /// Task parameters: LogNames (comma separated, required), TargetURI, ServiceName (WEL or CWEL), NewFormat
    /// (false reads with the classic EventLog API), EventTypes, EventSources, EventIDs, DescriptionFilter,
    /// IgnoreMinutes, MaxReportCount (see EventLogFilter). The position of each log is kept in the task's
    /// parameters as "log.LastRecord" and "log.LastRecordSignature" for the next run.
    /// </summary>
    public class WinEventLog : NBaseModule
    {
        private const string KEY_LOGNAMES = "LogNames";
        private const string KEY_SERVICENAME = "ServiceName";
        private const string KEY_NEWFORMAT = "NewFormat";
        private const string SERVICE_WEL = "WEL";
        private const string SERVICE_CWEL = "CWEL";

        public WinEventLog()
        {
            moduleName = "WinEventLogModule.dll";
        }

        public override DTOResponse Execute(DTORequest request)
        {
            Hashtable parameters = request.getTaskParameter();
            string taskId = Convert.ToString(parameters[Keys.TASK_ID]);
            string scanTime = Utility.GetCurrentTimeString();
            try
            {
                string logNames = parameters[KEY_LOGNAMES] as string;
                if (string.IsNullOrEmpty(logNames))
                {
                    throw new MissingParameterException(NLocalMsg.Get_Exception_String("AG_ERR_DEF_002", ":", KEY_LOGNAMES));
                }
                string service = (parameters[KEY_SERVICENAME] as string) ?? SERVICE_WEL;
                if (string.Compare(service, SERVICE_WEL, true) != 0 && string.Compare(service, SERVICE_CWEL, true) != 0)
                {
                    throw new InvalidParameterException(NLocalMsg.Get_Exception_String("AG_ERR_DEF_001", ":", KEY_SERVICENAME));
                }
                string targetURI = parameters[Keys.TARGET_URI] as string;
                bool isLocal = Utility.IsLocalHost(targetURI);
                bool newFormat = string.Compare(parameters[KEY_NEWFORMAT] as string, "false", true) != 0;
                EventLogFilter filter = new EventLogFilter(parameters);
                EventLogParser parser = new EventLogParser();
                ArrayList data = new ArrayList();
                string[] logs = logNames.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < logs.Length; i++)
                {
                    string log = logs[i].Trim();
                    NA_EventLogQuery query = new NA_EventLogQuery(Logger);
                    query.LogName = log;
                    query.LogIndex = i;
                    query.LastRecord = UInt32.Parse((parameters[log + ".LastRecord"] as string) ?? "0");
                    query.LastRecordSignature = (parameters[log + ".LastRecordSignature"] as string) ?? string.Empty;
                    foreach (int type in filter.OldEventTypes)
                    {
                        query.AddOldEventType(type);
                    }
                    foreach (int type in filter.NewEventTypes)
                    {
                        query.AddNewEventType(type);
                    }
                    if (newFormat)
                    {
                        query.GetNewEvents(filter, parser, targetURI, isLocal);
                    }
                    else
                    {
                        query.GetEvents(filter, parser, targetURI, isLocal);
                    }
                    if (string.Compare(service, SERVICE_CWEL, true) == 0)
                    {
                        query.ReportCWELData(data, taskId, scanTime, newFormat);
                    }
                    else
                    {
                        query.ReportData(data, taskId, scanTime, newFormat);
                    }
                    parameters[log + ".LastRecord"] = query.LastRecord.ToString();
                    parameters[log + ".LastRecordSignature"] = query.LastRecordSignature;
                }
                return new DTOResponse((T_Data[])data.ToArray(typeof(T_Data)));
            }
            catch (MissingParameterException ex)
            {
                return new DTOResponse(taskId, scanTime, "101 " + ex.Message);
            }
            catch (InvalidParameterException ex)
            {
                return new DTOResponse(taskId, scanTime, "102 " + ex.Message);
            }
            catch (Exception ex)
            {
                if (Logger.IsErrorEnabled)
                {
                    Logger.Error("WinEventLog.Execute: task " + taskId, ex);
                }
                return new DTOResponse(taskId, scanTime, "201 " + ex.Message);
            }
        }

        /// <summary>
        /// Name of a level of the event log reader API (1001, 1002: the audit keywords of the security log).
        /// </summary>
        public static string NewEventTypeToString(int type)
        {
            switch (type)
            {
                case 0: return "LogAlways";
                case 1: return "Critical";
                case 2: return "Error";
                case 3: return "Warning";
                case 4: return "Information";
                case 5: return "Verbose";
                case EventLogFilter.AuditSuccess: return "AuditSuccess";
                case EventLogFilter.AuditFailure: return "AuditFailure";
            }
            return "Unknown";
        }

        /// <summary>
        /// Name of a classic entry type (EventLogEntryType).
        /// </summary>
        public static string OldEventTypeToString(int type)
        {
            switch (type)
            {
                case 1: return "Error";
                case 2: return "Warning";
                case 4: return "Information";
                case 8: return "SuccessAudit";
                case 16: return "FailureAudit";
            }
            return "Unknown";
        }

        /// <summary>
        /// The type's name as the server knows it: Critical, Error, Warning, Information, Verbose, Audit Success,
        /// Audit Failure.
        /// </summary>
        public static string NewEventTypeStringToStdString(string type)
        {
            switch (type)
            {
                case "LogAlways": return "Information";
                case "AuditSuccess": return "Audit Success";
                case "AuditFailure": return "Audit Failure";
            }
            return type;
        }

        public static string OldEventTypeStringToStdString(string type)
        {
            switch (type)
            {
                case "SuccessAudit": return "Audit Success";
                case "FailureAudit": return "Audit Failure";
            }
            return type;
        }
    }
}
