/*
 * Passes one log entry to a handler: a numeric level, the message and a type string, each settable
 * only inside this assembly.
 */
using System;

namespace nsoftware.CloudStorage {
    public class AzureBlobLogEventArgs : EventArgs {
        internal String Charset = null;

        internal int _LogLevel = 0;
        public int LogLevel {
            get {return _LogLevel;}
        }

        internal String _Message = null;
        public String Message {
            get {return _Message;}
        }

        internal String _LogType = null;
        public String LogType {
            get {return _LogType;}
        }

    }
}
