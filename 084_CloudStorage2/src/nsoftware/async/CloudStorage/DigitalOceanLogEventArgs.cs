/*
 * Holds a log entry's level, message and type as event data, exposed through read-only properties
 * over internal fields.
 */
using System;

namespace nsoftware.@async.CloudStorage {
    public class DigitalOceanLogEventArgs : EventArgs {
        public int LogLevel {
            get {
                return _LogLevel;
            }
        }

        public string Message {
            get {
                return _Message;
            }
        }

        public string LogType {
            get {
                return _LogType;
            }
        }

        internal string Charset = null;

        /// <summary>
        /// Defaults are zero and null until assembly code sets them.
        /// </summary>
        internal int _LogLevel = (int)0;
        internal string _Message = null;
        internal string _LogType = null;

public DigitalOceanLogEventArgs() {}
    }
}
