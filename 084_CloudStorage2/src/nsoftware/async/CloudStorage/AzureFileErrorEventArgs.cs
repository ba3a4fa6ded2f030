using System;
using nsoftware.CloudStorage;

namespace nsoftware.async.CloudStorage {

    /// <summary>
    /// Read-only to handlers: each value is set through its internal field inside this assembly, so
    /// a handler cannot change what the client reports.
    /// </summary>
    public class AzureFileErrorEventArgs : EventArgs {

        ////////////////////////////////// Properties //////////////////////////////////

        // <summary>
        // The associated error code.
        // </summary>
        public int ErrorCode {
            get { return _ErrorCode; }
        }
        /// <summary>
        /// Stays 0 until the raising code assigns it.
        /// </summary>
        internal int _ErrorCode = 0;
        // <summary>
        // The associated error description.
        // </summary>
        public string Description {
            get { return _Description; }
        }
        internal string _Description = null;

        internal string Charset = null;

    }
}
