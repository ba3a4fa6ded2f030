using System;

namespace Daldevel.Server.ApiWrapper.Models
{
    /// <summary>
    /// A finished session recording as registered on the server, with the login that registers it.
    /// </summary>
    public class SaveRecordingModel
    {
        public Guid? ConnectionID { get; set; }

        public Guid ConnectionLogID { get; set; }

        public int Duration { get; set; }

        public long FileSize { get; set; }

        public LoginData LoginParameters { get; set; }

        public int RecordingType { get; set; }

        public string RecordingID { get; set; }

        public int ConnectionType { get; set; }

        public string HostName { get; set; }

        public string HashValue { get; set; }
    }
}
