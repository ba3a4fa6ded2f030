using System;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// What a log row of an entry carries.
    /// </summary>
    public abstract class LogInfoBase
    {
        protected LogInfoBase()
        {
            StartDateTime = DateTime.Now;
            StartDateTimeUtc = DateTime.UtcNow;
            HandleException = true;
        }

        public Connection Connection { get; set; }

        public string Message { get; set; }

        public string Comment { get; set; }

        public string RepositoryID { get; set; }

        public DateTime StartDateTime { get; set; }

        public DateTime StartDateTimeUtc { get; set; }

        /// <summary>
        /// When set, a failed insert is logged before the error goes on to the caller.
        /// </summary>
        public bool HandleException { get; set; }
    }

    public class LogConnectionInfo : LogInfoBase
    {
        public DateTime? EndDateTime { get; set; }

        public DateTime? EndDateTimeUtc { get; set; }

        public string Prompt { get; set; }

        public string TicketNumber { get; set; }
    }

    public class LogConnectionOpenedInfo : LogConnectionInfo
    {
        public Guid ResultID { get; set; } = Guid.NewGuid();

        public ConnectionLogMessage ConnectionLogMessage { get; set; } = ConnectionLogMessage.ConnectionOpened;

        public string ConnectionUserName { get; set; }

        public bool SupportClose { get; set; }

        public bool IsEmbedded { get; set; }

        public OpenConnectionMode OpenConnectionMode { get; set; }
    }

    public class LogConnectionClosedInfo
    {
        /// <summary>
        /// The ID of the row written when the session opened.
        /// </summary>
        public string ResultID { get; set; }

        public DateTime StartDateTime { get; set; }

        public DateTime EndDateTime { get; set; } = DateTime.Now;

        public DateTime EndDateTimeUtc { get; set; } = DateTime.UtcNow;

        public LogConnectionClosedMode CloseMode { get; set; }

        public string ClosePrompt { get; set; }

        public string TicketNumber { get; set; }

        /// <summary>
        /// Seconds the session was in use.
        /// </summary>
        public int ActiveTime { get; set; }

        public bool HasSessionRecording { get; set; }

        public bool HandleException { get; set; } = true;
    }

    public class LogVPNOpenedInfo : LogInfoBase
    {
    }

    public class LogVPNClosedInfo : LogInfoBase
    {
        public DateTime? EndDateTime { get; set; }

        public DateTime? EndDateTimeUtc { get; set; }
    }

    public class LogMacroScriptToolExecutionInfo : LogInfoBase
    {
    }

    /// <summary>
    /// An administration event (an entry added, edited, deleted...), logged without an entry ID.
    /// </summary>
    public class LogAdministrationAuditInfo : LogInfoBase
    {
        public ConnectionLogMessage LogMessage { get; set; } = ConnectionLogMessage.AdministrationAudit;

        public string Name { get; set; }
    }

    public class LogServerInfo
    {
        public string Title { get; set; }

        public string Message { get; set; }

        public int MessageType { get; set; }

        public int MessageCategory { get; set; }

        public Guid? ContextID { get; set; }
    }

    public class LogFilter
    {
        public Guid? ConnectionID { get; set; }

        public DateTime? StartDate { get; set; }

        public DateTime? EndDate { get; set; }

        public DateTime? StartDateUTC { get; set; }

        public DateTime? EndDateUTC { get; set; }

        public string UserName { get; set; }

        public string MachineName { get; set; }

        public string TicketNumber { get; set; }

        public string ConnectionName { get; set; }

        public string LoggedUserName { get; set; }

        public string GroupName { get; set; }

        public string Message { get; set; }

        public string Comment { get; set; }

        public string Prompt { get; set; }

        public string ClosePrompt { get; set; }

        public string RepositoryID { get; set; }
    }

    public class LogAdministrationFilter
    {
        public DateTime? StartDate { get; set; }

        public DateTime? EndDate { get; set; }

        public DateTime? StartDateUTC { get; set; }

        public DateTime? EndDateUTC { get; set; }

        public string UserName { get; set; }

        public string MachineName { get; set; }

        public string TicketNumber { get; set; }

        public string LoggedUserName { get; set; }

        public string Message { get; set; }
    }

    public class LogServerFilter
    {
        public int? Category { get; set; }

        public int? MessageType { get; set; }

        public string UserName { get; set; }

        public string Text { get; set; }

        public DateTime? FromDate { get; set; }

        public DateTime? ToDate { get; set; }

        public string RepositoryID { get; set; }
    }

    /// <summary>
    /// Which log rows a delete (or the backup before it) takes: those created up to Date.
    /// </summary>
    public class DeleteConnectionLogFilter
    {
        public DateTime Date { get; set; }

        public bool AllRepositories { get; set; }

        public bool IncludeAdministrationLogs { get; set; }
    }

    public class SessionRecordingFilter
    {
        public Guid? ConnectionID { get; set; }

        public DateTime? StartDate { get; set; }

        public DateTime? EndDate { get; set; }
    }
}
