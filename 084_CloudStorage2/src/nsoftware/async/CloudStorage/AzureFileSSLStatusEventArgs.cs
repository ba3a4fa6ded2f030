using System;
using nsoftware.CloudStorage;

namespace nsoftware.async.CloudStorage {

    /// <summary>
    /// Carries only the text of a secure-connection notification; read-only to handlers.
    /// </summary>
    public class AzureFileSSLStatusEventArgs : EventArgs {

        ////////////////////////////////// Properties //////////////////////////////////

        // <summary>
        // The text of the status notification.
        // </summary>
        public string Message {
            get { return _Message; }
        }
        /// <summary>
        /// Null until assigned by the raising code.
        /// </summary>
        internal string _Message = null;

        internal string Charset = null;

    }
}
