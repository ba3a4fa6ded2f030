using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using dradaria.agent.framework;
using dradaria.agent.framework.exception;
using dradaria.agent.framework.util;

namespace dradaria.agent.module.WinEventLogModule
{
    /// <summary>
    /// What a scan reports, from the task's parameters: EventTypes (Critical, Error, Warning, Information,
    /// AuditSuccess, AuditFailure; default Error,Warning), EventSources and EventIDs (comma separated; empty: any),
    /// DescriptionFilter (a regular expression the description must match), IgnoreMinutes (older entries are left
    /// out; default 1440) and MaxReportCount (distinct entries of one scan over all its logs; default 100).
    /// </summary>
    public class EventLogFilter
    {
        public const int AuditSuccess = 1001;
        public const int AuditFailure = 1002;

        private readonly List<string> sources = new List<string>();
        private readonly List<long> eventIds = new List<long>();
        private readonly Regex description;

        public EventLogFilter(Hashtable parameters)
        {
            OldEventTypes = new List<int>();
            NewEventTypes = new List<int>();
            foreach (string type in List(parameters, "EventTypes", "Error,Warning"))
            {
                switch (type.ToLowerInvariant())
                {
                    case "critical": NewEventTypes.Add(1); break;
                    case "error": OldEventTypes.Add(1); NewEventTypes.Add(2); break;
                    case "warning": OldEventTypes.Add(2); NewEventTypes.Add(3); break;
                    case "information": OldEventTypes.Add(4); NewEventTypes.Add(4); break;
                    case "auditsuccess": OldEventTypes.Add(8); NewEventTypes.Add(AuditSuccess); break;
                    case "auditfailure": OldEventTypes.Add(16); NewEventTypes.Add(AuditFailure); break;
                    default:
                        throw new InvalidParameterException(NLocalMsg.Get_Exception_String("AG_ERR_DEF_001", ": EventTypes ", type));
                }
            }
            sources.AddRange(List(parameters, "EventSources", ""));
            foreach (string id in List(parameters, "EventIDs", ""))
            {
                long value;
                if (!Int64.TryParse(id, out value))
                {
                    throw new InvalidParameterException(NLocalMsg.Get_Exception_String("AG_ERR_DEF_001", ": EventIDs ", id));
                }
                eventIds.Add(value);
            }
            string pattern = parameters["DescriptionFilter"] as string;
            if (!string.IsNullOrEmpty(pattern))
            {
                try
                {
                    description = new Regex(pattern, RegexOptions.IgnoreCase);
                }
                catch (ArgumentException)
                {
                    throw new InvalidParameterException(NLocalMsg.Get_Exception_String("AG_ERR_DEF_001", ": DescriptionFilter ", pattern));
                }
            }
            IgnoreMinute = Number(parameters, "IgnoreMinutes", 1440);
            MaxReportNum = Number(parameters, "MaxReportCount", 100);
        }

        private static string[] List(Hashtable parameters, string key, string defaultValue)
        {
            string value = (parameters[key] as string) ?? defaultValue;
            List<string> items = new List<string>();
            foreach (string item in value.Split(','))
            {
                if (item.Trim().Length > 0)
                {
                    items.Add(item.Trim());
                }
            }
            return items.ToArray();
        }

        private static int Number(Hashtable parameters, string key, int defaultValue)
        {
            string value = parameters[key] as string;
            int number;
            if (value == null)
            {
                return defaultValue;
            }
            if (!Int32.TryParse(value, out number) || number < 0)
            {
                throw new InvalidParameterException(NLocalMsg.Get_Exception_String("AG_ERR_DEF_001", ": ", key));
            }
            return number;
        }

        public List<int> OldEventTypes { get; private set; }

        public List<int> NewEventTypes { get; private set; }

        public int IgnoreMinute { get; private set; }

        public int MaxReportNum { get; private set; }

        public int CurReportNum { get; private set; }

        public void IncreaseReportCount()
        {
            CurReportNum++;
        }

        public bool IsLogEntryShouldReport(NA_EventLogEntry entry, IAgentLog logger)
        {
            bool report = (sources.Count == 0 || sources.Exists(s => string.Equals(s, entry.Source, StringComparison.OrdinalIgnoreCase)))
                && (eventIds.Count == 0 || eventIds.Contains(entry.EventID))
                && (description == null || description.IsMatch(entry.Description ?? ""));
            if (!report && logger != null && logger.IsDebugEnabled)
            {
                logger.DebugFormat("IsLogEntryShouldReport: filtered out {0} {1} of {2}", entry.Source, entry.EventID, entry.LogName);
            }
            return report;
        }
    }
}
