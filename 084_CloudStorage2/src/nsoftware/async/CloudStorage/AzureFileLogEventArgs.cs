using System;
using nsoftware.CloudStorage;

namespace nsoftware.async.CloudStorage {

    /// <summary>
    /// Read-only to handlers; every value is filled in through the internal fields before the event
    /// is raised.
    /// </summary>
    public class AzureFileLogEventArgs : EventArgs {

        ////////////////////////////////// Properties //////////////////////////////////

        // <summary>
        // The verbosity level of the event.
        // </summary>
        public int LogLevel {
            get { return _LogLevel; }
        }
        /// <summary>
        /// Stays 0 until assigned, so a default-constructed instance reports level 0.
        /// </summary>
        internal int _LogLevel = 0;
        // <summary>
        // The message being logged.
        // </summary>
        public string Message {
            get { return _Message; }
        }
        /// <summary>
        /// Null until assigned; handlers that format the message should allow for null.
        /// </summary>
        internal string _Message = null;
        // <summary>
        // The type of the log entry.
        // </summary>
        public string LogType {
            get { return _LogType; }
        }
        internal string _LogType = null;

        internal string Charset = null;

    }
}
